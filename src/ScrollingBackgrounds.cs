/*
 * Leapfrogs two background pieces as the player's Distance grows: every 20 units, one piece jumps
 * 40 ahead, with WhichOne choosing which. Moving back reverses the last jump.
 */
using UnityEngine;

public class ScrollingBackgrounds : MonoBehaviour {


	public GameObject Target;
	public Transform BG1;
	public Transform BG2;
	public float PlayerDistance;
	public float Length = 20.0f;
	public bool WhichOne = true;

	void Update () {

		PlayerDistance = Target.GetComponent<PlayerController> ().Distance;

		// Example: at Distance 21 with Length 20, BG1 moves +40 and Length becomes 40; a Distance
		// below 20 would undo the move.
		if (Length < PlayerDistance) {
			if (WhichOne) {
				BG1.localPosition = new Vector3 (BG1.localPosition.x+40, BG1.localPosition.y, BG1.localPosition.z);
			} else {
				BG2.localPosition = new Vector3 (BG2.localPosition.x+40, BG2.localPosition.y, BG2.localPosition.z);
			}
			Length+=20;
			WhichOne = !WhichOne;
	}
		if (Length > PlayerDistance+20)
		{
			if (WhichOne) {
				BG2.localPosition = new Vector3 (BG2.localPosition.x-40, BG2.localPosition.y, BG2.localPosition.z);
			} else {
				BG1.localPosition = new Vector3 (BG1.localPosition.x-40, BG1.localPosition.y, BG1.localPosition.z);
			}
			Length -=20;
			WhichOne = !WhichOne;
		}
}
}
