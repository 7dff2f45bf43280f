/*
 * When the player enters this trigger, rates Bonus.starscount (under 10 → 0, 10–14 → 1, 15–19 → 2,
 * 20+ → 3) and reports completion to the UI taken from Generator.
 */
using UnityEngine;

public class WinScript : MonoBehaviour {
	public UIGame ui;
	public int stars = 0;
	public GameObject Finish; 
	public float z = 594;

	void  OnTriggerEnter  ( Collider   col  ){
		if  (col.gameObject.tag.Equals("Player")) {
			if (Bonus.starscount < 10) stars = 0;
			if (Bonus.starscount > 9) stars = 1;
			if (Bonus.starscount > 14) stars = 2;
			if (Bonus.starscount > 19) stars = 3;
			ui.Complete(true,stars);
		}
	}
	// Use this for initialization
	void Start () {
		ui = Generator.ui;
	}

	// Update is called once per frame
	void Update () {
	
	}
}
