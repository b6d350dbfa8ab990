/*
 * Runs the player's flight. Shoot launches the player at a clamped angle, and LateUpdate then
 * applies YSpeed to the vertical position under gravity. XSpeed never moves the player and only
 * adds up into Distance, which MapObject and ScrollingBackgrounds read to scroll the world. Bombs,
 * the jetpack, the nuke, trampolines and ground bounces all change the two speeds. Start reads
 * upgrade levels from PlayerPrefs, where a missing key reads as 0. Ground contact damps the speeds
 * until the run stops, and Rotator's GameOver then blocks further boosts.
 */
using UnityEngine;
using System.Collections;

public class PlayerController : MonoBehaviour {

	/// <summary>
	/// Horizontal speed; it moves Distance and the scrolling objects, never this transform.
	/// </summary>
	public float XSpeed;
	public float YSpeed;
	public float Distance;
	/// <summary>
	/// Launch multiplier derived from GunLevel in Start.
	/// </summary>
	public float ShootStrength;
	public GameObject ShootParticles;
	/// <summary>
	/// Bombs left this run, reset from BombAmount in Start.
	/// </summary>
	public int ShootAmount = 3;
	public float MaxHeight;
	public float ShootDegree;
	public float GravityScale;
	/// <summary>
	/// Stays 0 until Shoot copies GravityScale in, so gravity is off before launch.
	/// </summary>
	private float GravityModifier;
	public GameObject PlayerSprite;
	public GameObject MainCamera;

	public GameObject DefaultUIPanel;
	public GameObject MoneyText;
	public GameObject ShellToShoot;
	public float BombStrength;
	public bool Crashed;
	/// <summary>
	/// JetPack upgrade level; 0 keeps the button hidden, and the level also scales the boost in
	/// LateUpdate.
	/// </summary>
	private int JetPack;
	public GameObject JetPackButton;
	public float JetPackActiveTime;
	public bool JetPackIsActive;
	public GameObject JetPackSprite;
	private int Nuke;
	public GameObject NukeButton;

	/// <summary>
	/// ExtraCoins value that multiplies every coin pickup.
	/// </summary>
	private int MoneyMultiplier;
	public int GatheredMoney;
	public GameObject SnowFX;
	public GameObject CandyFX;

	public GameObject TapSnowballPanel;

	/// <summary>
	/// Starts a 6 second boost, the same length as MusicController's jetpack sound. It then removes
	/// the button's EventTrigger and sets its alpha to 0.3, so the button works once.
	/// </summary>
	public void ActivateJetPack(){
		if (!PlayerSprite.GetComponent<Rotator>().GameOver) {
			Debug.Log("ACTIVATEDETED!");
			JetPackSprite.SetActive (true);
			GameObject.Find ("MusicController").GetComponent<MusicController> ().PlaySound (4);
			JetPackActiveTime = 6;
			JetPackIsActive = true;
			Destroy (JetPackButton.GetComponent<UnityEngine.EventSystems.EventTrigger> ());
			JetPackButton.GetComponent<UnityEngine.UI.Image> ().color = new Color (JetPackButton.GetComponent<UnityEngine.UI.Image> ().color.r, JetPackButton.GetComponent<UnityEngine.UI.Image> ().color.g, JetPackButton.GetComponent<UnityEngine.UI.Image> ().color.b, 0.3f);
		}
	}

	public void ActivateNuke(){
		if (!PlayerSprite.GetComponent<Rotator> ().GameOver) {
			Destroy (NukeButton.GetComponent<UnityEngine.EventSystems.EventTrigger> ());		
			NukeButton.GetComponent<UnityEngine.UI.Image> ().color = new Color (NukeButton.GetComponent<UnityEngine.UI.Image> ().color.r, NukeButton.GetComponent<UnityEngine.UI.Image> ().color.g, NukeButton.GetComponent<UnityEngine.UI.Image> ().color.b, 0.3f);
			// Example: Nuke level 2 gives 50, which adds about 38.5 to XSpeed and 62.5 to YSpeed.
			float NukeStrengh = 30+(Nuke*10);
			GameObject.Find ("MusicController").GetComponent<MusicController> ().PlaySound (8);
			// Turning the effect object off and on again restarts it.
			CandyFX.SetActive (false);
			CandyFX.SetActive (true);
			XSpeed += NukeStrengh/1.3f;
			// A falling player is flipped upward before the boost is added, so the nuke always
			// ends with upward speed.
			if (YSpeed < 0) {
				YSpeed = YSpeed*-1+NukeStrengh/0.8f;
			} else {
				YSpeed = YSpeed + NukeStrengh/0.8f;
			}
		}
	}

