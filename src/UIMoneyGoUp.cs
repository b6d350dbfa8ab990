/*
 * Floats a UI text upward at 55 units per second after a one-time random sideways shift of up to
 * 35, fading it as it goes.
 */
using UnityEngine;

public class UIMoneyGoUp : MonoBehaviour {
	public float GoUpSpeed;

	public float XOffSet;

	// Use this for initialization
	void Start () {
		XOffSet = Random.Range (-35f, 35f);

		GoUpSpeed = 55;
		transform.localPosition = new Vector3 (transform.localPosition.x+XOffSet, transform.localPosition.y, transform.localPosition.z);
	}
	
	// Update is called once per frame
	void Update () {
		transform.localPosition = new Vector3 (transform.localPosition.x, transform.localPosition.y + GoUpSpeed*Time.deltaTime, transform.localPosition.z);
	
		// Only alpha changes, dropping 0.4 per second, so a text starting at alpha 1 is clear
		// after 2.5 seconds.
		GetComponent<UnityEngine.UI.Text> ().color = new Color (GetComponent<UnityEngine.UI.Text> ().color.r, GetComponent<UnityEngine.UI.Text> ().color.g, GetComponent<UnityEngine.UI.Text> ().color.b, GetComponent<UnityEngine.UI.Text> ().color.a - 0.4f * Time.deltaTime);

	}
}
