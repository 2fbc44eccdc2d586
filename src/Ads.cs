using UnityEngine;

/// <summary>
/// Sits on the object tagged "AdsGameObject" in both scenes and shows Heyzap interstitials. The
/// free version shows ads.
/// </summary>
public class Ads : MonoBehaviour {

	// Set in the inspector.
	public bool IsFreeVersion = true;

	public void RequestInterstitialAd()
	{
		HZInterstitialAd.show("default");
	}
}
