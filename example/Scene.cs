using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays Unity's part for one scene: builds it as its scene file would (objects, tags, the scripts'
/// public fields wired by name), sends Awake, Start and Update, and plays the physics' part with
/// simple overlap tests. The game's rules are all in the scripts.
/// </summary>
public class Scene {

	public List<GameObject> Objects = new List<GameObject>();
	public MainMenuScript Menu;
	public GameControlScript Control;
	public DestroyCar Traffic;
	public DollarPickUp Bike;
	public bool Crashed;

	/// <summary>
	/// Loads a level: "MainMenu" is the menu, any other (Scene1, Night) is the ride.
	/// </summary>
	public static Scene Load(string level)
	{
		Application.LoadLevel(level);
		Scene scene = new Scene();
		GameObject ads = scene.Add("Ads", true);
		ads.tag = "AdsGameObject";
		ads.AddComponent<Ads>();
		if(level == "MainMenu")
		{
			scene.Add("Analytics", true).AddComponent<GoogleAnalytics>();
			scene.Menu = scene.Add("Menu", true).AddComponent<MainMenuScript>();
			scene.Wire(scene.Menu, "MainPanel,Sound,Music", true);
			scene.Wire(scene.Menu, "MusicON,MusicOFF,SoundON,SoundOFF,QuitPanel,inst_btn,LoadingText,InstructionPanel", false);
			scene.Menu.HighScoreText = scene.Add("HighScoreText", true).AddComponent<Text>();
		}
		else
		{
			GameObject bike = scene.Add("Bike", true);
			bike.transform.position = new Vector3(3.87f, -2.77f, -60);
			scene.Bike = bike.AddComponent<DollarPickUp>();
			scene.Bike.DollarText = scene.Add("DollarText", true).AddComponent<Text>();
			scene.Wire(scene.Bike, "Dollar,IncText", false);
			scene.Bike.Dollar.tag = "Dollar";
			scene.Bike.Dollar.AddComponent<Collider>();
			GameObject traffic = scene.Add("Traffic", true);
			traffic.AddComponent<AudioSource>();
			scene.Traffic = traffic.AddComponent<DestroyCar>();
			scene.Traffic.bikeRef = bike;
			scene.Wire(scene.Traffic, "car1,car2,car3,car4,Bus,Truck", false);
			scene.Control = scene.Add("Control", true).AddComponent<GameControlScript>();
			scene.Wire(scene.Control, "HeavyBike,HarleyBike,bikeSound,BikeStartSound,sound,EasyTouchBrake,EasyTouchAccl,EasyTouchWheelie,leftBtn,rightBtn,Music,GameControl", true);
			scene.Wire(scene.Control, "PausePanel,RUSurePanel,GameOverPanel", false);
			scene.Control.bikeSound.AddComponent<AudioSource>();
			scene.Control.BikeStartSound.AddComponent<AudioSource>();
			scene.Control.Music.AddComponent<AudioSource>();
			bike.AddComponent<collision>().GameOverPanel = scene.Control.GameOverPanel;
		}
		scene.Send("Awake");
		scene.Send("Start");
		return scene;
	}

	public void Send(string message)
	{
		foreach(GameObject gameObject in Objects)
		{
			gameObject.SendMessage(message);
		}
	}

	/// <summary>
	/// One frame of the ride: the bike moves one unit forward in its lane, scaled by timeScale and
	/// not after a crash; every script updates; then a coin the bike reaches triggers
	/// OnTriggerEnter and a vehicle it runs into OnCollisionEnter.
	/// </summary>
	public void Frame()
	{
		Transform bike = Bike.transform;
		if(!Crashed)
		{
			bike.position = new Vector3(bike.position.x, bike.position.y, bike.position.z + Time.timeScale);
		}
		Send("Update");
		foreach(GameObject coin in Bike.Dollars)
		{
			if(Touches(coin))
				Bike.gameObject.SendMessage("OnTriggerEnter", coin.GetComponent<Collider>());
		}
		foreach(GameObject car in Traffic.Cars_Hurdle)
		{
			if(!Crashed && Touches(car))
			{
				Crashed = true;
				Bike.gameObject.SendMessage("OnCollisionEnter", new Collision(car));
			}
		}
	}

	bool Touches(GameObject other)
	{
		Vector3 bike = Bike.transform.position;
		Vector3 position = other.transform.position;
		return other.activeInHierarchy && Math.Abs(position.x - bike.x) < 1 && Math.Abs(position.z - bike.z) < 1;
	}

	GameObject Add(string name, bool active)
	{
		GameObject gameObject = new GameObject(name);
		gameObject.SetActive(active);
		Objects.Add(gameObject);
		return gameObject;
	}

	void Wire(MonoBehaviour script, string fields, bool active)
	{
		foreach(string field in fields.Split(','))
		{
			script.GetType().GetField(field).SetValue(script, Add(field, active));
		}
	}
}
