/*
 * Tints the main camera's background by height. Each late update it divides TotalHeight, which
 * this class never sets, by HeightThreshhold and subtracts 0.3 to get a band value. It then picks
 * a colour per band, darkening from pale yellow and ending at fully transparent black at 3 or
 * above. The camera is looked up by name once, in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class BGScroll : MonoBehaviour {

	private GameObject MainCamera;

	public float HeightColor;
	public float HeightThreshhold;
	public float TotalHeight;

	private float r, g,b,a;

    // Use this for initialization
    void Start()
    {
		// Replaces any Inspector value, so the bands always scale against 420.
		HeightThreshhold = 420;
        MainCamera = GameObject.Find("Main Camera");
    }

    // Update is called once per frame
    void LateUpdate()
    {

			// Example: TotalHeight 630 gives 630/420 - 0.3 = 1.2, which falls in the 1–2 band and
			// yields r = 0.859 - 0.2/4 = 0.809.
			HeightColor = TotalHeight / (HeightThreshhold)-0.3f;

			if (HeightColor < 0) {
				r = 0.984f;
				g = 0.905f;
				b = 0.537f;
				a = 1;
			} else if (HeightColor >= 0 && HeightColor < 1f) {
			
				r = 0.984f - HeightColor / 8;
				g = 0.905f - HeightColor / 4;
				b = 0.537f;
				a = 1;

			} else if (HeightColor >= 1 && HeightColor < 2) {
				r = 0.859f - (HeightColor - 1)/ 4;
				g = 0.655f - (HeightColor - 1) / 10;
				b = 0.537f - (HeightColor - 1) / 20;
				a = 1;

			} else if (HeightColor >= 2 && HeightColor < 3) {
				r = 0.6f - (HeightColor - 2)/ 10 - (HeightColor - 2)/2;
				g = 0.5f - (HeightColor - 2) / 2;
				b = 0.5f - (HeightColor - 2) / 2;
				a = 1;
			}
		else {
				r = 0;
				g = 0;
				b = 0;
				a = 0;
			}

			MainCamera.GetComponent<Camera>().backgroundColor = new Color(r, g, b, a);
        

    }
}
