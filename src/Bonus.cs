using UnityEngine;

/// <summary>
/// The star pickup: the player takes it on entering it, and WinScript turns the count into stars.
/// </summary>
public class Bonus : MonoBehaviour {
	public static int starscount = 0;

	void OnTriggerEnter (Collider col) {
		if (col.gameObject.tag.Equals("Player")) {
			starscount++;
			gameObject.SetActive(false);
		}
	}
}
