/*
 * Same drift as UIWiggleWiggle at object scale: targets lie within ±0.1 on x and y and are
 * replaced once within 0.05.
 */
using UnityEngine;

public class WiggleWiggle : MonoBehaviour {
	Vector3 OriginalPos;

	public float LerpT = 1f;

	float XMax, YMax;

	Vector3 Target;

	// Use this for initialization
	void Start () {
		// Start sets LerpT to 1.2, replacing any value the field held before.
		LerpT = 1.2f;
		XMax = YMax = 0.1f;

		OriginalPos = transform.localPosition;
		SetNewTarget ();
	}

	void SetNewTarget(){
		Target = new Vector3 (OriginalPos.x + Random.Range (-XMax, XMax), OriginalPos.y + Random.Range (-YMax, YMax), OriginalPos.z);
	}
	
	// Update is called once per frame
	void Update () {
		transform.localPosition = Vector3.Lerp (transform.localPosition, Target, LerpT * Time.deltaTime);
		if (Vector3.Distance (transform.localPosition, Target) < 0.05f) {
			SetNewTarget ();
		}
	}
}
