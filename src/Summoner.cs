/*
 * Scatters prefab clusters over a fixed grid of 3 columns by 16 rows of 100-unit cells. Start
 * spawns once. Update then reads the player's PlayerController Distance each frame and spawns the
 * whole grid again whenever Distance passes Every500Updater, which each spawn raises by 100.
 */
using UnityEngine;
using System.Collections.Generic;

public class Summoner : MonoBehaviour {

	public GameObject Player;

	public List<Vector3> Map;

	public GameObject[] GOs;

	int RangeOfSummons;
	public int DensityOfSummons;
	int SquareLength;

	public float DistanceByPlayer;
	public int Every500Updater;

	// Use this for initialization
	void Start () {
		Every500Updater = 0;
		DistanceByPlayer = 0;

		Player = GameObject.Find ("Player");
		DensityOfSummons = 2;
		RangeOfSummons = 300;
		SquareLength = 100;

		// Integer division happens before the conversion to float: 300 / 100 gives 3 columns and
		// 1600 / 100 gives 16 rows.
		float XMax = RangeOfSummons / SquareLength;
		float YMax = 1600 / SquareLength;

		for (int i = 0; i < XMax; i++) {
			for (int y = 0; y < YMax; y++) {
				Map.Add (new Vector3 (i, y, 0));
			}
		}

		SummonNewGameObjects ();

	}



	/// <summary>
	/// Places DensityOfSummons squared copies (2 by 2 = 4) of GOs[GOIndex] in cell (length,
	/// height). They are spaced Growth = 100 / 2 = 50 apart, with random jitter of up to ±100 on
	/// each axis.
	/// </summary>
	void SummonFor(int GOIndex, int length, int height){
		float XAdd;
		float YAdd;
		int z;
		int Growth = SquareLength / DensityOfSummons;

		if (GOIndex == 3 || GOIndex == 4)
			z = 2;
		else z = 0;
			

		for (int u = 0; u < DensityOfSummons; u++) {
			for (int j = 0; j < DensityOfSummons; j++) {
				XAdd = Random.Range (-Growth*2f, Growth*2f);
				YAdd = Random.Range (-Growth*2f, Growth*2f);
				// Once the player has moved, x starts at 150 instead of 10. Example: cell (1, 2),
				// u 1, j 0, moved: x = 150 + 100 + 50 + XAdd and y = 225 + YAdd.
				if (Player.GetComponent<PlayerController>().Distance != 0)
					Instantiate (GOs[GOIndex], new Vector3 (RangeOfSummons/2+(length*SquareLength) + (u * Growth) + XAdd, 20+(height*SquareLength) + 5 + (j * Growth) + YAdd, z), Quaternion.identity);
				else
					Instantiate (GOs[GOIndex], new Vector3 (10+(length*SquareLength) + (u * Growth) + XAdd, 20+(height*SquareLength) + 5 + (j * Growth) + YAdd, z), Quaternion.identity);
			}
		}
	
	}


	void SummonNewGameObjects(){
		Every500Updater += 100;

		float XMax = RangeOfSummons / SquareLength;
		float YMax = 1600 / SquareLength;

		for (int i = 0; i < XMax; i++) {
			for (int y = 0; y < YMax; y++) {
				if (y > 1 && y < 4)
					SummonFor (4, i, y);

				if (y > 12 && y < 14)
					SummonFor (3, i, y);

				// Roll 0 to 6: 0 or 1 gives GOs[0], 2 or 3 gives GOs[1], 4 gives GOs[2], and 5 or
				// 6 gives nothing.
				int Tree = Random.Range (0, 7);
				if (Tree == 0 || Tree == 1)
					SummonFor (0, i, y);
				if (Tree == 2 || Tree == 3)
					SummonFor (1, i, y);
				if (Tree == 4)
					SummonFor (2, i, y);
			}

			float Add = Random.Range (-30f, 30f);
			// Two columns in three get one GOs[5] at y -0.5, with x = 50 + column × 100 ± 30.
			int Roll = Random.Range (0, 3);
			if(Roll<2)
				Instantiate (GOs[5], new Vector3 (50+(i*SquareLength) + Add, -0.5f, 0.2f), Quaternion.identity);
		}
	}


	// Update is called once per frame
	void Update () {
		DistanceByPlayer = Player.GetComponent<PlayerController> ().Distance;
		if (DistanceByPlayer > Every500Updater) {
			SummonNewGameObjects ();
		}
	}
}
