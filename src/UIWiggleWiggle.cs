/*
 * Drifts a UI element near its start position, easing toward a random target within ±25 on x and
 * ±15 on y, and choosing another target once within 5.
 */
using UnityEngine;

public class UIWiggleWiggle : MonoBehaviour {
	Vector3 OriginalPos;

	public float LerpT = 1.2f;

	float XMax, YMax;

	Vector3 Target;

	// Use this for initialization
	void Start () {
		XMax = 25f;
		YMax =  15f;

		OriginalPos = transform.localPosition;
		SetNewTarget ();
	}

	void SetNewTarget(){
		Target = new Vector3 (OriginalPos.x + Random.Range (-XMax, XMax), OriginalPos.y + Random.Range (-YMax, YMax), OriginalPos.z);
	}
	
	// Update is called once per frame
	void Update () {
		// Lerp by LerpT × deltaTime closes a share of the gap each frame, about 2% at 60 fps, so
		// motion slows near the target.
		transform.localPosition = Vector3.Lerp (transform.localPosition, Target, LerpT * Time.deltaTime);
		if (Vector3.Distance (transform.localPosition, Target) < 5f) {
			SetNewTarget ();
		}
	}
}
