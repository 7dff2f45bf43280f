/*
 * Lays out a level as a chain of bar pieces, one per Gener call, following the heading in
 * SwipeControlXY.per (1 = +Z, 2 = +X, 3 = -Z, 4 = -X). Start seeds the cursor (barposX/Y/Z) from
 * StartBar and calls Gener 14 times. Later calls come through StartGener whenever flagGener is
 * set. Before the finish, each call advances the cursor, places a piece with a trigger under it,
 * and may add enemies, a star and a TurnBar junction. It also bumps the static BarControl. Once
 * BarControl reaches the level's piece count, Gener places Finish and sets StopGener, and from
 * then on Update keeps flagGener false.
 */
using UnityEngine.UI;
using UnityEngine;

public class Generator : MonoBehaviour {

	public GameObject ThisTrigger;
	public GameObject StartBar;
	public GameObject TurnBar;
	/// <summary>
	/// Piece prefabs chosen at random. Index 7 gets its own offsets and extra advance, and indices
	/// 6 and 7 are rerolled on the X headings.
	/// </summary>
	public GameObject[] bars;
	/// <summary>
	/// Enemy prefabs chosen at random. Each spawns with its prefab rotation times a Z roll that
	/// depends on the heading.
	/// </summary>
	public GameObject[] Dangerous;
	public GameObject Finish;
	public Slider slider;
	private float TurnPossX, TurnPossZ;

	public bool Turns = true;
	public bool SpawnEnemy = true;
	public int BarCount = 5;
	public int BarCountInLevel;
	public float barposX = 0.0f;
	public float barposY = 0.0f;
	/// <summary>
	/// With barposX and barposY this is the cursor where the next piece goes. Start overwrites all
	/// three from StartBar.
	/// </summary>
	private float barposZ = -10f;
	public float barlength = 0.1f;

	private Vector3 coord = new Vector3 (0f, 0f, 0f);
	private Vector3 randcoord = new Vector3 (0f, 0f, 0f);
	private Vector3 barpos = new Vector3 (0f, 0f, 0f);
	private Vector3 triggerpos = new Vector3 (0f, 0f, 0f);
	private Vector3 finishcoord = new Vector3 (0f, 0f, 0f);
	private Vector3 dangerpos = new Vector3(0f, 0f, 0f);
	private Vector3 starcoord = new Vector3 (0f, 0f, 0f);

	private Quaternion randroot = new Quaternion (0f, 0f, 0f, 0f);
	private Quaternion barroot = new Quaternion (0f, 0f, 0f, 0f);
	private Quaternion finishroot = new Quaternion (0f, 0f, 0f, 0f);
	private Quaternion starroot = new Quaternion (0f, 0f, 0f, 0f);
	private Quaternion barTurnroot = new Quaternion (0f, 0f, 0f, 0f);
	private Quaternion dangerroot = new Quaternion (0f, 0f, 0f, 0f);

	private int randomBar = 0;
	private int turnbarroot = 0;
	private float barturn = 0f;
	private int doroga = 0;
	private float roadOffset = 0f;
	private int randomDangerous = 0;
	private int per = 1;
	/// <summary>
	/// Enemies spawned per piece, recomputed from the level in every Gener pass.
	/// </summary>
	public int EnemyConst = 1;

	public static GameObject player;
	public static UIGame ui;
	public static GameObject enemy;

	public bool BonusGener = false;
	public GameObject star;

	public float LevelLength = 551f;

	public float wayLeft;
	public float wayCenter;
	public float wayRight;

	public bool flagGener = false;
	private bool flagAfterZ = true;
	private bool flagasd2 = true;
	private bool flagasd3 = true;
	/// <summary>
	/// Set only when Finish is placed, and only ever set to true in this class.
	/// </summary>
	private bool StopGener = false;
	private bool flagTrigger = false;
	private bool flagBarTurn = false;
	private bool enemyrun = false;

