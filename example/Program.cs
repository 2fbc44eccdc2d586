using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// One session of the game: the main menu, a ride until the crash (or 600 frames), the quit
/// question, and the menu once more. What it prints is read off the scripts and the stand-ins.
/// </summary>
public static class Program {

	static void Main()
	{
		Console.WriteLine("== MainMenu");
		Scene menu = Scene.Load("MainMenu");
		menu.Send("Update");
		Console.WriteLine("High score shown: " + menu.Menu.HighScoreText.text);
		menu.Menu.Setting_Fnc();
		menu.Menu.SoundON_Fnc();
		menu.Menu.Instruction_Fnc();
		menu.Menu.BackfromInstr_Fnc();
		menu.Menu.RateUs_Fnc();
		menu.Menu.Start_GamePlay_Fnc();
		Console.WriteLine("Flags stored: BtnSound " + PlayerPrefs.GetInt("BtnSound") + ", BGMusic " + PlayerPrefs.GetInt("BGMusic"));
		Console.WriteLine("URL opened: " + Application.openedURL);
		Console.WriteLine("Level loaded: " + Application.loadedLevelName);

		Console.WriteLine("== " + Application.loadedLevelName);
		Scene ride = Scene.Load(Application.loadedLevelName);
		Console.WriteLine("Vehicles at z " + Positions(ride));
		for(int frame = 1; frame <= 600 && !ride.Crashed; frame++)
		{
			if(frame == 30)
			{
				ride.Control.Pause_Fnc();
				Console.WriteLine("Paused: pause panel " + ride.Control.PausePanel.activeInHierarchy + ", timeScale " + Time.timeScale);
			}
			if(frame == 35)
			{
				ride.Control.Resume_Fnc();
				Console.WriteLine("Resumed: pause panel " + ride.Control.PausePanel.activeInHierarchy + ", timeScale " + Time.timeScale + ", wheelie button " + ride.Control.EasyTouchWheelie.activeInHierarchy);
			}
			ride.Frame();
			if(frame % 25 == 0 || ride.Crashed)
			{
				Console.WriteLine("Frame " + frame + ": bike at z " + ride.Bike.transform.position.z + ", coins " + ride.Bike.DollarText.text + ", engine sound " + ride.Traffic.audio.isPlaying);
			}
		}
		// The frame after the crash, when the traffic script sees it.
		ride.Frame();
		Console.WriteLine("Vehicles at z " + Positions(ride));
		Console.WriteLine("Game over panel shown: " + ride.Control.GameOverPanel.activeInHierarchy + ", engine sound " + ride.Traffic.audio.isPlaying);
		// The quit button shows the question panel, as its scene wiring does.
		ride.Control.RUSurePanel.SetActive(true);
		ride.Control.NO_Fnc();
		Console.WriteLine("No: pause panel " + ride.Control.PausePanel.activeInHierarchy + ", game over panel " + ride.Control.GameOverPanel.activeInHierarchy);
		ride.Control.RUSurePanel.SetActive(true);
		ride.Control.Yes_Fnc();
		Console.WriteLine("Yes: level loaded " + Application.loadedLevelName);

		Console.WriteLine("== " + Application.loadedLevelName);
		menu = Scene.Load(Application.loadedLevelName);
		Console.WriteLine("High score shown: " + menu.Menu.HighScoreText.text);
		Console.WriteLine("Flags stored: BtnSound " + PlayerPrefs.GetInt("BtnSound") + ", BGMusic " + PlayerPrefs.GetInt("BGMusic"));
	}

	static string Positions(Scene ride)
	{
		return string.Join(", ", ride.Traffic.Cars_Hurdle.Select(car => car.transform.position.z));
	}
}
