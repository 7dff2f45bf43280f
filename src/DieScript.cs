using UnityEngine;

/// <summary>
/// A die trigger that SwipePravo switches on at an exploding junction; SwipeControlXY reads
/// flagasd on headings 3 and 4.
/// </summary>
public class DieScript : MonoBehaviour {
	public static bool flagasd = false;

	void OnTriggerEnter (Collider col) {
		if (col.gameObject.tag.Equals("Player")) {
			flagasd = true;
		}
	}
}
