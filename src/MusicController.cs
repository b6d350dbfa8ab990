/*
 * Plays game sound effects chosen by an integer code, while the jetpack sound is only flagged and
 * then run by Update. Update starts it once, fades its volume after 4 seconds and stops it at 6
 * seconds.
 */
using UnityEngine;

public class MusicController : MonoBehaviour {


	public AudioSource SnowballHit;
	public AudioSource MoneyGet;
	public AudioSource CannonShot;
	public AudioSource JetPack;
	public AudioSource HitDown;
	public AudioSource Trampoline;
	public AudioSource HOHOHO;
	public AudioSource NukeSmall;
	private float JetPackTime;
	private float JetPackTimer;
	private bool JetPackShouldSound;

	private bool JPStartedPlaying;

	/// <summary>
	/// Codes 1 to 8 follow the order of the sound fields, and 4 only sets a flag; any other value
	/// plays nothing.
	/// </summary>
	public void PlaySound(int i){ 
		if (i==1) {
			SnowballHit.Play();
		}
		if (i==2) {
			MoneyGet.Play();
		}
		if (i==3) {
			CannonShot.Play();
		}
		if (i==4) {
			JetPackShouldSound = true;
		}
		if (i==5) {
			// A random pitch between 0.8 and 1 makes repeated ground hits sound different.
			HitDown.pitch = Random.Range(0.8f, 1f);
			HitDown.Play();
		}
		if (i==6) {
			Trampoline.Play();
		}
		if (i==7) {
			HOHOHO.Play();
		}
		if (i==8) {
			NukeSmall.Play();
		}

	}
	// Use this for initialization
	void Start () {
		JetPackShouldSound = false;
		JetPackTimer = 0;
		JPStartedPlaying = false;
		JetPackTime = 6;
		JetPack.volume = 0.2f;
	}
	
	// Update is called once per frame
	void Update () {
		if (JetPackShouldSound) {

			if (!JPStartedPlaying) {
				JetPack.Play ();
				JPStartedPlaying=true;
			}



			if (JetPackTimer < JetPackTime) {
				// Volume falls by 0.1 per second from 4 to 6 seconds, taking the 0.2 set in Start
				// down to about 0.
				if (JetPackTimer>4){
					JetPack.volume -= Time.deltaTime/10;
				}
				JetPackTimer += Time.deltaTime;
			} else {
				JetPack.Stop();
				JetPackShouldSound = false;
				JetPackTimer=0;
			}

		}
	}
}
