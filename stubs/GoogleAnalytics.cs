// Stand-in for the Google Analytics plug-in: each call writes what it was asked to the console.
// No network.
using System;
using UnityEngine;

/// <summary>
/// The analytics component; its Awake makes it the instance the scripts log to.
/// </summary>
public class GoogleAnalytics : MonoBehaviour
{
	public static GoogleAnalytics instance;

	void Awake()
	{
		instance = this;
	}

	public void LogScreen(string title)
	{
		Console.WriteLine("Analytics: screen " + title);
	}
}
