/*
 * Keeps a single audio object alive across scene loads; each copy starts playing in Awake.
 */
using UnityEngine;

public class DontDestoyOnLoad : MonoBehaviour {

    static DontDestoyOnLoad playerInstance;

    // Use this for initialization
    void Awake () {
        GetComponent<AudioSource>().Play();
        DontDestroyOnLoad(transform.gameObject);
        // The first copy becomes the static instance, and any later copy destroys itself.
        if (!playerInstance) playerInstance = this;
        else DestroyObject(gameObject);
	}
}
