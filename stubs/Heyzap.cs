// Stand-in for the Heyzap ad SDK: each call writes what it was asked to the console. No network.
using System;

/// <summary>
/// Starts the ad SDK.
/// </summary>
public static class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 0;

	public static void start(string publisherID, int options)
	{
		Console.WriteLine("Heyzap: start for " + publisherID + ", options " + options);
	}
}

/// <summary>
/// Full-screen ads between screens.
/// </summary>
public static class HZInterstitialAd
{
	public static void show(string tag)
	{
		Console.WriteLine("Heyzap: interstitial ad shown (" + tag + ")");
	}
}