	/// <summary>
	/// After the delay, shows the tap hint only if no bomb has been used yet, which is when
	/// ShootAmount still equals the stored BombAmount.
	/// </summary>
	public System.Collections.IEnumerator telltotap(float delayTime) {
		yield return new WaitForSeconds(delayTime);
		Debug.Log ("SHOOTAMOUNT"+ShootAmount);
		Debug.Log ("PPBOMBAMOUNT"+PlayerPrefs.GetInt ("BombAmount"));
		if (ShootAmount == PlayerPrefs.GetInt ("BombAmount")) {
			TapSnowballPanel.SetActive (true);
		}
	}

	   
	// Use this for initialization
	void Start () {
		// Example: GunLevel 1 gives 28 and GunLevel 5 gives 40.
		ShootStrength = (25+(3*PlayerPrefs.GetInt ("GunLevel")));
		TapSnowballPanel.SetActive (false);
		MoneyMultiplier = PlayerPrefs.GetInt ("ExtraCoins");
		GatheredMoney = 0;
		JetPackIsActive = false;
		JetPack = PlayerPrefs.GetInt ("JetPack");
		Nuke = PlayerPrefs.GetInt ("Nuke"); 
		if (JetPack != 0) {
			JetPackButton.SetActive(true);
		}
		if (Nuke != 0) {
			NukeButton.SetActive(true);
		}
		BombStrength = PlayerPrefs.GetInt ("BombPower");
		// BombPower 1 gives 2, which a bomb adds to YSpeed, plus 2.6 to XSpeed.
		BombStrength = BombStrength*2;
		ShootAmount = PlayerPrefs.GetInt ("BombAmount");
		MainCamera.GetComponent<CameraUI> ().InitShells (ShootAmount);
	}

	/// <summary>
	/// Clamps Degrees to 20..70 and scales ShootStrength by Strength plus 30. Each speed starts at
	/// 10 plus its part of that value. Example: Strength 70, Degrees 45 and ShootStrength 28 give
	/// 28, so both speeds come to about 10 + 0.707 * 28 ≈ 29.8.
	/// </summary>
	public void Shoot(float Strength, float Degrees){
		StartCoroutine(telltotap(1));
		if (Degrees > 70) {
			Degrees = 70;
		}
		if (Degrees < 20) {
			Degrees = 20;
		}
		// Emits one burst of 50 particles instead of a continuous stream.
		ShootParticles.GetComponent<ParticleSystem>().loop = false;
		ShootParticles.GetComponent<ParticleSystem> ().Emit (50);
		PlayerSprite.GetComponent<Rotator> ().CanRotate = true;
		// Gravity starts acting only from this point.
		GravityModifier = GravityScale;
		YSpeed = 10+ Mathf.Sin(Degrees*Mathf.PI/180) * ((Strength+30) * ShootStrength)/100;
		XSpeed = 10+ Mathf.Cos(Degrees*Mathf.PI/180) * ((Strength+30) * ShootStrength)/100;
		GameObject.Find ("MusicController").GetComponent<MusicController> ().PlaySound (3);
	}

	/// <summary>
	/// Spends one bomb, which Space in LateUpdate also triggers. UpdateShells runs even with no
	/// bombs left, but the boost and the count going down happen only while ShootAmount is
	/// positive.
	/// </summary>
	public void BombShootUp() {
		if (!PlayerSprite.GetComponent<Rotator> ().GameOver) {
			Debug.Log ("SHOOTAMOUNT "+ShootAmount);
			TapSnowballPanel.SetActive (false);
			MainCamera.GetComponent<CameraUI> ().UpdateShells ();
			if (ShootAmount > 0) {
					GameObject.Find ("MusicController").GetComponent<MusicController> ().PlaySound (1);
					SnowFX.SetActive (false);
					SnowFX.SetActive (true);
					XSpeed += BombStrength * 1.3f;
					// Falling speed is reversed first. Example: YSpeed -8 with BombStrength 2
					// becomes 10.
					if (YSpeed < 0) {
						YSpeed = YSpeed * -1 + BombStrength;
					} else {
						YSpeed = YSpeed + BombStrength;
					}
					ShootAmount--;
			}

		}
	}

