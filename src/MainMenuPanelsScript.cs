using UnityEngine;

/// <summary>
/// The menu's sound and music choices, read by the gameplay scene as volumes. The menu stores them
/// as the flags "BtnSound" and "BGMusic" (1 on, 0 off).
/// </summary>
public class MainMenuPanelsScript : MonoBehaviour {

	public static float SoundVolume
	{
		get { return PlayerPrefs.GetInt("BtnSound"); }
	}

	public static float MusicVolume
	{
		get { return PlayerPrefs.GetInt("BGMusic"); }
	}
}
