/*
 * Keeps a fixed pool of six oncoming vehicles ahead of the bike, reused in a loop rather than
 * created during play. Start clones one vehicle per slot at a fixed lane and a staggered distance,
 * and stores the clones in slot order in Cars_Hurdle. Each Update disables any vehicle the bike
 * has passed by more than 10 units, and in the same frame moves it a random gap beyond the vehicle
 * in the previous slot, with slot 0 following slot 5. Update also starts the engine audio once and
 * stops it while collision.checkAnimation is false.
 */
using UnityEngine;
using System.Collections.Generic;

public class DestroyCar : MonoBehaviour {

	/// <summary>
	/// These are the prefabs cloned into the pool; bikeRef supplies the z that all spacing and
	/// recycling is measured from.
	/// </summary>
	public GameObject car1,car2,car3,car4,Bus,Truck,bikeRef;
	/// <summary>
	/// The car*Z fields are slot positions captured at the start of each Update, before any slot is
	/// moved.
	/// </summary>
	private float bikeZ ,car1Z,car2Z,car3Z,car4Z,car5Z,car6Z;
	/// <summary>
	/// randomHurdle picks a prefab set from 1 to 6, randomPosition picks a lane variant from 1 to
	/// 3, and dist is the gap added beyond a reference z.
	/// </summary>
	private int randomHurdle,randomPosition,dist;
	public bool SoundPlayed;
	private GameObject temp;
	/// <summary>
	/// This list must hold exactly six entries, because Update indexes slots 0 to 5 directly.
	/// </summary>
	public List<GameObject> Cars_Hurdle = new List<GameObject>();
		// Use this for initialization
	void Start () {
		
		SoundPlayed=false;
		bikeZ = bikeRef.transform.position.z;
		// Integer Random.Range excludes the upper bound, so this gives 2 to 12, and halving gives
		// 1 to 6: 7 becomes 3, and 12 becomes 6, so 6 comes only from 12.
		randomHurdle =	Random.Range (2,13);
		randomHurdle = randomHurdle/2;
		// Halved the same way, 2 to 6 becomes 1 to 3: 2 and 3 give 1, 4 and 5 give 2, and 6 gives
		// 3.
		randomPosition =	Random.Range (2,7);	
		randomPosition = randomPosition/2;
		// The first gap is 20 to 29 units, larger than the 10 to 19 used when recycling.
		dist= Random.Range(20,30);
		
		// Each pass builds one slot with its own lane x and z offset (40, 50, 60, 73, 80 or 90
		// beyond bikeZ + dist). The prefab is chosen by randomHurdle in pairs 1-2, 3-4 and 5-6, so
		// one branch always runs and temp is set before it is added.
		for(int i =0 ; i <= 5 ;i++) {
			if(i==0)
			{
				if(randomHurdle==1 || randomHurdle==2)
				{
					temp=(GameObject)Instantiate(car1 , new Vector3(0.77f , -3.09f , bikeZ + dist + 40f) , Quaternion.identity);
					// The 180 degree turn about y flips the clone's facing; car4 clones are never
					// rotated, in any slot.
					temp.transform.Rotate ( new Vector3 (0, 180,0));
					temp.SetActive(true);
				}
				else if(randomHurdle==3 || randomHurdle==4)
				{
					temp=(GameObject)Instantiate(car2 , new Vector3(0.77f , -3.09f , bikeZ + dist + 40f) , Quaternion.identity);
					temp.transform.Rotate ( new Vector3 (0, 180,0));
					temp.SetActive(true);
				}
				else if(randomHurdle==5 || randomHurdle==6)
				{
					temp=(GameObject)Instantiate(Truck , new Vector3(0.77f , -3.09f , bikeZ + dist + 40f) , Quaternion.identity);
					temp.transform.Rotate ( new Vector3 (0, 180,0));
					temp.SetActive(true);
				}
				

			}
			if(i==1)
			{
				if(randomHurdle==1 || randomHurdle==2)
				{
				temp=(GameObject)Instantiate(car3 , new Vector3(7.37f , -3.09f , bikeZ + dist + 50f) , Quaternion.identity);
				temp.transform.Rotate ( new Vector3 (0, 180,0));
				temp.SetActive(true);				
				}
				else if(randomHurdle==3 || randomHurdle==4)
				{
					temp=(GameObject)Instantiate(car4 , new Vector3(7.37f , -3.09f , bikeZ + dist + 50f) , Quaternion.identity);
					temp.SetActive(true);					
				}
				else if(randomHurdle==5 ||randomHurdle==6)
				{
					temp=(GameObject)Instantiate(car1 , new Vector3(7.37f , -3.09f , bikeZ + dist + 50f) , Quaternion.identity);
					temp.transform.Rotate ( new Vector3 (0, 180,0));
					temp.SetActive(true);
					
				}
			}
			if(i==2)
			{
				if(randomHurdle==1 || randomHurdle==2)
				{
					temp=(GameObject)Instantiate(car2 , new Vector3(3.53f , -3.09f , bikeZ + dist + 60f) , Quaternion.identity);
					temp.transform.Rotate ( new Vector3 (0, 180,0));
					temp.SetActive(true);
					
				}
				else if(randomHurdle==3 || randomHurdle==4)
				{
					temp=(GameObject)Instantiate(Bus , new Vector3(3.53f , -3.09f , bikeZ + dist + 60f) , Quaternion.identity);
					temp.transform.Rotate ( new Vector3 (0, 180,0));
					temp.SetActive(true);
					
				}
				else if(randomHurdle==5 ||randomHurdle==6)
				{
					temp=(GameObject)Instantiate(car1 , new Vector3(3.53f , -3.09f , bikeZ + dist + 60f) , Quaternion.identity);
					temp.transform.Rotate ( new Vector3 (0, 180,0));
					temp.SetActive(true);
					
				}
			}
			if(i==3)
			{
				if(randomHurdle==1 || randomHurdle==2)
				{
					temp=(GameObject)Instantiate(car2 , new Vector3(0.77f , -3.09f , bikeZ + dist + 73f) , Quaternion.identity);
					temp.transform.Rotate ( new Vector3 (0, 180,0));
					temp.SetActive(true);
					
				}
				else if(randomHurdle==3 || randomHurdle==4)
				{
					temp=(GameObject)Instantiate(car4 , new Vector3(0.77f , -3.09f , bikeZ + dist + 73f) , Quaternion.identity);
					temp.SetActive(true);
					
				}
				else if(randomHurdle==5 ||randomHurdle==6)
				{
					temp=(GameObject)Instantiate(car3 , new Vector3(0.77f , -3.09f , bikeZ + dist + 73f) , Quaternion.identity) ;
					temp.transform.Rotate ( new Vector3 (0, 180,0));
					temp.SetActive(true);
					
				}
			}
			if(i==4)
			{
				if(randomHurdle==1 || randomHurdle==2)
				{
					temp=(GameObject)Instantiate(Bus , new Vector3(7.37f ,-3.09f ,  bikeZ + dist + 80f) , Quaternion.identity);
					temp.transform.Rotate ( new Vector3 (0, 180,0));
					temp.SetActive(true);
					
				}
				else if(randomHurdle==3 || randomHurdle==4)
				{
					temp=(GameObject)Instantiate(car1 , new Vector3(7.37f , -3.09f , bikeZ + dist + 80f) , Quaternion.identity);
					temp.transform.Rotate ( new Vector3 (0, 180,0));
					temp.SetActive(true);
				}
				else if(randomHurdle==5 ||randomHurdle==6)
				{
					temp=(GameObject)Instantiate(car4 , new Vector3(7.37f , -3.09f , bikeZ + dist + 80f) , Quaternion.identity);
					temp.SetActive(true);
				}

			}
			if(i==5)
			{
				if(randomHurdle==1 || randomHurdle==2)
				{
					temp=(GameObject)Instantiate(Truck , new Vector3(4.51f , -3.09f , bikeZ + dist + 90f) , Quaternion.identity);
					temp.transform.Rotate ( new Vector3 (0, 180,0));
					temp.SetActive(true);
					
				}
				else if(randomHurdle==3 || randomHurdle==4)
				{
					temp=(GameObject)Instantiate(car1 , new Vector3(4.51f , -3.09f , bikeZ + dist + 90f) , Quaternion.identity);
					temp.transform.Rotate ( new Vector3 (0, 180,0));
					temp.SetActive(true);
				}
				else if(randomHurdle==5 ||randomHurdle==6)
				{
					temp=(GameObject)Instantiate(car4 , new Vector3(4.51f , -3.09f , bikeZ + dist + 90f) , Quaternion.identity);
					temp.SetActive(true);
				}
			}
			// The value is rolled again so each slot picks its prefab independently.
			randomHurdle =	Random.Range (2,13);
			randomHurdle = randomHurdle/2;
			Cars_Hurdle.Add(temp);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// All positions are read before any recycling, so each slot is placed from where its
		// predecessor was at the start of the frame. If slot 0 moves this frame, slot 1 still uses
		// slot 0's old z.
		bikeZ =  bikeRef.transform.position.z;
		car1Z = Cars_Hurdle[0].transform.position.z;
		car2Z = Cars_Hurdle[1].transform.position.z;
		car3Z = Cars_Hurdle[2].transform.position.z;
		car4Z = Cars_Hurdle[3].transform.position.z;
		car5Z = Cars_Hurdle[4].transform.position.z;
		car6Z = Cars_Hurdle[5].transform.position.z;



		// SoundPlayed makes the audio start only once; nothing in this file sets it back to false.
		if( bikeZ > -40 && !SoundPlayed  )
		{
			audio.Play();
			SoundPlayed = true;
		}
		// This check runs every frame, so Stop is called again on each frame the flag is false.
		if(!collision.checkAnimation)
			audio.Stop();
		// A vehicle counts as passed once the bike is more than 10 units beyond it. With bikeZ at
		// 100, a vehicle at z 89 is disabled but one at z 90 is not.
		if(bikeZ > Cars_Hurdle[0].transform.position.z + 10)
		{
			Cars_Hurdle[0].SetActive(false);
		}
		if(bikeZ > Cars_Hurdle[1].transform.position.z + 10)
		{
			Cars_Hurdle[1].SetActive(false);	
		}if(bikeZ > Cars_Hurdle[2].transform.position.z + 10)
		{
			Cars_Hurdle[2].SetActive(false);	
		}if(bikeZ > Cars_Hurdle[3].transform.position.z + 10)
		{
			Cars_Hurdle[3].SetActive(false);		
		}if(bikeZ > Cars_Hurdle[4].transform.position.z + 10)
		{
			Cars_Hurdle[4].SetActive(false);	
		}if(bikeZ > Cars_Hurdle[5].transform.position.z + 10)
		{
			Cars_Hurdle[5].SetActive(false);		
		}
		// A vehicle disabled above is recycled in the same frame. Slot 0 follows slot 5's z from
		// the start of the frame: with car6Z at 180 and dist at 15 it goes to z 195, in lane x
		// 7.37 when randomPosition is 1 and x 0.77 otherwise.
		if(!Cars_Hurdle[0].activeInHierarchy) 
		{
			
			if(randomPosition==1)
			{
				Cars_Hurdle[0].transform.position = new Vector3(7.37f,-3.09f , car6Z + dist);
				Cars_Hurdle[0].SetActive(true);
			}
			else
			{
				Cars_Hurdle[0].transform.position = new Vector3(0.77f,-3.09f , car6Z + dist);
				Cars_Hurdle[0].SetActive(true);
			}
		}
		// Each later slot follows the slot before it and has two lanes, the first used for just
		// one randomPosition value.
		if(!Cars_Hurdle[1].activeInHierarchy)
		{
			if(randomPosition==2)
			{
				Cars_Hurdle[1].transform.position = new Vector3(3.53f,-3.09f , car1Z + dist);
				Cars_Hurdle[1].SetActive(true);
			}
			else
			{
				Cars_Hurdle[1].transform.position = new Vector3(7.37f,-3.09f , car1Z + dist);
				Cars_Hurdle[1].SetActive(true);
			}
		}
		if(!Cars_Hurdle[2].activeInHierarchy)
		{
			if(randomPosition==3)
			{
				Cars_Hurdle[2].transform.position = new Vector3(0.77f,-3.09f , car2Z + dist);
				Cars_Hurdle[2].SetActive(true);
			}
			else
			{
				Cars_Hurdle[2].transform.position = new Vector3(3.53f,-3.09f,  car2Z + dist);
				Cars_Hurdle[2].SetActive(true);
			}
		}
		if(!Cars_Hurdle[3].activeInHierarchy)
		{
			if(randomPosition==1)
			{
				Cars_Hurdle[3].transform.position = new Vector3(7.37f,-3.09f , car3Z + dist);
				Cars_Hurdle[3].SetActive(true);
			}
			else
			{
				Cars_Hurdle[3].transform.position = new Vector3(0.77f,-3.09f , car3Z + dist);
				Cars_Hurdle[3].SetActive(true);
			}
		}
		if(!Cars_Hurdle[4].activeInHierarchy)
		{
			if(randomPosition==2)
			{
				Cars_Hurdle[4].transform.position = new Vector3(4.51f,-3.09f , car4Z + dist);
				Cars_Hurdle[4].SetActive(true);
			}
			else
			{
				Cars_Hurdle[4].transform.position = new Vector3(7.37f,-3.09f , car4Z + dist);
				Cars_Hurdle[4].SetActive(true);
			}
		}
		if(!Cars_Hurdle[5].activeInHierarchy)
		{
			if(randomPosition==3)
			{
				Cars_Hurdle[5].transform.position = new Vector3(0.77f,-3.09f , car5Z + dist);
				Cars_Hurdle[5].SetActive(true);
			}
			else
			{
				Cars_Hurdle[5].transform.position = new Vector3(4.51f,-3.09f , car5Z + dist);
				Cars_Hurdle[5].SetActive(true);
			}
		}
		// Both values are rolled at the end of the frame, so all slots recycled in one frame share
		// the same lane roll and gap, with dist from 10 to 19.
		randomPosition = Random.Range(2,7);
		randomPosition = randomPosition/2;
		dist = Random.Range(10,20);
	}
}
