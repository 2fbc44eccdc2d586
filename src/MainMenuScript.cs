/*
 * Drives the main menu: the sound and music flags stored in PlayerPrefs, the settings toggle, the
 * instructions and quit panels, the store links and the start of play. Each on/off pair of buttons
 * mirrors one stored flag, and the Sound or Music object is switched along with it so a change
 * takes effect at once. Most button handlers also request an interstitial ad when Ads reports the
 * free version.
 */
using UnityEngine;
using UnityEngine.UI;


public class MainMenuScript : MonoBehaviour {

	private Ads _ads;
	public GameObject MusicON , MusicOFF , SoundON , SoundOFF ,QuitPanel,MainPanel,inst_btn,Sound,Music;
	public Text HighScoreText;
	public GameObject LoadingText ,InstructionPanel;
	private bool instCheck ;

	void Awake()
	{
		// Gameplay sets the time scale to 0 on Escape before loading this scene, so it is set back
		// to 1 here.
		Time.timeScale = 1;
		// Both flags are on until the player switches one off; a stored off setting is kept.
		PlayerPrefs.SetInt("BtnSound" , PlayerPrefs.GetInt("BtnSound" , 1));
		PlayerPrefs.SetInt("BGMusic" , PlayerPrefs.GetInt("BGMusic" , 1));
		_ads = GameObject.FindGameObjectWithTag("AdsGameObject").GetComponent<Ads>();
	}

	// Use this for initialization
	void Start () {
		if(GoogleAnalytics.instance){
			GoogleAnalytics.instance.LogScreen("Main Menu");
		}
		// A missing high score reads as 0.
		HighScoreText.text = PlayerPrefs.GetInt("HighScore").ToString();
		Sound.SetActive(PlayerPrefs.GetInt("BtnSound")==1);
		Music.SetActive(PlayerPrefs.GetInt("BGMusic")==1);
		// instCheck is true while the settings buttons are hidden, and Setting_Fnc flips it on
		// each press.
		instCheck = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			MainPanel.SetActive(false);
			InstructionPanel.SetActive(false);
			QuitPanel.SetActive(true);
			ShowInterstitialAds();
		}
	}

	public void Start_GamePlay_Fnc()
	{
		HighScoreText.enabled = false;
		LoadingText.SetActive(true);
		ShowInterstitialAds();
		Application.LoadLevel("Scene1");
	}

	/// <summary>
	/// This handler belongs to the button shown while music is on, so it turns music off and shows
	/// the other button. MusicOFF_Fnc does the reverse, and the two sound handlers do the same for
	/// BtnSound.
	/// </summary>
	public void MusicON_Fnc()
	{
		PlayerPrefs.SetInt("BGMusic" , 0);
		Music.SetActive(false);
		MusicON.SetActive(false);
		MusicOFF.SetActive(true);
		ShowInterstitialAds();
	}
	public void MusicOFF_Fnc()
	{
		PlayerPrefs.SetInt("BGMusic" , 1);
		Music.SetActive(true);
		MusicOFF.SetActive(false);
		MusicON.SetActive(true);
	}

	public void SoundON_Fnc()
	{
		PlayerPrefs.SetInt("BtnSound" , 0);
		Sound.SetActive(false);
		SoundON.SetActive(false);
		SoundOFF.SetActive(true);
		ShowInterstitialAds();
	}
	public void SoundOFF_Fnc()
	{
		PlayerPrefs.SetInt("BtnSound" , 1);
		Sound.SetActive(true);
		SoundOFF.SetActive(false);
		SoundON.SetActive(true);
	}

	public void Instruction_Fnc()
	{
		MainPanel.SetActive(false);
		InstructionPanel.SetActive(true);
		ShowInterstitialAds();
	}
	public void BackfromInstr_Fnc()
	{
		InstructionPanel.SetActive(false);
		MainPanel.SetActive(true);
		ShowInterstitialAds();
	}

	public void Yes_Fnc()
	{
		Application.Quit();
		ShowInterstitialAds();
	}
	public void No_Fnc()
	{
		QuitPanel.SetActive(false);
		MainPanel.SetActive(true);
		ShowInterstitialAds();
	}
	/// <summary>
	/// Opens the game's store page in the platform's browser or store app.
	/// </summary>
	public void RateUs_Fnc()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.bikeracer&hl=en");
	}

	public void MoreGames()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
	}

	/// <summary>
	/// The first press shows the on or off button that matches each stored flag, plus inst_btn, so
	/// the settings reflect PlayerPrefs each time they open. The next press hides all five buttons.
	/// </summary>
	public void Setting_Fnc()
	{
		if(instCheck==true)
		{
			if(PlayerPrefs.GetInt("BtnSound")==0)
			{
				SoundON.SetActive(false);
				SoundOFF.SetActive(true);
				Sound.SetActive(false);
			}
			else
			{
				SoundOFF.SetActive(false);
				SoundON.SetActive(true);
				Sound.SetActive(true);
			}
			if(PlayerPrefs.GetInt("BGMusic")==0)
			{
				MusicON.SetActive(false);
				MusicOFF.SetActive(true);
				Music.SetActive(false);
			}
			else
			{
				MusicOFF.SetActive(false);
				MusicON.SetActive(true);
				Music.SetActive(true);
			}
			inst_btn.SetActive(true);
			instCheck=false;
		}
		else
		{
			MusicON.SetActive(false);
			MusicOFF.SetActive(false);
			SoundON.SetActive(false);
			SoundOFF.SetActive(false);
			inst_btn.SetActive(false);
			instCheck = true;
		}
		ShowInterstitialAds();

	}
/// <summary>
/// An ad is requested only in the free version; otherwise this does nothing.
/// </summary>
public void ShowInterstitialAds()
	{
		if(_ads.IsFreeVersion)
		{
			_ads.RequestInterstitialAd();
		}
	}

}
