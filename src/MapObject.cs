/*
 * Moves a scenery object left each frame at the player's XSpeed scaled by ExtraSpeed, so the world
 * scrolls past the player.
 */
using UnityEngine;

public class MapObject : MonoBehaviour {
	private float Speed;
	private GameObject Player;
	private PlayerController PlayersCont;
	public float ExtraSpeed = 1.0f;

	// Use this for initialization
	void Start () {
		Player = GameObject.Find ("Player");
		PlayersCont = Player.GetComponent<PlayerController> ();
	}
	
	// Update is called once per frame
	void LateUpdate () {
		Speed = PlayersCont.XSpeed;
		transform.position = new Vector3 (transform.position.x - ExtraSpeed * Speed * Time.deltaTime, transform.position.y, transform.position.z);
		// Objects past x -25 or below y -0.65 are destroyed.
		if (transform.position.x < -25.0f || transform.position.y < -0.65f) {
			Destroy(gameObject);
		}

	}
}
