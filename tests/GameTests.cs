using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job of the main menu and the ride, each scene built and driven as the example's host
/// does it. Every test starts from fresh statics; the tests of one class run one at a time.
/// </summary>
public class GameTests {

	readonly StringWriter console = new StringWriter();

	public GameTests()
	{
		// With no keys stored, GetInt returns its default of 0, so HighScore and the flags start
		// at 0 unless a test sets them.
		PlayerPrefs.DeleteAll();
		// Time.timeScale is static, and Pause_Fnc leaves it at 0.
		Time.timeScale = 1;
		// A held Escape left over from another test would fire in this test's Update calls.
		Input.heldKeys.Clear();
		Application.openedURL = null;
		Application.quitRequested = false;
		Console.SetOut(console);
	}

	// The ride as the menu starts it: the menu's Awake has stored both flags on.
	static Scene Ride()
	{
		// Loading Scene1 clears the menu's objects, so only the PlayerPrefs written by the menu
		// carry into the ride.
		Scene.Load("MainMenu");
		// Any name but "MainMenu" takes the ride branch of Scene.Load.
		return Scene.Load("Scene1");
	}

	/// <summary>
	/// Keeps the start lane that Scene.Load gives the bike, so Touches compares only z. Frame's
	/// one-unit step is bypassed.
	/// </summary>
	static void MoveBike(Scene ride, float z)
	{
		ride.Bike.transform.position = new Vector3(3.87f, -2.77f, z);
	}

	/// <summary>
	/// Split yields one more piece than there are matches: two ads printed give three pieces, so 2.
	/// Callers subtract a snapshot because earlier output counts too.
	/// </summary>
	int InterstitialsShown()
	{
		return console.ToString().Split("interstitial").Length - 1;
	}

