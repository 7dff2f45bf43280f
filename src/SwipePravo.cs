/*
 * Turn trigger for the runner. On entry it records its position as SwipeControlXY's turn point and
 * lets a swipe turn. With a 50% chance (Random.Range(1,3) yields 1 or 2), it also fires the
 * explosion objects for the current heading. While the player is inside, a started rotation blocks
 * further turns. On exit it clears the turn flags and snaps yaw to 90·(per-1).
 */
using UnityEngine;

public class SwipePravo : MonoBehaviour {
	private GameObject player;
	public GameObject[] exp;
	public GameObject[] doorL;
	public GameObject[] doorR;
	public GameObject[] fire;
	public GameObject[] dietrig;
	private int rndexp;

	
	public static bool flagExplosion=false;
	// Use this for initialization
	void Start () {
		player=Generator.player;
	}
	// Update is called once per frame
	void Update () {
	}
		
	void  OnTriggerEnter ( Collider   col  ){
		if  (col.gameObject.tag.Equals("Player")) {
			SwipeControlXY.TurnPosX = transform.position.x;
			SwipeControlXY.TurnPosZ = transform.position.z;
			if (!Generator.flagFinish) {
				int rnd=Random.Range(1,3);
				if (rnd==1) {
				// Arrays are indexed by per-1, so each needs four entries, one per heading.
				doorR[SwipeControlXY.per-1].AddComponent<Rigidbody>();
				doorL[SwipeControlXY.per - 1].AddComponent<Rigidbody>();
				exp[SwipeControlXY.per-1].SetActive(true);
				fire[SwipeControlXY.per - 1].SetActive(true);
				dietrig[SwipeControlXY.per - 1].SetActive(true);
				flagExplosion = true;
				}
			}
			SwipeControlXY.flagSwipePravo = true;
			SwipeControlXY.flagSwipeLevo = true;
		rndexp = Random.Range(0, 3);
	}
	}
	void OnTriggerExit(Collider col) {
		if  (col.gameObject.tag.Equals("Player")) {

			SwipeControlXY.flagSwipePravo = false;
			SwipeControlXY.flagSwipeLevo = false;
			SwipeControlXY.flagTurnControlR = false;
			SwipeControlXY.flagTurnControlL = false;
			switch (SwipeControlXY.per) {
			case 1: player.transform.rotation = Quaternion.Euler(0, 0, 0);
				break;
			case 2: player.transform.rotation = Quaternion.Euler(0, 90, 0);
				break;
			case 3: player.transform.rotation = Quaternion.Euler(0, 180, 0);
				break;
			case 4: player.transform.rotation = Quaternion.Euler(0, 270, 0);
				break;
			}
		}
	}
	void  OnTriggerStay ( Collider   col  ){
		if  (col.gameObject.tag.Equals("Player")) {
			if (SwipeControlXY.flagTurnControlR) {
				SwipeControlXY.flagSwipePravo = false;
				SwipeControlXY.flagSwipeLevo = false;
			}
			if (SwipeControlXY.flagTurnControlL) {
				SwipeControlXY.flagSwipePravo = false;
				SwipeControlXY.flagSwipeLevo = false;
			}
		}
	}
}
