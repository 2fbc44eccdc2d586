using UnityEngine;

/// <summary>
/// The bike's crash script: the first vehicle that hits the bike ends the ride, shows the game
/// over panel and saves the coin count as the high score when it beats the stored one.
/// </summary>
public class collision : MonoBehaviour {

	public GameObject GameOverPanel;
	// checkAnimation is true while the ride is on; DestroyCar stops the engine sound when it is false.
	public static bool checkAnimation,collideOnce;

	// Statics outlive a scene, so every ride sets them again.
	void Start () {
		checkAnimation = true;
		collideOnce = false;
	}

	void OnCollisionEnter(Collision other)
	{
		if(collideOnce)
		{
			return;
		}
		collideOnce = true;
		checkAnimation = false;
		GameOverPanel.SetActive(true);
		if(DollarPickUp.DollarCount > PlayerPrefs.GetInt("HighScore"))
		{
			PlayerPrefs.SetInt("HighScore" , DollarPickUp.DollarCount);
		}
	}
}
