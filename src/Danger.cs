using UnityEngine;

/// <summary>
/// A danger on the track. The player running into one sets flagHit, so SwipeControlXY puts him
/// back in the lane he left; a box instead sets flagboxjump while he is inside its trigger, so a
/// swipe up jumps it.
/// </summary>
public class Danger : MonoBehaviour {
	public static bool flagHit = false;
	public static bool flagboxjump = false;
	// Set by SwipeControlXY.Jump.
	public static bool flagverh = false;
	public bool box = false;

	void OnTriggerEnter (Collider col) {
		if (col.gameObject.tag.Equals("Player")) {
			if (box) flagboxjump = true;
			else flagHit = true;
		}
	}

	void OnTriggerExit (Collider col) {
		if (box && col.gameObject.tag.Equals("Player")) {
			flagboxjump = false;
		}
	}
}
