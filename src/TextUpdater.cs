/*
 * Shows live readouts from the Player's PlayerController and the PlayerSprite rotation each frame;
 * the high score text is set once at Start from PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextUpdater : MonoBehaviour {
	GameObject Player;
	GameObject PlayerSprite;
	public Text Distance, Height, MHeight, LEA, HighScore;

	// Use this for initialization
	void Start () {
		Player = GameObject.Find ("Player");
		PlayerSprite = GameObject.Find ("PlayerSprite");
		HighScore.text = "Max Distance: " + PlayerPrefs.GetInt ("HighScore");
	}

	// Update is called once per frame
	void Update () {
		MHeight.text = "MHeight: " + Mathf.Round(Player.GetComponent<PlayerController>().MaxHeight);
		Distance.text = "Distance: " + Mathf.Round(Player.GetComponent<PlayerController>().Distance);
		// The height text stays unchanged while rounded y is -1 or below; the shown value is y -
		// 0.3, rounded.
		if(Mathf.Round(Player.transform.position.y) > -1)
			Height.text = "Height: " + Mathf.Round(Player.transform.position.y-0.3f);
		LEA.text = "LEA: " + PlayerSprite.transform.localEulerAngles.z;
	}
}
