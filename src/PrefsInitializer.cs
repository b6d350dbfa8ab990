/*
 * In Awake, writes a default for each of its save keys that is missing, so Start methods that read
 * PlayerPrefs get these values instead of 0. Keys that already exist keep their values.
 */
using UnityEngine;

public class PrefsInitializer : MonoBehaviour {


	// Use this for initialization
	void Awake () {
		if (!PlayerPrefs.HasKey ("MuteUnmute")){
			PlayerPrefs.SetInt("MuteUnmute",1);
		}
		if (!PlayerPrefs.HasKey ("GunLevel")){
			PlayerPrefs.SetInt("GunLevel",1);
		}
		if (!PlayerPrefs.HasKey ("Money")){
			PlayerPrefs.SetInt("Money",0);
		}
		if (!PlayerPrefs.HasKey ("JetPack")){
			PlayerPrefs.SetInt("JetPack",0);
		}
		if (!PlayerPrefs.HasKey ("Nuke")){
			PlayerPrefs.SetInt("Nuke",0);
		}
		if (!PlayerPrefs.HasKey ("ExtraCoins")){
			PlayerPrefs.SetInt("ExtraCoins",1);
		}
		if (!PlayerPrefs.HasKey ("BombAmount")){
			PlayerPrefs.SetInt("BombAmount", 3);
		}
		if (!PlayerPrefs.HasKey ("BombPower")){
			PlayerPrefs.SetInt("BombPower",1);
		}
		if (!PlayerPrefs.HasKey ("HighScore")){
			PlayerPrefs.SetInt("HighScore",0);
		}
	}

	/// <summary>
	/// Overwrites progress with the starting values, except that Money becomes 1000000 instead of
	/// 0, and it leaves MuteUnmute unchanged.
	/// </summary>
	void ResetSaves(){
		PlayerPrefs.SetInt("GunLevel",1);
		PlayerPrefs.SetInt("Money",1000000);
		PlayerPrefs.SetInt("JetPack",0);
		PlayerPrefs.SetInt("Nuke",0);
		PlayerPrefs.SetInt("ExtraCoins",1);
		PlayerPrefs.SetInt("BombAmount",3);
		PlayerPrefs.SetInt("BombPower",1);
		PlayerPrefs.SetInt("HighScore",0);
	}
}
