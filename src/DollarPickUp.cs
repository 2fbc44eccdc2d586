/*
 * Keeps four collectible dollars spread ahead of this object's z and counts pickups. Start places
 * them 80, 140, 200 and 260 units ahead in random lanes. Update hides any dollar more than 6 units
 * behind, then respawns every hidden one 52 units ahead, whether it was passed or collected in
 * OnTriggerEnter. Update also shows the static count and reports achievements at set totals.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class DollarPickUp : MonoBehaviour {

	public Text DollarText;
	public GameObject Dollar ;
	/// <summary>
	/// DollarCount is static so other scripts can read it; Start resets it to zero.
	/// </summary>
	public static int DollarCount;
	private GameObject temp;
	public int randDollarPosition;
	private float distance;
	public List<GameObject> Dollars = new List<GameObject>();
	private float BikeZ;
	public GameObject IncText;
	public static bool CheckCoinHit;
	
	// Use this for initialization
	void Start () {
		CheckCoinHit = false;
		DollarCount =0;
		distance = 80;
		BikeZ = transform.position.z;
		for(int i = 0; i <=3; i++)
		{
			// Integer Random.Range excludes 4, so the lane is 1, 2 or 3 and exactly one branch
			// sets the position.
			randDollarPosition = Random.Range(1,4);
			temp=(GameObject) Instantiate(Dollar);
			if(randDollarPosition==1)
			{
				temp.transform.position = new Vector3 (3.87f , -2.77f , BikeZ + distance);
			}
			else if(randDollarPosition ==2)
			{
				temp.transform.position = new Vector3 (7.75f , -2.77f , BikeZ + distance);

			}
			else if(randDollarPosition ==3)
			{
				temp.transform.position = new Vector3 (0.12f , -2.77f , BikeZ + distance);
			}
			temp.SetActive(true);
			distance = distance + 60;
			Dollars.Add(temp);
		}			                                     
	}
	
	// Update is called once per frame
	void Update () {

		BikeZ = transform.position.z;

		if(BikeZ > Dollars[0].transform.position.z + 6)
		{
			Dollars[0].SetActive(false);
		}
		if(BikeZ > Dollars[1].transform.position.z + 6)
		{
			Dollars[1].SetActive(false);
		}
		if(BikeZ > Dollars[2].transform.position.z + 6)
		{
			Dollars[2].SetActive(false);
		}
		if(BikeZ > Dollars[3].transform.position.z + 6)
		{
			Dollars[3].SetActive(false);
		}

		for(int i=0; i <=3; i++)
		{
			// Every dollar respawned in one frame gets z = BikeZ + 52, with each lane rolled on
			// its own.
			if(!Dollars[i].activeInHierarchy)
			{
				randDollarPosition = Random.Range(1,4);
				distance =50;
				if(randDollarPosition==1)
				{
					Dollars[i].transform.position = new Vector3 (3.87f , -2.77f , BikeZ + distance + 2);
				}
				else if(randDollarPosition ==2)
				{
					Dollars[i].transform.position = new Vector3 (7.75f , -2.77f , BikeZ + distance + 2);
					
				}
				else if(randDollarPosition ==3)
				{
					Dollars[i].transform.position = new Vector3 (0.12f , -2.77f , BikeZ + distance + 2);
				}
				Dollars[i].SetActive(true);
			}
		}
		DollarText.text = DollarCount.ToString();

		// Each threshold reports 100 percent progress on every frame the count stays at or above
		// it, so a total of 500 reports all four.
		if(DollarCount>=10)
		{
			Social.ReportProgress("ACHIEVEMENT_ID_10_DOLLARS",100,(bool success) => {});
			
		}
		if(DollarCount>=50)
		{
			Social.ReportProgress("ACHIEVEMENT_ID_50_DOLLARS",100,(bool success) => {});
		}
		if(DollarCount>=100)
		{
			Social.ReportProgress("ACHIEVEMENT_ID_100_DOLLARS",100,(bool success) => {});
		}
		if(DollarCount>=500)
		{
			Social.ReportProgress("ACHIEVEMENT_ID_500_DOLLARS",100,(bool success) => {});
		}
	}

	void OnTriggerEnter( Collider other)
	{
		// Collecting only hides the dollar, and the next Update respawns it ahead. IncText moves
		// to the dollar's position so the increment shows where it was picked up.
		if(other.gameObject.tag=="Dollar")
		{
			other.gameObject.SetActive(false);
			CheckCoinHit=true;
			IncText.transform.position = other.gameObject.transform.position;
			IncText.SetActive(true);
			DollarCount = DollarCount + 1;
	
		}

	}

}
