using UnityEngine;

public class TurnSector : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerStay(Collider col) {
		if (col.gameObject.tag.Equals("Dangerous")) {
			// Destroys only the collider, then hides the object, so dangers overlapping a turn
			// area never reach the hero.
			Destroy(col);
			col.gameObject.SetActive(false);
			Debug.Log("asd");
		}
	}
	void OnTriggerEnter(Collider col) {
		if (col.gameObject.tag.Equals("Dangerous")) {
			Destroy(col);
			col.gameObject.SetActive(false);
			Debug.Log("asd");
		}
	}
}
