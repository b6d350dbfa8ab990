/*
 * Turns off vsync, targets 60 frames per second and keeps the screen awake. Every second of
 * elapsed time it writes the count of frames rendered in that second to a text label.
 */
using UnityEngine;
using UnityEngine.UI;

public class FPSCounter : MonoBehaviour {
    private int fpsCounter;
    private float Second;
	public Text TheFPSText;

	void Awake(){
		QualitySettings.vSyncCount = 0;
		Application.targetFrameRate = 60;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	// Use this for initialization
	void Start () {
        fpsCounter = 0;
        Second = 1;
	}
	
	// Update is called once per frame
	void Update () {
        fpsCounter += 1;
        Second -= Time.deltaTime;
        // After the count is shown, the timer and the counter restart.
        if (Second < 0)
        {
            Second = 1;
			TheFPSText.text = "FPS: " + fpsCounter;
            fpsCounter = 0;
        }
	}
}