	/// <summary>
	/// For Type 1, spawns a copy of ShellToShoot as a child at local (-5, -5) and moves it
	/// diagonally until it is within 0.1 of the player. After a short wait it applies the same
	/// boost as BombShootUp, without sound or effects.
	/// </summary>
	private System.Collections.IEnumerator ShootAThing(int Type ,float LerpT, float DelayTime) {
		if (Type == 1) {
			GameObject SnowyPile = Instantiate (ShellToShoot, new Vector3(transform.position.x-150, transform.position.y-300, transform.position.z), Quaternion.identity);
			SnowyPile.transform.SetParent (transform);
			SnowyPile.transform.localPosition = new Vector3 (-5, -5, 0);
			Destroy (SnowyPile.GetComponent<WiggleWiggle> ());
			bool Reached = false;
			while (!Reached) {
				SnowyPile.transform.localPosition = new Vector3 (SnowyPile.transform.localPosition.x + LerpT* Time.deltaTime, SnowyPile.transform.localPosition.y+LerpT* Time.deltaTime, SnowyPile.transform.localPosition.z);
				if (Vector3.Distance (transform.position, SnowyPile.transform.position) < 0.1f) {
					Reached = true;
					Destroy (SnowyPile.gameObject);
				}
			}

		}
		yield return new WaitForSeconds (0.001f);
		if (Type == 1 && !PlayerSprite.GetComponent<Rotator> ().GameOver) {
			Debug.Log ("SHOOTAMOUNT "+ShootAmount);
			MainCamera.GetComponent<CameraUI> ().UpdateShells ();
			if (ShootAmount > 0) {
					XSpeed += BombStrength * 1.3f;
					if (YSpeed < 0) {
						YSpeed = YSpeed * -1 + BombStrength;
					} else {
						YSpeed = YSpeed + BombStrength;
					}
					ShootAmount--;
			}
		}
	}

	// Update is called once per frame
	void LateUpdate () {
		if (JetPackIsActive) {
			// Each second of jetpack adds 40 plus 4 per level to YSpeed and 7 per level to XSpeed;
			// at level 0 only the 40 of lift applies.
			YSpeed += 40*Time.deltaTime + JetPack*Time.deltaTime*4;
			XSpeed += JetPack*Time.deltaTime*7;
			JetPackActiveTime -=Time.deltaTime;
			if (JetPackActiveTime < 0) {
				JetPackIsActive = false;
				JetPackSprite.SetActive (false);
			}
		}

		if (Input.GetKeyDown (KeyCode.Space)) {
			BombShootUp();
		}
		// BGScroll receives the height from before this frame's vertical move.
		GetComponent<BGScroll> ().TotalHeight = transform.position.y;
		Distance += XSpeed * Time.deltaTime;
		transform.position = new Vector3 (transform.position.x, transform.position.y + YSpeed * Time.deltaTime, transform.position.z);
		// Gravity is added after the move, so it first takes effect next frame.
		YSpeed += GravityModifier * Time.deltaTime;
		if (transform.position.y > MaxHeight) {
			MaxHeight = transform.position.y;
		}
		if (Input.GetKeyDown (KeyCode.R)) {
			Restart ();
		}
	}

	public void Restart() {
		UnityEngine.SceneManagement.SceneManager.LoadScene (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().buildIndex);
	}

