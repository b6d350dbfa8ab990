/*
 * Turns the player sprite. While CanRotate is set, it spins steadily, or eases toward a -40 degree
 * tilt while the parent's jetpack is active. Once GameOver is set, it creates a target at (0,
 * 0.85, 0) one time and glides the sprite toward it. When the rotation is within 0.5 degrees,
 * EndGame tells the GameOvera object's CanvasController to show game over.
 */
using UnityEngine;

public class Rotator : MonoBehaviour {

	public float RotateSpeed;
	public float DefaultRotator;
	public float ExtraRotate;
	public bool CanRotate;
	private bool SpawnOnce = true;

	public bool GameOver;
	GameObject LerpTo;
	public bool ShouldLerp;
	public float LerpT;
	private GameObject JetPackTarget;
	private bool JetPackOnce;

	// Use this for initialization
	void Start () {
		// A bare object used only as the rotation target for the jetpack tilt.
		JetPackTarget = new GameObject ("JPT");
		JetPackTarget.transform.localEulerAngles = new Vector3 (0, 0,- 40);
		JetPackOnce = false;

		DefaultRotator = 0;
		ShouldLerp = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (CanRotate) {
			if (GetComponentInParent<PlayerController> ().JetPackIsActive) {
				if (!JetPackOnce) {
					JetPackOnce = true;
				}
				transform.rotation = Quaternion.Lerp (transform.rotation, JetPackTarget.transform.rotation, 2.2f * Time.deltaTime);
			} else if (!GetComponentInParent<PlayerController> ().JetPackIsActive) {
				transform.Rotate (Vector3.back * Time.deltaTime * RotateSpeed);
			}
		}
		if (GameOver && SpawnOnce) {
			LerpTo = new GameObject ();
			LerpTo.name = "LerpToTarget";
			LerpTo.transform.position = new Vector3 (0,0.85f,0);
			LerpTo.transform.eulerAngles = new Vector3 (0,0,0);
			LerpTo.transform.localScale = new Vector3 (0,0,0);
			SpawnOnce = false;
			ShouldLerp = true;
		
		}
		if (ShouldLerp) {
			// Each frame covers a share of the remaining gap, so the sprite slows as it gets
			// close.
			transform.position = Vector3.Lerp (transform.position, LerpTo.transform.position, Time.deltaTime * LerpT);
			transform.rotation = Quaternion.Slerp (transform.rotation, LerpTo.transform.rotation, Time.deltaTime * LerpT);
			if (Quaternion.Angle(transform.rotation, LerpTo.transform.rotation) < 0.5f) {
				EndGame ();
			}
		}

	}

	public void EndGame(){
		// Clearing ShouldLerp here, with SpawnOnce already false, keeps Update from calling
		// EndGame again.
		ShouldLerp = false;
		GameObject.Find ("GameOvera").GetComponent<CanvasController> ().GameOverForPanels ();
	}

	void GoRight(){

		if (CanRotate) {
			// ExtraRotate rises by 10 per second and, once positive, slows the clockwise spin by
			// that amount; DefaultRotator is made non-negative.
			ExtraRotate += Time.deltaTime*10;
			if (ExtraRotate>0) {
			transform.Rotate (Vector3.back * Time.deltaTime * (RotateSpeed-ExtraRotate));
			} else {
			transform.Rotate (Vector3.back * Time.deltaTime * RotateSpeed);
			}


			DefaultRotator = Mathf.Abs (DefaultRotator);
		}
	}
	void GoLeft(){

		if (CanRotate) {
			ExtraRotate -= Time.deltaTime*10;
			if (ExtraRotate>0) {
			transform.Rotate (Vector3.forward * Time.deltaTime * (RotateSpeed+ExtraRotate));
			} else {
			transform.Rotate (Vector3.forward * Time.deltaTime * RotateSpeed);
			}

			DefaultRotator = -Mathf.Abs (DefaultRotator);
		}
	}
}