	private float dangerZ = 0f;

	public static int way = 0;
	/// <summary>
	/// Pieces placed in this run, shared statically. It is reset in Start and drives both the
	/// slider and the finish test in Gener.
	/// </summary>
	public static int BarControl = 0;

	public static bool flagExp = false;
	public static bool flagFinish = false;

	private int dangerAhead = 0;
	private bool flagAfterX = false;
	private bool flag4 = false;
	private bool flag3 = false;
	private bool flagdoorsector = false;
	private float kostz = 0f;
	private float dangerway = 0f;

	void Start () {

		// The statics are reset before the Gener calls below, because Gener's first-call branch
		// and finish test read BarControl.
		flagFinish = false;
		per = 1;
		flagAfterZ = true;
		barposX = StartBar.transform.position.x;
		barposY = StartBar.transform.position.y;
		barposZ = StartBar.transform.position.z;
		// Only StartBar is lowered by 0.01, after its position was read, so pieces laid at the
		// cursor's Y sit 0.01 above it.
		StartBar.transform.position = new Vector3 (StartBar.transform.position.x, StartBar.transform.position.y - 0.01f, StartBar.transform.position.z);
		triggerpos = new Vector3 (barposX, barposY, barposZ);
		way = 0;
		BarControl = 0;

		// The slider's maximum is the level's piece count (BarCountInLevel), which Update fills
		// with BarControl.
		slider.maxValue = MApplication.CurrentLevel * 2 + 22 ;


		// Runs Gener 14 times, for i from 1 to 14.
		for (var i = 1; i < 15; ++i)
		{
			Gener ();
		}
	}

	private void Update() {
		slider.value = BarControl;
		if (StopGener) {
			flagGener = false;
		}
	}

