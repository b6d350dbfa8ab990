/*
 * Spawns objects around the player's current height each time PlayerController Distance passes the
 * next multiple of SummonRange (100), starting at 0. Each spawn places one GOs[5] at ground level
 * and one GOs[9], then Density objects near the player's y. It adds clouds, stars or occasional
 * planets depending on the height band, and StoneDensity ground stones.
 */
using UnityEngine;

public class Summoner2 : MonoBehaviour {

	public GameObject Player;

	public GameObject[] GOs;

	public int Density;
	public int CloudStarDensity;
	public int StoneDensity;
	public int PlanetSummonCount;

	public float SummonRange;
	public float SummonRangeCounter;
	/// <summary>
	/// Counts down over large-stone rolls and persists across spawns: three rolls are skipped
	/// before the first GOs[7], then one to three between each.
	/// </summary>
	int stonesummondelayer = 3;

	// Use this for initialization
	void Start () {
		SummonRange = 100;
		SummonRangeCounter = 0;
		Density = 18;
		CloudStarDensity = 30;
		StoneDensity = 7;
		Player = GameObject.Find ("Player");
	}

	void SummonNewGameObjects(float XSpeed, float YSpeed, float Height){
		Instantiate (GOs [5], new Vector3 (Random.Range (15f, 115f), -0.6f, 0f), Quaternion.identity);
		Instantiate (GOs [9], new Vector3 (Random.Range (15f, 115f), Random.Range (15f, 300f), 0f), Quaternion.identity);
		for (int i = 0; i < Density; i++) {
			// Roll 0 to 5: 0 gives GOs[2] (1 in 6), 1 or 2 gives GOs[1] (2 in 6), and 3 to 5 gives
			// GOs[0] (3 in 6).
			int Roll = Random.Range (0, 6);
			int NearGround = 0;
			// The extra -30 to 25 vertical offset applies only below height 20. Above that, NearGround
			// 0 cancels it.
			if (Height < 20)
				NearGround = 1;

			if (Roll == 0) {
				// y spreads by YSpeed × ±1.7 around the player, so faster climbing spreads objects
				// wider; YSpeed 10 gives ±17.
				Instantiate (GOs [2], new Vector3 (Random.Range (15f, 115f), Player.transform.position.y + YSpeed * Random.Range(-1.7f, 1.7f) + Random.Range (-30f, 25f)*NearGround, 0f), Quaternion.identity);
			} else {
				if (Roll == 1 || Roll == 2)
					Instantiate (GOs [1], new Vector3 (Random.Range (15f, 115f), Player.transform.position.y + YSpeed * Random.Range(-1.7f, 1.7f) + Random.Range (-30f, 25f)*NearGround, 0f), Quaternion.identity);
				else {
					if (Roll == 3 || Roll == 4 || Roll == 5)
						Instantiate (GOs [0], new Vector3 (Random.Range (15f, 115f), Player.transform.position.y + YSpeed * Random.Range(-1.7f, 1.7f) + Random.Range (-30f, 25f)*NearGround, 0f), Quaternion.identity);
				}
			}
		}

		// clouds and stars


		if (Height > 70 && Height < 700) {
			// Only heights strictly between the bounds count, so a height of exactly 700 gets
			// neither clouds nor stars.
			for (int c = 0; c < CloudStarDensity; c++) {
				
				Instantiate (GOs [3], new Vector3 (Random.Range (20f, 120f), Player.transform.position.y + YSpeed * Random.Range(-1.8f, 1.8f) + Random.Range (-30f, 30f), 2f), Quaternion.identity);
			}
		}
		if (Height > 700 && Height < 2000) {
			// Above 700 the count triples to 90, and x narrows to the range 15 to 65.
			for (int c = 0; c < CloudStarDensity*3; c++) {
				Instantiate (GOs [4], new Vector3 (Random.Range (15f, 65f), Player.transform.position.y + YSpeed * Random.Range(-1.8f, 1.8f) + Random.Range (-30f, 30f), 2f), Quaternion.identity);
			}
		}
		if (Height > 2000) {
			// A planet GOs[8] appears on every sixth spawn above height 2000, after which the
			// count resets to 0.
			PlanetSummonCount++;
			if (PlanetSummonCount > 5) {
				Instantiate (GOs [8], new Vector3 (Random.Range (15f, 25f), Player.transform.position.y + YSpeed * Random.Range(-1.8f, 1.8f) + Random.Range (-30f, 30f), 2f), Quaternion.identity);
				PlanetSummonCount = 0;
			}
		
		}

		// stones
		for (int i = 0; i < StoneDensity; i++) {
			int Roll = Random.Range (0, 2);
			if (Roll == 0) {
				// Gives 0 or 1, turning the stone 0 or 180 degrees about y.
				int Mirrored = Random.Range (0, 2);
				Instantiate (GOs [6], new Vector3 (Random.Range (15f, 115f), 1.4f, 13), Quaternion.Euler(0f, 180*Mirrored, 0f));
			}
			if (Roll == 1) {
				if (stonesummondelayer < 1) {
					GameObject Stone = Instantiate (GOs [7], new Vector3 (Random.Range (15f, 115f), 3.15f, 15), Quaternion.identity);
					Stone.transform.localScale *= 2.2f;
					stonesummondelayer = Random.Range(1 , 4);
				} else {
					stonesummondelayer--;
				}

			}
		}
	}

	// Update is called once per frame
	void Update () {
		if (Player.GetComponent<PlayerController> ().Distance >= SummonRangeCounter) {
			SummonNewGameObjects (Player.GetComponent<PlayerController> ().XSpeed, Player.GetComponent<PlayerController> ().YSpeed, Player.transform.position.y);
			// The counter moves one step per spawn, so a jump in Distance yields one spawn per
			// frame until the counter catches up.
			SummonRangeCounter += SummonRange;
		}
	}
}
