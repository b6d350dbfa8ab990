/*
 * Handles the opening launch. While the first touch is held, a strength value sweeps back and
 * forth and drives a slider and its colour. On release, the last touch position becomes an angle
 * that is passed with the strength to PlayerController.Shoot; the player sprite is then revealed
 * and this object destroys itself. Every frame the cannon eases toward a clamped angle derived
 * from the touch position.
 */
using UnityEngine;
using UnityEngine.UI;

public class FirstShoot : MonoBehaviour {

    public float TargetStr;
	public float Str;
	public GameObject StrSlider;
	public GameObject Fill;
	public float LerpT;

	public float MaxStr = 100;
	public float MinStr = 1;

	public float ActualStrength;

	private bool GoingUp;

	private GameObject Player;
	private Vector2 TouchPos;

	public GameObject CannonLooker;
	private GameObject LookAtTar;
	private bool LookAtTarOnce;

	public GameObject PlayerSprite;
	public GameObject HoldNReleasePanel;
    public GameObject ClownHead;

    // Use this for initialization
    void Start () {

        // The player sprite is hidden (alpha 0) until the shot is fired.
        PlayerSprite.GetComponent<SpriteRenderer>().color = new Color(PlayerSprite.GetComponent<SpriteRenderer>().color.r, PlayerSprite.GetComponent<SpriteRenderer>().color.g, PlayerSprite.GetComponent<SpriteRenderer>().color.b, 0);
        LookAtTarOnce = false;
		// Holds only a target rotation for the cannon's Lerp below.
		LookAtTar = new GameObject ("_Temp");
		GoingUp = true;
		Str = MinStr;
		TargetStr = MaxStr;
        Player = GameObject.Find("Player");
        StrSlider.SetActive(false);
		HoldNReleasePanel.SetActive (true);
	}
	
	// Update is called once per frame
	void Update () {


		if (Input.touchCount > 0) {
			if (Input.GetTouch (0).phase == TouchPhase.Began || Input.GetTouch (0).phase == TouchPhase.Stationary ||Input.GetTouch (0).phase == TouchPhase.Moved) {
				HoldNReleasePanel.SetActive (false);
				StrSlider.SetActive (true);
				// Str eases toward MaxStr. Within 0.1 of it, GoingUp flips and Str restarts at
				// MinStr, so ActualStrength alternates between falling sweeps (MaxStr - Str) and
				// rising sweeps (Str).
				if (Mathf.Abs (TargetStr - Str) < 0.5f && Mathf.Abs (TargetStr - Str) < 0.1f && TargetStr == MaxStr) {
					GoingUp = !GoingUp;
					Str = MinStr;
				}
				// Each frame closes a fraction LerpT*deltaTime of the remaining gap, so the sweep
				// slows near its end.
				Str = Mathf.Lerp (Str, TargetStr, LerpT * Time.deltaTime);


				TouchPos = Input.GetTouch (0).position;



				if (GoingUp) {
					ActualStrength = MaxStr - Str;
				} else {
					ActualStrength = Str;
				}


				StrSlider.GetComponent<Slider> ().value = ActualStrength;
				// Assumes strength on a 0–100 scale, running from green at 0 to red at 100.
				Fill.GetComponent<Image> ().color = new Color (ActualStrength / 100, 1 - ActualStrength / 100, 0);

			}
			if (Input.GetTouch (0).phase == TouchPhase.Canceled || Input.GetTouch (0).phase == TouchPhase.Ended) {

				// Atan2(x, y) measures from the vertical axis, so 90 minus it is the angle from
				// horizontal. Example: a touch at (200, 100) gives 63.43, which becomes 26.57.
				float Degrees = Mathf.Atan2 (TouchPos.x, TouchPos.y) * Mathf.Rad2Deg;
				Degrees = 90 - Degrees;
				Player.GetComponent<PlayerController> ().Shoot (ActualStrength, Degrees);
                PlayerSprite.GetComponent<SpriteRenderer>().color = new Color(PlayerSprite.GetComponent<SpriteRenderer>().color.r, PlayerSprite.GetComponent<SpriteRenderer>().color.g, PlayerSprite.GetComponent<SpriteRenderer>().color.b, 1);
				Destroy (gameObject);
			}
		}
		float CannonAngle = Mathf.Atan2 (TouchPos.x, TouchPos.y) * Mathf.Rad2Deg;
		// For the same touch, |63.43 - 90| = 26.57, which lies inside the 20–70 clamp.
		CannonAngle = Mathf.Abs (CannonAngle - 90);
		if (CannonAngle < 20)CannonAngle = 20;
		if (CannonAngle > 70) CannonAngle = 70;

		// Before any touch is recorded, TouchPos is (0, 0) and the cannon rests at 25.
		if (TouchPos.x == 0 && TouchPos.y == 0) {
			CannonAngle = 25;
		}
		LookAtTar.transform.eulerAngles = new Vector3 (0, 0, CannonAngle - 40);
		// The target angle is offset by -40, so 26.57 rotates the cannon to about -13.4 degrees.
		CannonLooker.transform.rotation = Quaternion.Lerp (CannonLooker.transform.rotation, LookAtTar.transform.rotation, 2 * Time.deltaTime);
	}
}