	[Fact]
	public void MainMenuOpensWithTheStoredHighScore()
	{
		PlayerPrefs.SetInt("HighScore", 7);
		PlayerPrefs.SetInt("BtnSound", 0);
		// Set to 0 to show that loading the menu brings it back to 1.
		Time.timeScale = 0;
		Scene menu = Scene.Load("MainMenu");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0, PlayerPrefs.GetInt("BtnSound"));
		// BGMusic was never set, yet the menu is expected to store 1 for it.
		Assert.Equal(1, PlayerPrefs.GetInt("BGMusic"));
		Assert.False(menu.Menu.Sound.activeInHierarchy);
		Assert.True(menu.Menu.Music.activeInHierarchy);
		Assert.Equal("7", menu.Menu.HighScoreText.text);
	}

	[Fact]
	public void SettingsButtonShowsTheStoredFlagsThenHides()
	{
		MainMenuScript menu = Scene.Load("MainMenu").Menu;
		// The flag is changed after Load, so Setting_Fnc has to read PlayerPrefs at click time.
		PlayerPrefs.SetInt("BtnSound", 0);
		menu.Setting_Fnc();
		Assert.True(menu.SoundOFF.activeInHierarchy && menu.MusicON.activeInHierarchy && menu.inst_btn.activeInHierarchy);
		Assert.False(menu.SoundON.activeInHierarchy || menu.MusicOFF.activeInHierarchy || menu.Sound.activeInHierarchy);
		// A second click is expected to hide the same buttons again.
		menu.Setting_Fnc();
		Assert.False(menu.SoundOFF.activeInHierarchy || menu.MusicON.activeInHierarchy || menu.inst_btn.activeInHierarchy);
	}

	[Fact]
	public void SoundAndMusicSwitchedOffInTheMenuAreOffInTheRide()
	{
		MainMenuScript menu = Scene.Load("MainMenu").Menu;
		menu.SoundON_Fnc();
		Assert.Equal(0, PlayerPrefs.GetInt("BtnSound"));
		Assert.True(menu.SoundOFF.activeInHierarchy);
		Assert.False(menu.Sound.activeInHierarchy || menu.SoundON.activeInHierarchy);
		// Scene1 is loaded without the menu here, so it reads the flags the menu above stored.
		GameControlScript ride = Scene.Load("Scene1").Control;
		Assert.False(ride.bikeSound.GetComponent<AudioSource>().enabled || ride.BikeStartSound.GetComponent<AudioSource>().enabled || ride.sound.activeInHierarchy);
		Assert.True(ride.Music.GetComponent<AudioSource>().enabled);

		// Back in the menu, the sound stays off.
		menu = Scene.Load("MainMenu").Menu;
		// Reloading the menu must not turn BtnSound back on.
		Assert.Equal(0, PlayerPrefs.GetInt("BtnSound"));
		menu.MusicON_Fnc();
		Assert.Equal(0, PlayerPrefs.GetInt("BGMusic"));
		Assert.True(menu.MusicOFF.activeInHierarchy);
		Assert.False(menu.Music.activeInHierarchy || menu.MusicON.activeInHierarchy);
		ride = Scene.Load("Scene1").Control;
		Assert.False(ride.Music.GetComponent<AudioSource>().enabled || ride.bikeSound.GetComponent<AudioSource>().enabled || ride.sound.activeInHierarchy);

		menu.MusicOFF_Fnc();
		menu.SoundOFF_Fnc();
		// The product is 1 only when both flags are 1.
		Assert.Equal(1, PlayerPrefs.GetInt("BGMusic") * PlayerPrefs.GetInt("BtnSound"));
		Assert.True(menu.Music.activeInHierarchy && menu.Sound.activeInHierarchy && menu.MusicON.activeInHierarchy && menu.SoundON.activeInHierarchy);
	}

	[Fact]
	public void InstructionsPanelAndBack()
	{
		MainMenuScript menu = Scene.Load("MainMenu").Menu;
		menu.Instruction_Fnc();
		Assert.True(menu.InstructionPanel.activeInHierarchy);
		Assert.False(menu.MainPanel.activeInHierarchy);
		menu.BackfromInstr_Fnc();
		Assert.False(menu.InstructionPanel.activeInHierarchy);
		Assert.True(menu.MainPanel.activeInHierarchy);
	}

	[Fact]
	public void EscapeAsksToQuit()
	{
		Scene menu = Scene.Load("MainMenu");
		// GetKeyDown reports the key once, at the first check that finds it held.
		Input.heldKeys.Add(KeyCode.Escape);
		menu.Send("Update");
		Assert.True(menu.Menu.QuitPanel.activeInHierarchy);
		Assert.False(menu.Menu.MainPanel.activeInHierarchy);
		menu.Menu.No_Fnc();
		Assert.True(menu.Menu.MainPanel.activeInHierarchy);
		Assert.False(menu.Menu.QuitPanel.activeInHierarchy || Application.quitRequested);
		menu.Menu.Yes_Fnc();
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void RateUsAndMoreGamesOpenTheirStorePages()
	{
		MainMenuScript menu = Scene.Load("MainMenu").Menu;
		menu.RateUs_Fnc();
		// Only a substring is checked, so the exact store address is not fixed by the test.
		Assert.Contains("details?id=", Application.openedURL);
		menu.MoreGames();
		Assert.Contains("developer?id=", Application.openedURL);
	}

	[Fact]
	public void StartingARideLoadsScene1()
	{
		MainMenuScript menu = Scene.Load("MainMenu").Menu;
		menu.Start_GamePlay_Fnc();
		Assert.False(menu.HighScoreText.enabled);
		Assert.True(menu.LoadingText.activeInHierarchy);
		Assert.Equal("Scene1", Application.loadedLevelName);
	}

	[Fact]
	public void SecondBikeOnlyWhenChosenAndAvailable()
	{
		PlayerPrefs.SetInt("BikeInUse", 1);
		// Ride reloads both scenes, so the new preference is read at that scene's start. BikeInUse
		// alone keeps the first bike.
		GameControlScript ride = Ride().Control;
		Assert.True(ride.HeavyBike.activeInHierarchy);
		Assert.False(ride.HarleyBike.activeInHierarchy);
		PlayerPrefs.SetInt("BikeAvailable", 1);
		ride = Ride().Control;
		Assert.True(ride.HarleyBike.activeInHierarchy);
		Assert.False(ride.HeavyBike.activeInHierarchy);
	}

	[Fact]
	public void PauseAndResumeByControlMode()
	{
		GameControlScript ride = Ride().Control;
		AudioSource bikeSound = ride.bikeSound.GetComponent<AudioSource>();
		foreach(int mode in new[] { 1, 2 })
		{
			// The same scene is paused and resumed twice, so the mode must be read at each resume.
			PlayerPrefs.SetInt("BikeControl", mode);
			ride.Pause_Fnc();
			Assert.Equal(0, Time.timeScale);
			Assert.True(ride.PausePanel.activeInHierarchy);
			Assert.False(ride.GameControl.activeInHierarchy || ride.leftBtn.activeInHierarchy || ride.EasyTouchAccl.activeInHierarchy || ride.EasyTouchWheelie.activeInHierarchy || bikeSound.isPlaying);
			ride.Resume_Fnc();
			Assert.Equal(1, Time.timeScale);
			Assert.False(ride.PausePanel.activeInHierarchy);
			Assert.True(ride.GameControl.activeInHierarchy && ride.EasyTouchWheelie.activeInHierarchy && bikeSound.isPlaying);
			Assert.Equal(mode == 1, ride.EasyTouchAccl.activeInHierarchy && ride.EasyTouchBrake.activeInHierarchy);
			Assert.Equal(mode == 2, ride.leftBtn.activeInHierarchy && ride.rightBtn.activeInHierarchy);
		}
	}

	[Fact]
	public void LeaveRestartAndTheQuitQuestion()
	{
		Scene scene = Ride();
		GameControlScript ride = scene.Control;
		// Application only records the level name, so this ride object stays usable after each
		// load.
		ride.Restart_Fnc();
		Assert.Equal("Night", Application.loadedLevelName);
		ride.GotoMainMenu_Fnc();
		Assert.Equal("MainMenu", Application.loadedLevelName);
		ride.Restart_Fnc();
		ride.Yes_Fnc();
		Assert.Equal("MainMenu", Application.loadedLevelName);
		ride.Restart_Fnc();
		Input.heldKeys.Add(KeyCode.Escape);
		scene.Send("Update");
		Assert.Equal("MainMenu", Application.loadedLevelName);

		ride.RUSurePanel.SetActive(true);
		ride.NO_Fnc();
		Assert.True(ride.PausePanel.activeInHierarchy);
		Assert.False(ride.RUSurePanel.activeInHierarchy || ride.GameOverPanel.activeInHierarchy);
		ride.PausePanel.SetActive(false);
		// The crash is sent by hand, so Scene.Crashed stays false, but collision marks the ride as
		// over.
		scene.Bike.gameObject.SendMessage("OnCollisionEnter", new Collision(scene.Traffic.Cars_Hurdle[0]));
		// Hidden again so that NO_Fnc's choice shows: after a crash, No is expected to bring back
		// the game over panel and not the pause panel.
		ride.GameOverPanel.SetActive(false);
		ride.NO_Fnc();
		Assert.True(ride.GameOverPanel.activeInHierarchy);
		Assert.False(ride.PausePanel.activeInHierarchy);
	}

	[Fact]
	public void TrafficStaysAheadAndTheEngineSoundFollowsTheRide()
	{
		Scene ride = Ride();
		var cars = ride.Traffic.Cars_Hurdle;
		// Six vehicles, the car1 to Truck fields that Scene.Load wires, are expected in rising z
		// order ahead of the bike.
		Assert.Equal(6, cars.Count);
		float ahead = ride.Bike.transform.position.z;
		foreach(GameObject car in cars)
		{
			Assert.True(car.activeInHierarchy && car.transform.position.z > ahead);
			ahead = car.transform.position.z;
		}
		ride.Send("Update");
		Assert.False(ride.Traffic.audio.isPlaying);

		float lastZ = cars[5].transform.position.z;
		// Puts the bike 11 units past the first car, and that car is expected to come back ahead
		// of the last one.
		MoveBike(ride, cars[0].transform.position.z + 11);
		ride.Send("Update");
		Assert.True(cars[0].activeInHierarchy);
		Assert.InRange(cars[0].transform.position.z, lastZ + 10, lastZ + 19);
		Assert.True(ride.Traffic.audio.isPlaying);

		// The traffic script is expected to react to the crash at the next Update, not at the
		// collision itself.
		ride.Bike.gameObject.SendMessage("OnCollisionEnter", new Collision(cars[1]));
		ride.Send("Update");
		Assert.False(ride.Traffic.audio.isPlaying);
	}

	[Fact]
	public void CoinsAreCountedAndComeBackAhead()
	{
		Scene ride = Ride();
		var coins = ride.Bike.Dollars;
		// Coins are expected 60 units apart, starting at z 20.
		Assert.Equal(new float[] { 20, 80, 140, 200 }, coins.Select(coin => coin.transform.position.z));

		ride.Bike.gameObject.SendMessage("OnTriggerEnter", coins[1].GetComponent<Collider>());
		Assert.False(coins[1].activeInHierarchy);
		Assert.True(ride.Bike.IncText.activeInHierarchy);
		Assert.Equal(80, ride.Bike.IncText.transform.position.z);
		// At z 27, coin 0 (z 20) lies behind and coin 1 was taken. Both are expected back at 79,
		// while coin 2 at 140 stays put.
		MoveBike(ride, 27);
		ride.Send("Update");
		Assert.Equal("1", ride.Bike.DollarText.text);
		Assert.True(coins[0].activeInHierarchy && coins[1].activeInHierarchy);
		Assert.Equal(79, coins[0].transform.position.z);
		Assert.Equal(79, coins[1].transform.position.z);
		Assert.Equal(140, coins[2].transform.position.z);

		Assert.DoesNotContain("ACHIEVEMENT_ID_10", console.ToString());
		// One earlier pickup plus nine more gives 10 coins. The 10-coin report is expected at the
		// next Update, and the 50-coin one is not.
		for(int coin = 1; coin < 10; coin++)
			ride.Bike.gameObject.SendMessage("OnTriggerEnter", coins[2].GetComponent<Collider>());
		ride.Send("Update");
		Assert.Contains("ACHIEVEMENT_ID_10_DOLLARS", console.ToString());
		Assert.DoesNotContain("ACHIEVEMENT_ID_50", console.ToString());
	}

	[Fact]
	public void CrashEndsTheRideAndKeepsTheBestScore()
	{
		PlayerPrefs.SetInt("HighScore", 2);
		Scene ride = Ride();
		Assert.True(collision.checkAnimation);
		// 3 beats the stored 2, so the crash saves 3.
		DollarPickUp.DollarCount = 3;
		ride.Bike.gameObject.SendMessage("OnCollisionEnter", new Collision(ride.Traffic.Cars_Hurdle[0]));
		Assert.True(collision.collideOnce && ride.Control.GameOverPanel.activeInHierarchy);
		Assert.False(collision.checkAnimation);
		Assert.Equal(3, PlayerPrefs.GetInt("HighScore"));
		DollarPickUp.DollarCount = 5;
		// collideOnce makes the second crash do nothing, so 5 is not saved.
		ride.Bike.gameObject.SendMessage("OnCollisionEnter", new Collision(ride.Traffic.Cars_Hurdle[0]));
		Assert.Equal(3, PlayerPrefs.GetInt("HighScore"));

		// collision's Start clears collideOnce for the new ride. A count of 1 does not beat 3.
		ride = Ride();
		Assert.False(collision.collideOnce);
		DollarPickUp.DollarCount = 1;
		ride.Bike.gameObject.SendMessage("OnCollisionEnter", new Collision(ride.Traffic.Cars_Hurdle[0]));
		Assert.Equal(3, PlayerPrefs.GetInt("HighScore"));
	}

	[Fact]
	public void EveryAdButtonShowsAnInterstitialOnlyInTheFreeVersion()
	{
		foreach(bool free in new[] { true, false })
		{
			Scene menu = Scene.Load("MainMenu");
			// Each load builds a new Ads object, so the flag has to be set after Load and set
			// again for the ride.
			GameObject.FindGameObjectWithTag("AdsGameObject").GetComponent<Ads>().IsFreeVersion = free;
			int before = InterstitialsShown();
			menu.Menu.Setting_Fnc();
			menu.Menu.MusicON_Fnc();
			menu.Menu.SoundON_Fnc();
			menu.Menu.Instruction_Fnc();
			menu.Menu.BackfromInstr_Fnc();
			menu.Menu.No_Fnc();
			menu.Menu.Yes_Fnc();
			menu.Menu.Start_GamePlay_Fnc();
			Scene ride = Scene.Load("Scene1");
			GameObject.FindGameObjectWithTag("AdsGameObject").GetComponent<Ads>().IsFreeVersion = free;
			ride.Control.Resume_Fnc();
			ride.Control.NO_Fnc();
			ride.Control.Restart_Fnc();
			ride.Control.GotoMainMenu_Fnc();
			// Eight menu clicks plus four ride clicks make 12 interstitials when free.
			Assert.Equal(free ? 12 : 0, InterstitialsShown() - before);
		}
	}
}
