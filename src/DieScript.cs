using UnityEngine;

/// <summary>
/// A die trigger that SwipePravo switches on at an exploding junction; SwipeControlXY reads
/// flagHit on headings 3 and 4.
/// </summary>
public class DieScript : MonoBehaviour {
	public static bool flagHit = false;

	void OnTriggerEnter (Collider col) {
		if (col.gameObject.tag.Equals("Player")) {
			flagHit = true;
		}
	}
}
