/*
 * Scrolls a background tile left at the player's horizontal speed. Once it passes x = -10 it
 * spawns one successor 80 units to its right, and past x = -55 it destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class BG_SelfReplicator : MonoBehaviour {

	public GameObject Target;
	public GameObject BG_Bottom;
	public float Length = 20f;
	public bool SUMMONED;

    // Use this for initialization
    void Start()
    {
		Length = transform.localScale.x/8;
        Target = GameObject.Find("Player");
		SUMMONED = false;
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = new Vector3(transform.position.x - Target.GetComponent<PlayerController>().XSpeed * Time.deltaTime, transform.position.y, transform.position.z);
        // SUMMONED limits each tile to one successor, even though the position test stays true on
        // later frames.
        if (transform.position.x < -10 && !SUMMONED) {
			GameObject NextTile = Instantiate(BG_Bottom,new Vector3(80+transform.position.x,transform.position.y,transform.position.z),Quaternion.identity);
			NextTile.name = "Background";
			SUMMONED = true;
		}
		if (transform.position.x < -55) {
			Destroy(gameObject);
		}

    }
}