	public void Gener() {

		// The body runs once with step equal to 1, so the step == 1 tests below always pass. A
		// break leaves this pass early.
		for (var step = 1; step < 2; ++step) {
			// Example: level 3 gives 3 * 2 + 22 = 28 pieces before the finish.
			BarCountInLevel = MApplication.CurrentLevel * 2 + 22;
			barlength = 9.9f;
			// On the first piece of a run, SwipeControlXY's turn and way positions are zeroed, so
			// the headings below snap to the origin.
			if (BarControl == 0) {
				SwipeControlXY.TurnPosZ = 0f;
				SwipeControlXY.WayPosX = 0f;
				SwipeControlXY.WayPosZ = 0f;
				SwipeControlXY.TurnPosX = 0f;
			}
		
			
			// With barlength 9.9, Finish is offset from the cursor by +9.9 Z, +18.8 X, -27.7 Z or
			// -18.8 X for headings 1 to 4. The break skips the trigger, enemies and stars, but the
			// TurnBar block still runs.
			if (BarControl >= BarCountInLevel) {
				flagFinish = true;
				// The TurnBar block after the loop reads bars[randomBar], so it is pinned to a
				// valid index here.
				randomBar = 1;
				if (SwipeControlXY.per == 1){
					barposZ += barlength;
				}
				if (SwipeControlXY.per == 2){
					barposX += barlength * 2 - 1;
				}
				if (SwipeControlXY.per == 3){
					barposZ -= barlength * 3 - 2;
				}
				if (SwipeControlXY.per == 4){
					barposX -= barlength * 2 - 1;
				}
				
				finishcoord = new Vector3 (barposX, barposY, barposZ);
				finishroot = Quaternion.Euler (0f, 180f, 0f);
				Instantiate (Finish, finishcoord, finishroot);
				Debug.Log ("FINISH");
				StopGener = true;
				break;
			}
			// Unity's integer Random.Range excludes its maximum, so any index of bars can come up.
			randomBar = Random.Range (0, bars.Length);
			switch (SwipeControlXY.per) {
				
			// On +Z, X snaps to SwipeControlXY.TurnPosX so the piece lines up with the turn
			// column.
			case 1:
				barposZ += barlength;
				barposX = SwipeControlXY.TurnPosX;
				flag4 = true;
				barroot = new Quaternion(0f, 90f, 0f, 0f);
				flagAfterZ = true;
				barpos = new Vector3 (barposX, barposY, barposZ);
				// flagAfterX is set on the X headings, so the first +Z piece after them is pushed
				// 2 units further along Z.
				if (flagAfterX) {
					barpos.z += 2f;
					flagAfterX = false;
					flag4 = true;
				}
				GameObject.Instantiate (bars [randomBar], barpos, barroot);
				kostz = barposZ;
				BarControl ++;
				break;

			// On +X, Z snaps to SwipeControlXY.TurnPosZ. Rolls of 7 or 6 are redrawn from the
			// first bars.Length - 2 prefabs.
			case 2:
				flagAfterX = true;
				barposZ = SwipeControlXY.TurnPosZ;
				barposX += barlength;
				if (((randomBar == 7) && (step == 1))) {
					randomBar = Random.Range (0, bars.Length - 2);
				}
				if (randomBar == 6){
					randomBar = Random.Range (0, bars.Length - 2);
				}
				if (randomBar == 7) {
					barroot = new Quaternion(0, 0, 0, 0);
				}
				if (randomBar != 7 && randomBar != 6) {
					barroot = Quaternion.Euler (0f, 90f, 0f);
				}
				// flagAfterZ is set by headings 1 and 3, so the first +X piece after a Z leg starts
				// 5 units past TurnPosX, not the running X.
				if (flagAfterZ) {
					barposX = SwipeControlXY.TurnPosX + 5f;
					flagAfterZ = false;
				}
				barpos = new Vector3 (barposX, barposY, barposZ);

				// Index 7 is shifted 0.7 along X, and the cursor then moves a second barlength.
				if (randomBar == 7) {
					Vector3 barpos0 = new Vector3 (barposX + 0.7f, barposY, barposZ);
					GameObject.Instantiate (bars [7], barpos0, barroot);
				} else {
					GameObject.Instantiate (bars [randomBar], barpos, barroot);
				}
				BarControl ++;
				if (randomBar == 7) {
					barposX += barlength;
				}
				break;

			// On -Z, X snaps to TurnPosX. Pieces sit 2 units past the cursor along -Z, or 3 for
			// index 7, which also moves the cursor a second barlength.
			case 3:
			
				barposX = SwipeControlXY.TurnPosX;
				barposZ -= barlength;
				flag4 = true;
				if (randomBar == 7) {
					barroot = new Quaternion(0, 0, 0, 0);
					barpos = new Vector3 (barposX, barposY, barposZ);
					barpos.z -= 3f;
					GameObject.Instantiate (bars[7], barpos, barroot);

				} else{
					barroot = new Quaternion(0, 0, 0, 0);
					flagAfterZ = true;
					barpos = new Vector3 (barposX, barposY, barposZ);
					barpos.z -= 2f;
					GameObject.Instantiate (bars[randomBar], barpos, barroot);
				}
				BarControl ++;
				if (randomBar == 7) {
					barposZ -= barlength;
				}
				break;

			// -X mirrors +X, with the rotation turned to -90 degrees.
			case 4:
				barposZ = SwipeControlXY.TurnPosZ;
				barposX -= barlength;
				flagAfterX = true;
				if (((randomBar == 7) && (step == 1))) {
					randomBar = Random.Range (0, bars.Length - 2);
				}
				if (randomBar == 6){
					randomBar = Random.Range (0, bars.Length - 2);
				}
				if (randomBar == 7) {
					barroot = new Quaternion(0, 0, 0, 0);
				}
				if (randomBar != 7 && randomBar != 6) {
					barroot = Quaternion.Euler (0f, -90f, 0f);
				}

				barpos = new Vector3 (barposX, barposY, barposZ);

				if (randomBar == 7) {
					Vector3 barpos0 = new Vector3 (barposX - 1f, barposY, barposZ);
					GameObject.Instantiate (bars [7], barpos0, barroot);
				} else {
					// flag4 is set by headings 1 and 3, so the first ordinary piece after a Z leg
					// is pulled 1.8 back along X and lowered by 0.001.
					if (flag4) {
						barpos.x -= 1.8f;
						barpos.y -= 0.001f;
						flag4 = false;
					}
					GameObject.Instantiate (bars [randomBar], barpos, barroot);
				}
				BarControl ++;
				if (randomBar == 7) {
					barposX -= barlength;
				}
				break;
			}
			if (step == 1) {
				if (!(flagFinish)) {
					// The trigger copies the piece's position and rotation, 3 units lower.
					triggerpos = barpos;
					triggerpos.y -= 3f;
					Debug.Log ("trigger: " + barpos);
					GameObject.Instantiate (ThisTrigger, triggerpos, barroot);
				}
			}

			doroga = Random.Range (1, 4);
			switch (doroga) {
			
			case 1:
				roadOffset = -7f;
				break;

			case 2:
				roadOffset = 0f;
				break;

			case 3:
				roadOffset = 7f;
				break;
			}

			// Levels 1 to 4 give one enemy, 5 to 8 give two, and 9 and 10 give three. Any other
			// level keeps the previous value, which starts at 1.
			if (MApplication.CurrentLevel <= 2) {
			
				EnemyConst = 1;
			}
			if (MApplication.CurrentLevel > 2 && MApplication.CurrentLevel <= 4) {
				
				EnemyConst = 1;
			}
			if (MApplication.CurrentLevel > 4 && MApplication.CurrentLevel <= 6) {
				
				EnemyConst = 2;
			}
			if (MApplication.CurrentLevel > 6 && MApplication.CurrentLevel <= 8) {
				
				EnemyConst = 2;
			}
			if (MApplication.CurrentLevel == 9) {
				
				EnemyConst = 3;
			}
			if (MApplication.CurrentLevel == 10) {
				
				EnemyConst = 3;
			}
			
			if (
				(step != 3)

				&& (SpawnEnemy)
			) {

				// This checks the index left from the previous pass (0 at first). The break ends
				// the pass, so no stars are placed.
				if (Dangerous[randomDangerous] == null) {
					Debug.LogError("Error: Enemy " + randomDangerous + " is missing.");
					break;
				}
				// Runs EnemyConst times, with a fresh prefab and fresh offsets each time.
				for (int i = 1; i < 1 + EnemyConst; i++) {

					
					randomDangerous = Random.Range (0, Dangerous.Length);
			
					int doorsector = Random.Range (1, 4);
					int ran = Random.Range (1, 4);
					// dangerAhead becomes 7, 14 or 21 and is used only on heading 1.
					switch (ran) {

					case 1:
						dangerAhead = 7;
						break;
					case 2:
						dangerAhead = 14;
						break;
					case 3:
						dangerAhead = 21;
						break;
					}
					// bar3 is 0 or 1, while bar3m and bar3r are -2 or -1, since the maximum is
					// excluded.
					int bar3 = Random.Range (0, 2);
					int bar3m = Random.Range (-2, 0);
					int bar3r = Random.Range (-2, 0);
					switch (SwipeControlXY.per) {
			
					case 1:
						switch (Random.Range (1, 4)) {

						case 1:
							dangerway = 2f;
							break;
						case 2:
							dangerway = 0f;
							break;
						case 3:
							dangerway = -2f;
							break;
						}
						// Example: with the cursor at (0, 0, 30), dangerway -2 and dangerAhead 14,
						// the enemy lands at (-2, 0.5, 44).
						dangerpos = new Vector3 (barposX + dangerway, barposY, barposZ + dangerAhead);
						dangerZ = barposZ + dangerAhead;
						dangerroot = Dangerous [randomDangerous].transform.rotation * Quaternion.Euler (0f, 0f, 0);
						dangerpos.y += 0.5f;
						GameObject.Instantiate (Dangerous [randomDangerous], dangerpos, dangerroot);

						break;
					case 2:

						switch (Random.Range (1, 4)) {

						case 1:
							dangerway = 0.5f;
							break;
						case 2:
							dangerway = 0f;
							break;
						case 3:
							dangerway = -0.5f;
							break;
						}
						// On +X the enemy sits 0 or 1 along X from the cursor, within 0.5 to
						// either side on Z.
						dangerpos = new Vector3 (barposX + bar3, barposY, barposZ + dangerway);
						dangerroot = Dangerous [randomDangerous].transform.rotation * Quaternion.Euler (0f, 0f, 90);
						GameObject.Instantiate (Dangerous [randomDangerous], dangerpos, dangerroot);
						break;

					case 3:
						switch (Random.Range (1, 4)) {

						case 1:
							dangerway = 0.5f;
							break;
						case 2:
							dangerway = 0f;
							break;
						case 3:
							dangerway = -0.5f;
							break;
						}
						
						// On -Z the enemy sits 1 or 2 behind the cursor on Z, within 0.5 to either
						// side on X.
						dangerpos = new Vector3 (barposX + dangerway, barposY, barposZ + bar3m);
						dangerroot = Dangerous[randomDangerous].transform.rotation * Quaternion.Euler(0f, 0f, 180);
						GameObject.Instantiate (Dangerous[randomDangerous], dangerpos, dangerroot);
						break;

					case 4:
						switch (Random.Range (1, 4)) {

						case 1:
							dangerway = 0.5f;
							break;
						case 2:
							dangerway = 0f;
							break;
						case 3:
							dangerway = -0.5f;
							break;
						}

						dangerpos = new Vector3 (barposX + bar3r, barposY, barposZ + dangerway);
						// Heading 4 also stores 4 in the static way.
						way = 4;
						dangerroot = Dangerous [randomDangerous].transform.rotation * Quaternion.Euler (0f, 0f, 270);
						GameObject.Instantiate (Dangerous [randomDangerous], dangerpos, dangerroot);
						break;
					}
				}
			}

			// starZ starts from the piece's Z, so the star lands 5 ahead of it on +Z and 5 behind it
			// on -Z.
			float starZ = barposZ;
			int random = Random.Range (1, 3);

			// One star per pass, and only while stars are enabled and the finish has not been
			// placed.
			if (BonusGener) {
				if (!StopGener) {
					switch (SwipeControlXY.per) {

					case 1:
						switch (Random.Range (1, 4)) {

						case 1:
							dangerway = 2f;
							break;
						case 2:
							dangerway = 0f;
							break;
						case 3:
							dangerway = -2f;
							break;
						}
						starZ += 5f;
						starroot = Quaternion.Euler (0f, 0f, 0f);
						starcoord = randcoord;
						// Example: with the cursor at (0, y, 20) and dangerway -2, the star goes
						// to (-2, 0.6, 25).
						starcoord = new Vector3 (barposX + dangerway, 0.1f, starZ);
						starcoord.y += 0.5f;
						GameObject.Instantiate (star, starcoord, starroot);
						break;

					case 2:

						switch (Random.Range (1, 4)) {

						case 1:
							dangerway = 0.5f;
							break;
						case 2:
							dangerway = 0f;
							break;
						case 3:
							dangerway = -0.5f;
							break;
						}
						starZ += 5f;
						starroot = Quaternion.Euler (0f, 0f, 0f);
						starcoord = randcoord;
						// On the X headings the star stays at the cursor's X and uses barposZ, so
						// starZ is not used.
						starcoord = new Vector3 (barposX, 0.1f, barposZ + dangerway - 0.3f);
						if ((step == 1) || (step == 3)) {
							GameObject.Instantiate (star, starcoord, starroot);
						}
						break;

					case 3:
						switch (Random.Range (1, 4)) {

						case 1:
							dangerway = 0.5f;
							break;
						case 2:
							dangerway = 0f;
							break;
						case 3:
							dangerway = -0.5f;
							break;
						}
						starZ -= 5f;
						starroot = Quaternion.Euler (0f, 0f, 0f);
						starcoord = randcoord;
						starcoord = new Vector3 (barposX + dangerway, 0.1f, starZ);
						if (step == 1) {
							GameObject.Instantiate (star, starcoord, starroot);
						}
						break;

					case 4:
						switch (Random.Range (1, 4)) {

						case 1:
							dangerway = 0.5f;
							break;
						case 2:
							dangerway = 0f;
							break;
						case 3:
							dangerway = -0.5f;
							break;
						}
						starZ -= 5f;
						starroot = Quaternion.Euler (0f, 0f, 0f);
						starcoord = randcoord;
						starcoord = new Vector3 (barposX, 0.1f, barposZ + dangerway - 0.1f);
						if ((step == 1) || (step == 3)) {
							GameObject.Instantiate (star, starcoord, starroot);
						}
						break;
					}
				}
			}

		}

		triggerpos = new Vector3 (barposX, barposY - 500, barposZ);

		if (Turns) {
			if (TurnBar == null) {
				Debug.LogError("Error: TurnBar is missing.");
			} else {
				// Adds a junction one barlength further on along the heading, then sets barroot
				// from the last chosen piece's prefab rotation for later placements.
				switch (SwipeControlXY.per) {
				// After the junction, barroot becomes the prefab rotation turned 90, 180, 270 or 0
				// degrees about Y for headings 1 to 4.
				case 1:
					barposZ += barlength;
					barpos = new Vector3 (barposX, barposY, barposZ);
					GameObject.Instantiate (TurnBar, barpos, barroot);
					barroot = bars [randomBar].transform.rotation * Quaternion.Euler (0f, 90f, 0f);
					break;
				case 2:
					barposX += barlength;
					barpos = new Vector3 (barposX, barposY, barposZ);
					GameObject.Instantiate (TurnBar, barpos, barroot);
					barroot = bars [randomBar].transform.rotation * Quaternion.Euler (0f, 180f, 0f);

					break;
				case 3:
					barposZ -= barlength;
					barpos = new Vector3 (barposX, barposY, barposZ);
					GameObject.Instantiate (TurnBar, barpos, barroot);
					barroot = bars [randomBar].transform.rotation * Quaternion.Euler (0f, 270f, 0f);
					break;
				case 4:
					barposX -= barlength;
					barpos = new Vector3 (barposX, barposY, barposZ);
					GameObject.Instantiate (TurnBar, barpos, barroot);
					barroot = bars [randomBar].transform.rotation * Quaternion.Euler (0f, 0f, 0f);
					break;
				}
			}
		}
		// Cleared here, so StartGener only builds again once flagGener is set anew.
		flagGener = false;
		
       }

	/// <summary>
	/// Awake fills the shared statics before Start runs. If no object carries the UI tag,
	/// FindWithTag returns null and the GetComponent call throws.
	/// </summary>
	private void Awake() {
		player = GameObject.FindGameObjectWithTag("Player");
		enemy = GameObject.FindGameObjectWithTag("Dangerous");
		ui = GameObject.FindWithTag("UI").GetComponent<UIGame>();
	}

	private void OnTriggerEnter(Collider col) {
		if (col.gameObject.tag.Equals("Player")) {
			
		}
	}

	/// <summary>
	/// Builds one step only when flagGener is true. After the finish, Update keeps flagGener false,
	/// so this does nothing.
	/// </summary>
	public void StartGener() {
		if (flagGener == true) {
			Gener();
			flagGener = false;
		}
	}
		
}