	void OnTriggerEnter2D (Collider2D otherThing) {
		// A trampoline balloon adds 5 to XSpeed and sends the player upward with the fall speed
		// plus 25.
		if (otherThing.tag == "TrampolineBaloon") {
			GameObject.Find ("MusicController").GetComponent<MusicController> ().PlaySound (6);
			XSpeed += 5;
			if (YSpeed < 0) {
				YSpeed = YSpeed*-1+25;
			} else {
				YSpeed = YSpeed + 25;
			}
		}

		if (otherThing.tag == "Ground") {
			GameObject.Find ("MusicController").GetComponent<MusicController> ().PlaySound (5);
			// Each bounce reverses YSpeed and keeps 70% of both speeds, or 60% after Crash.
			// Example: YSpeed -20 and XSpeed 30 become 14 and 21.
			if (!Crashed) {
				YSpeed = YSpeed * -0.7f;
				XSpeed = XSpeed * 0.7f;
			} else {
				YSpeed = YSpeed * -0.6f;
				XSpeed = XSpeed * 0.6f;
			}
			// When either speed falls under 1 after a bounce, both are halved again so the motion
			// dies out.
			if (YSpeed < 1 || XSpeed < 1) {
				YSpeed /= 2;
				XSpeed /= 2;
			}

		}

		if (otherThing.tag == "MoneySmall") {
			GameObject.Find ("MusicController").GetComponent<MusicController> ().PlaySound (2);
			Destroy (otherThing.gameObject);
			// Shows the amount as a floating copy of MoneyText under the default UI panel.
			var MyMoney = Instantiate (MoneyText, DefaultUIPanel.transform);
			// Coins are worth 10, 25 or 100 times ExtraCoins; with ExtraCoins 2, a small coin
			// gives 20.
			int c = 10*MoneyMultiplier;
			MyMoney.GetComponent<UnityEngine.UI.Text> ().text = "" + c + " !";
			GatheredMoney += c;
		}
		if (otherThing.tag == "MoneyMedium") {
			GameObject.Find ("MusicController").GetComponent<MusicController> ().PlaySound (2);
			Destroy (otherThing.gameObject);
			var MyMoney = Instantiate (MoneyText, DefaultUIPanel.transform);
			int c = 25*MoneyMultiplier;
			MyMoney.GetComponent<UnityEngine.UI.Text> ().text = "" + c + " !";
			GatheredMoney += c;
		}
		if (otherThing.tag == "MoneyLarge") {
			GameObject.Find ("MusicController").GetComponent<MusicController> ().PlaySound (2);
			Destroy (otherThing.gameObject);
			var MyMoney = Instantiate (MoneyText, DefaultUIPanel.transform);
			int c = 100*MoneyMultiplier;
			MyMoney.GetComponent<UnityEngine.UI.Text> ().text = "" + c + " !";
			GatheredMoney += c;
		}
		if (otherThing.tag == "ExtraAmmo") {
			GameObject.Find ("MusicController").GetComponent<MusicController> ().PlaySound (2);
			int MaxBombAmount = PlayerPrefs.GetInt ("BombAmount");
			var MyMoney = Instantiate (MoneyText, DefaultUIPanel.transform);
			MyMoney.GetComponent<UnityEngine.UI.Text> ().text = "Extra ball !";
			MyMoney.GetComponent<UnityEngine.UI.Text> ().color = new Color (1, 1, 0, 1);
			// Ammo is capped at the stored BombAmount; at the cap, the pickup still shows its text
			// and is destroyed.
			if (ShootAmount < MaxBombAmount) {
				ShootAmount += 1;
				MainCamera.GetComponent<CameraUI> ().UpdateShells (ShootAmount);
			}
			Destroy (otherThing.gameObject);
		}
	}

	/// <summary>
	/// Stops rotation and makes later ground bounces keep only 60% of speed.
	/// </summary>
	private void Crash(){
		PlayerSprite.GetComponent<Rotator> ().CanRotate = false;
		Crashed = true;
	}

	/// <summary>
	/// Runs every physics step while overlapping, so a trampoline keeps boosting the player until
	/// its collider is removed below.
	/// </summary>
	void OnTriggerStay2D (Collider2D otherThing) {
		if (otherThing.tag == "TrampolineBaloon") {
			GameObject.Find ("MusicController").GetComponent<MusicController> ().PlaySound (6);
			XSpeed += 5;
			if (YSpeed < 0) {
				YSpeed = YSpeed*-1+25;
			} else {
				YSpeed = YSpeed + 25;
			}

		}
		if (otherThing.tag == "Ground") {

			// While grounded with YSpeed under 1, each step divides YSpeed by 1.2, halves XSpeed
			// and clears Rotator's tilt values.
			if (YSpeed < 1) {
				YSpeed = YSpeed / 1.2f;
				XSpeed = XSpeed / 2;
				PlayerSprite.GetComponent<Rotator>().DefaultRotator = 0;
				PlayerSprite.GetComponent<Rotator>().ExtraRotate = 0;
			}

			// Below 0.3 horizontal speed the run ends: speeds and gravity go to zero, the body
			// turns kinematic, and Rotator's GameOver starts its end sequence.
			if (XSpeed < 0.3f) {
				XSpeed = 0;
				gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
				PlayerSprite.GetComponent<Rotator> ().CanRotate = false;
				YSpeed = 0;
				PlayerSprite.GetComponent<Rotator>().DefaultRotator = 0;
				PlayerSprite.GetComponent<Rotator>().ExtraRotate = 0;
				GravityModifier = 0;
				PlayerSprite.GetComponent<Rotator>().GameOver = true;
			}
		} else {
			// Removing the BoxCollider2D of any non-ground object stops further trigger events
			// from it.
			Destroy (otherThing.GetComponent<BoxCollider2D>());
		}
	}
}
