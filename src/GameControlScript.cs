/*
 * Runs the gameplay scene's controls: audio and bike setup at start, pause and resume, scene
 * changes, and the confirm dialog. Many of these actions request an interstitial ad when Ads
 * reports the free version. Pause_Fnc and Resume_Fnc share the static checkforPause flag, and
 * apart from Awake only Resume_Fnc sets the time scale back to 1.
 */
using UnityEngine;

public class GameControlScript : MonoBehaviour {
	private Ads _ads;
	public GameObject HeavyBike,HarleyBike,bikeSound,BikeStartSound;
	public GameObject sound,EasyTouchBrake,EasyTouchAccl,EasyTouchWheelie,leftBtn,rightBtn,Music,PausePanel,GameControl,RUSurePanel,GameOverPanel;
	public static bool checkforQuit,checkforPause;

	void Awake()
	{
		// Pausing and Escape set the time scale to 0, so a freshly loaded scene sets it back to 1
		// here.
		Time.timeScale = 1;
		// The scene needs an object tagged AdsGameObject that carries an Ads component; without it
		// this lookup fails before any ad call.
		_ads = GameObject.FindGameObjectWithTag("AdsGameObject").GetComponent<Ads>();
	}

	// Use this for initialization
	void Start () {
				
		HeyzapAds.start("HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		if(GoogleAnalytics.instance){
			GoogleAnalytics.instance.LogScreen("GamePlay");
		}
		checkforQuit=false;
		checkforPause=false;
		// A volume under 0.2 counts as muted, so the audio sources are disabled rather than turned
		// down.
		if(MainMenuPanelsScript.SoundVolume<0.2f)
		{
			bikeSound.GetComponent<AudioSource>().enabled=false;
			BikeStartSound.GetComponent<AudioSource>().enabled=false;
			sound.SetActive(false);
		}
		if(MainMenuPanelsScript.MusicVolume<0.2f)	
		{
			Music.GetComponent<AudioSource>().enabled=false;
		}
		
		// A missing key reads as 0, so the heavy bike is the default. The Harley is used only when
		// it is both selected and marked available; every other case falls back to the heavy bike.
		if(PlayerPrefs.GetInt("BikeInUse")==0)
		{
			HeavyBike.SetActive(true);
			HarleyBike.SetActive(false);
		}
		else if (PlayerPrefs.GetInt("BikeInUse")==1 && PlayerPrefs.GetInt("BikeAvailable")==1)
		{
			HarleyBike.SetActive(true);
			HeavyBike.SetActive(false);
		}
		else
		{
			HeavyBike.SetActive(true);
			HarleyBike.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		// GetKey is true on every frame the key is held, not only on the first press.
		if(Input.GetKey(KeyCode.Escape))
		{
			Time.timeScale=0;
			bikeSound.GetComponent<AudioSource>().Stop();
			Application.LoadLevel("MainMenu");
		}

	}
	
	public  void GotoMainMenu_Fnc()
	{ 
		ShowInterstitialAds();
		Application.LoadLevel("MainMenu");
	}

	public void Pause_Fnc()
	{
		Time.timeScale = 0;
		checkforPause=true;
		PausePanel.SetActive(true);
		GameControl.SetActive(false);
		leftBtn.SetActive(false);
		rightBtn.SetActive(false);
		EasyTouchBrake.SetActive(false);
		EasyTouchAccl.SetActive(false);
		EasyTouchWheelie.SetActive(false);
		bikeSound.GetComponent<AudioSource>().Stop();
		BikeStartSound.GetComponent<AudioSource>().Stop();
		
	}
	
	public void Resume_Fnc()
	{
		Time.timeScale = 1;
		checkforPause=false;
		PausePanel.SetActive(false);
		GameControl.SetActive(true);
		EasyTouchWheelie.SetActive(true);
		ShowInterstitialAds();
		// Only control modes 1 and 2 change the steering buttons. With any other value, those
		// buttons keep the state Pause_Fnc gave them.
		if(PlayerPrefs.GetInt("BikeControl")==1)
		{
			EasyTouchAccl.SetActive(true);
			EasyTouchBrake.SetActive(true);
			leftBtn.SetActive(false);
			rightBtn.SetActive(false);
		}
		if(PlayerPrefs.GetInt("BikeControl")==2)
		{
			leftBtn.SetActive(true);
			rightBtn.SetActive(true);
			EasyTouchAccl.SetActive(false);
			EasyTouchBrake.SetActive(false);
		}
		bikeSound.GetComponent<AudioSource>().Play();
	}
	
	public void Restart_Fnc()
	{
		ShowInterstitialAds();
		Application.LoadLevel("Night");
	}
	public void Yes_Fnc()
	{
		Application.LoadLevel("MainMenu");
	}
	public void NO_Fnc()
	{
		// Leaving the confirm panel reopens the pause panel during play, or the game over panel
		// once collision.collideOnce is set.
		if((collision.collideOnce==false)&&(checkforQuit==false))
			{
				PausePanel.SetActive(true);
			}
		if(collision.collideOnce==true)
			{
				GameOverPanel.SetActive(true);
			}
		RUSurePanel.SetActive(false);
		ShowInterstitialAds();
	}
	public void ShowInterstitialAds()
	{
		if(_ads.IsFreeVersion)
		{
			_ads.RequestInterstitialAd();
		}
	}
}
