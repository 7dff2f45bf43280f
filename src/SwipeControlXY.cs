/*
 * Turns mouse drags into lane changes, turns and jumps for a runner whose heading (per) cycles
 * through four directions, and also keeps a smoothed two-axis swipe value. Each Update first eases
 * the player toward the lane centre for its heading and lane, and undoes the last lane change when
 * a hit flag is raised. It then reads the mouse: a press inside activeArea starts a gesture and
 * places three release zones around it. Dragging past the value range arms a move, and releasing
 * in the matching zone applies it. Turns depend on static flags and positions that SwipePravo
 * sets.
 */
using UnityEngine;
using System.Collections;

/*!
  \brief Lets you use swipes like any other input in elementary ways.
  
  This script enables you to have a more complex control scheme.
  Use buttons like you're used to and overlay them with a swipe-sensitive area.
*/
public class SwipeControlXY : MonoBehaviour {
	public bool controlEnabled = true;
	public bool allowInput = true;
	public bool clickEdgeToSwitch = true;
	public bool skipAutoSetup = false;
	/// <summary>
	/// Area, in matrix-transformed GUI coordinates, where a press must begin for a gesture to
	/// start; Setup treats a zero rect as unset.
	/// </summary>
	public Rect activeArea=new Rect(0,0,0,0);
	/// <summary>
	/// Start zeroes these tap zones. Unity's Rect.Contains excludes the max edge, so a zero rect
	/// matches no point, and edge taps do nothing until SetEdgeRects or
	/// CalculateEdgeRectsFromActiveArea fills them.
	/// </summary>
	public Rect leftEdgeRectForClickSwitch=new Rect(0,0,0,0);
	public Rect rightEdgeRectForClickSwitch=new Rect(0,0,0,0);

	/// <summary>
	/// Pixels of drag per value step; Setup turns this into partFactor, e.g. 200 gives 0.005 per
	/// pixel, and a zero component makes that factor infinite.
	/// </summary>
	public Vector2 pxDistBetweenValues = new Vector2(200,50);
	/// <summary>
	/// Stays (1,1) until Setup runs, so one pixel of drag is worth one whole value step.
	/// </summary>
	Vector2 partFactor = new Vector2(1,1);
	public Vector2 startValue = Vector2.zero;
	public Vector2 currentValue = Vector2.zero;
	public Vector2 maxValue = new Vector2(10,10);
	
	/// <summary>
	/// GUI-space transform; its inverse maps the flipped mouse position into the space where every
	/// rect is tested.
	/// </summary>
	public Matrix4x4 matrix = Matrix4x4.identity;
	
	/// <summary>
	/// Never read; mouse input uses the single mouseStartArea instead.
	/// </summary>
	int[] fingerStartArea = new int[20];

	public Vector2 smoothValue = Vector2.zero;
	Vector2 smoothStartPos = Vector2.zero;
	/// <summary>
	/// How far the projected release value must differ from currentValue before a swipe changes it.
	/// </summary>
	Vector2 smoothDragOffset = new Vector2(0.2f,0.2f);
	/// <summary>
	/// Last five smoothValue components, newest first; their average estimates recent drag speed.
	/// </summary>
	float[] prevSmoothValueX = new float[5];
	float[] prevSmoothValueY = new float[5];
	/// <summary>
	/// Speed cap passed to SmoothDamp while no gesture is active.
	/// </summary>
	public Vector2 maxSpeed = new Vector2(20,20);

	/// <summary>
	/// Static turn gate: while false, Update keeps TurnR/TurnL set and keeps easing toward the turn
	/// point without starting the rotation.
	/// </summary>
	public static bool flagTurn = true;
	/// <summary>
	/// Set when a turn is taken so the Generator is told to generate once for that turn.
	/// </summary>
	private bool flaggen=true;
	
	/// <summary>
	/// Resets the shared static state for a new run and puts the player in the middle lane 2 on
	/// both axes. It sets default release zones: Verh is the top 200 px, PravoRect the right 300 px
	/// and LevoRect the left 300 px below that strip. activeArea leaves 100 px free at the top and
	/// the sides, so presses there never start a gesture.
	/// </summary>
	void Start() {

		flagTurnControlR = false;
		flagTurnControlL = false;
		WayPosX = 0;
		WayPosZ = 0;
		MoveX = false;
		MoveZ = true;
		wayX = 2;
		wayZ = 2;
		flagSwipePravo = false;
		flagSwipeLevo = false;
		TurnPosZ = 0;
		TurnPosX = 0;
		player = Generator.player;
		flagJump = false;
		Verh = new Rect(0,0, Screen.width, 200);
		PravoRect=new Rect(Screen.width-300,200,Screen.width,Screen.height);
		LevoRect = new Rect(0,200,300,Screen.height);

		activeArea=new Rect(100,100,Screen.width-200,Screen.height);
		leftEdgeRectForClickSwitch=new Rect(0,0,0,0);
		rightEdgeRectForClickSwitch=new Rect(0,0,0,0);
	}
	private Rect Verh;
	private Rect PravoRect;
	private Rect LevoRect;

	private bool touched = false;
	private int mouseStartArea = 0;
	private float realtimeStamp;
	private float xVelocity;
	private float yVelocity;
	
	/// <summary>
	/// Mean of the array; the length-5 branch multiplies by 0.2 for the same result. An empty array
	/// gives 0/0, which is NaN for floats.
	/// </summary>
	private float GetAvgValue(float[] arr) {
		float avg = 0;
		for (int i = 0; i < arr.Length; i++) {
			avg += arr[i];
		}
		if (arr.Length == 5) return avg*0.2f;
		else return avg/arr.Length;
	}
	
	private void FillArrayWithValue(float[] arr, float val) {
		for (int i = 0; i < arr.Length; i++) {
			arr[i] = val;
		}
	}
	
	/// <summary>
	/// per is static, so each new instance resets the heading shared with SwipePravo to 1.
	/// </summary>
	void Awake (){
		per = 1;
	}
	
		
	/// <summary>
	/// Logs setup warnings, then waits 0.2 s before calling Setup unless skipAutoSetup is set.
	/// </summary>
	IEnumerator Start1() {
		if (clickEdgeToSwitch && !allowInput) Debug.LogWarning("You have enabled clickEdgeToSwitch, but it will "+
			"not work because allowInput is disabled!",this);
		//check setup
		if (pxDistBetweenValues.x==0 && pxDistBetweenValues.y==0) Debug.LogWarning("pxDistBetweenValues is zero - "+
			"you won't be able to swipe with this setting...",this);
		yield return new WaitForSeconds(0.2f);
		if (!skipAutoSetup) Setup();
	}
	
	/*!
		\brief Configure the script.
	*/
	public void Setup() {
		//calculate part-factor to be able to multiply with pixel-values
		partFactor.x = 1.0f/pxDistBetweenValues.x;
		partFactor.y = 1.0f/pxDistBetweenValues.y;
		//set smoothValue to current value
		smoothValue.x = Mathf.Round(currentValue.x);
		// The displayed value starts at the rounded current value, then startValue becomes the
		// target that SmoothDamp eases toward.
		smoothValue.y = Mathf.Round(currentValue.y);
		//currentValue is now the targetValue
		currentValue = startValue;

		// A zero rect counts as unset: activeArea is kept only when non-zero, and the edge rects
		// are derived from it only while the left one is still zero.
		if (activeArea!=new Rect(0,0,0,0)) SetActiveArea(activeArea);
		if (leftEdgeRectForClickSwitch==new Rect(0,0,0,0))  CalculateEdgeRectsFromActiveArea();
		//set matrix to something identical as default matrix
		if (matrix==Matrix4x4.zero) matrix = Matrix4x4.identity.inverse;
	}
	
	public void SetActiveArea(Rect myRect) {
		activeArea = myRect;
	}
	
	public void CalculateEdgeRectsFromActiveArea() {
		CalculateEdgeRectsFromActiveArea(activeArea);
	}
	
	/* Same like above but with manual rect. */
	public void CalculateEdgeRectsFromActiveArea(Rect myRect) {
		// Splits the rect into halves: activeArea (100,100,800,600) gives left (100,100,400,600)
		// and right (500,100,400,600).
		leftEdgeRectForClickSwitch.x = myRect.x;
		leftEdgeRectForClickSwitch.y = myRect.y;
		leftEdgeRectForClickSwitch.width = myRect.width*0.5f;
		leftEdgeRectForClickSwitch.height = myRect.height;
		
		rightEdgeRectForClickSwitch.x = myRect.x+myRect.width*0.5f;
		rightEdgeRectForClickSwitch.y = myRect.y;
		rightEdgeRectForClickSwitch.width = myRect.width*0.5f;
		rightEdgeRectForClickSwitch.height = myRect.height;
	}
	
	public void SetEdgeRects(Rect leftRect, Rect rightRect) {
		leftEdgeRectForClickSwitch = leftRect;
		rightEdgeRectForClickSwitch = rightRect;
	}
/// <summary>
/// Heading 1 to 4, each step 90° clockwise; SwipePravo uses per-1 as an array index and snaps yaw
/// to 0, 90, 180 or 270.
/// </summary>
public static int per;
	
	void Update() {

		// Wrapping happens on the frame after a turn changes per: a left turn from 1 leaves 0
		// until here, where it becomes 4.
		if (per == 5) per = 1;
		if (per == 0) per = 4;
		// Lane indices are clamped here, not where Levo/Pravo change them.
		if (wayX>3) wayX = 3;
		if (wayX<1) wayX = 1;
		if (wayZ>3) wayZ = 3;
		if (wayZ<1) wayZ = 1;
		// The rotation flags stay set until SwipePravo clears them on exit, so yaw keeps easing
		// toward angle; t = deltaTime*10 is about 0.17 at 60 fps.
		if (flagTurnControlR) {
			player.transform.rotation = Quaternion.Lerp(player.transform.rotation,Quaternion.Euler (0, angle, 0), Time.deltaTime*10); 
		}
		if (flagTurnControlL) {
			player.transform.rotation = Quaternion.Lerp(player.transform.rotation,Quaternion.Euler (0, angle, 0), Time.deltaTime*10); 
		}
		// On the first frame of a right turn, Generator generation starts once (via flaggen), and
		// rotation starts unless a left rotation is running. TurnR is then cleared, so the
		// position lerp below runs for that frame. While flagTurn is false, TurnR stays set and
		// the player keeps easing toward the turn point until SwipePravo clears flagSwipePravo.
		if (TurnR & !Generator.flagFinish) {
			if (flagTurn) {
				if (flaggen) {
					GameObject.FindGameObjectWithTag("Generator").GetComponent<Generator>().flagGener = true;
				GameObject.FindGameObjectWithTag("Generator").GetComponent<Generator>().StartGener();
					flaggen = false;
				}
				if (!flagTurnControlL) flagTurnControlR = true;
				TurnR = false;
			}
			if (per == 3 || per == 1) transform.position = Vector3.Lerp(transform.position,new Vector3(TurnPosX,transform.position.y,transform.position.z),2*Time.deltaTime);
			if (per == 2 || per == 4) transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, transform.position.y, TurnPosZ), 2 * Time.deltaTime);
			if (!flagSwipePravo) {
				TurnR = false;
				flaggen = false;
			}
		}
		if (TurnL & !Generator.flagFinish) {
			if (flagTurn) {
				if (flaggen) {
					GameObject.FindGameObjectWithTag("Generator").GetComponent<Generator>().flagGener = true;
				GameObject.FindGameObjectWithTag("Generator").GetComponent<Generator>().StartGener();
					flaggen = false;
				}
				if (!flagTurnControlR) flagTurnControlL = true;
				TurnL = false;
			}
			if (per == 3 || per == 1) transform.position = Vector3.Lerp(transform.position,new Vector3(TurnPosX,transform.position.y,transform.position.z),2*Time.deltaTime);
			if (per == 2 || per == 4) transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, transform.position.y, TurnPosZ), 2 * Time.deltaTime);
			if (!flagSwipeLevo) {
				TurnL = false;
				flaggen = false;
			}
		}
		Debug.Log("per: " + per);
		// Eases the position toward the lane centre at rate 15*deltaTime. Headings 1 and 3 move
		// along X by wayZ, and 2 and 4 along Z by wayX. Offsets are ±2 on heading 1 and ±0.5
		// otherwise, with signs set so that lane 1 lies on the runner's left at every heading.
		switch (per) {
		//--------------------НОРМАЛЬ--------------------
		case 1:
			switch (wayZ) {
			case 1:
				transform.position = Vector3.Lerp(transform.position,new Vector3(WayPosX-2,transform.position.y,transform.position.z),   15*Time.deltaTime);
				// A hit undoes the last lane change from oldway and writes it to both indices. The
				// flag is cleared so the revert happens once. Headings 1 and 2 check Danger
				// (heading 1 only when not box-jumping); 3 and 4 check DieScript.
				if (Danger.flagHit & !Danger.flagboxjump) {
					wayZ = oldway;wayX = wayZ;Danger.flagHit = false;}
				break;
			case 2:
				transform.position = Vector3.Lerp(transform.position,new Vector3(WayPosX,transform.position.y,transform.position.z),15*Time.deltaTime);
				if (Danger.flagHit & !Danger.flagboxjump) {
					wayZ = oldway;wayX = wayZ;Danger.flagHit = false;}
				break;
			case 3:
				transform.position = Vector3.Lerp(transform.position,new Vector3(WayPosX+2,transform.position.y,transform.position.z),15*Time.deltaTime);
				if (Danger.flagHit & !Danger.flagboxjump) {
					wayZ = oldway;wayX = wayZ;Danger.flagHit = false;}
				break;
			}
			break;
		//-------------------СТРАФ---------------------
		case 2:
			switch (wayX) {
			case 1:
				transform.position = Vector3.Lerp(transform.position,new Vector3(transform.position.x,transform.position.y,WayPosZ+0.5f),   15*Time.deltaTime);
				if ( Danger.flagHit) {
					Debug.Log("FLAG ASD");
					wayZ = oldway;wayX = wayZ;Danger.flagHit = false;}
				break;
			case 2:
				transform.position = Vector3.Lerp(transform.position,new Vector3(transform.position.x,transform.position.y,WayPosZ),   15*Time.deltaTime);
				if ( Danger.flagHit) {
					wayZ = oldway;wayX = wayZ;Danger.flagHit = false;}
				break;
			case 3:
				transform.position = Vector3.Lerp(transform.position,new Vector3(transform.position.x,transform.position.y,WayPosZ-0.5f),   15*Time.deltaTime);
				if ( Danger.flagHit) {
					wayZ = oldway;wayX = wayZ;Danger.flagHit = false;}
				break;
			}
			break;
		//----------------РАЗВОРОТ НАПРАВО----------------------
		case 3:
			switch (wayZ) {
			case 1:
				transform.position = Vector3.Lerp(transform.position,new Vector3(WayPosX+0.5f,transform.position.y,transform.position.z),15*Time.deltaTime);
				if (DieScript.flagHit) {
					wayZ = oldway;wayX = wayZ;DieScript.flagHit = false;}
				break;
			case 2:
				transform.position = Vector3.Lerp(transform.position,new Vector3(WayPosX,transform.position.y,transform.position.z),15*Time.deltaTime);
				if (DieScript.flagHit) {
					wayZ = oldway;wayX = wayZ;DieScript.flagHit = false;}
				break;
			case 3:
				transform.position = Vector3.Lerp(transform.position,new Vector3(WayPosX-0.5f,transform.position.y,transform.position.z),15*Time.deltaTime);
				if (DieScript.flagHit) {
					wayZ = oldway;wayX = wayZ;DieScript.flagHit = false;}
				break;
			}
			break;		
		//---------------РАЗВОРОТ НАЛЕВО---------------------
		case 4:
			switch (wayX) {
			case 1:
				transform.position = Vector3.Lerp(transform.position,new Vector3(transform.position.x,transform.position.y,WayPosZ-0.5f),   15*Time.deltaTime);
				if ( DieScript.flagHit) {
					wayZ = oldway;wayX = wayZ;DieScript.flagHit = false;}
				break;
			case 2:
				transform.position = Vector3.Lerp(transform.position,new Vector3(transform.position.x,transform.position.y,WayPosZ),   15*Time.deltaTime);
				if ( DieScript.flagHit) {
					wayZ = oldway;wayX = wayZ;DieScript.flagHit = false;}
				break;
			case 3:
				transform.position = Vector3.Lerp(transform.position,new Vector3(transform.position.x,transform.position.y,WayPosZ+0.5f),   15*Time.deltaTime);
				if ( DieScript.flagHit) {
					wayZ = oldway;wayX = wayZ;DieScript.flagHit = false;}
				break;
			}
			break;
		}
		// touched records whether a gesture is active this frame, so the smoothing at the end
		// pauses while dragging.
		if (controlEnabled) {
			touched = false;
			if (allowInput) {
				if (Input.GetMouseButton(0) || Input.GetMouseButtonUp(0)) {
					// Flips mouse Y so the origin is top-left like GUI rects, then maps it through
					// the inverse of matrix.
					pos = new Vector3(Input.mousePosition[0], Screen.height-Input.mousePosition[1], 0);
					tPos = matrix.inverse.MultiplyPoint3x4(pos);
					//is finger touching on the correct area to be valid?
					if (Input.GetMouseButtonDown(0) && activeArea.Contains(tPos)) mouseStartArea = 1;
					if (mouseStartArea == 1) {
						touched = true;
						//is finger on first touch?
						if (Input.GetMouseButtonDown(0)) {
							// On press, records the start point and an offset that makes
							// smoothValue continue from its present value, and clears the speed
							// history. It also rebuilds the release zones around the press: for a
							// press at (500,600), Verh is the band above y 560, PravoRect starts
							// at x 550 and LevoRect spans x 0 to 450, both from y 550 down.
							mStartPos = tPos;
							smoothStartPos.x = smoothValue.x + tPos.x*partFactor.x;
							smoothStartPos.y = smoothValue.y + tPos.y*partFactor.y;
							FillArrayWithValue(prevSmoothValueX,smoothValue.x);
							FillArrayWithValue(prevSmoothValueY,smoothValue.y);
							Verh=new Rect(0,0, Screen.width, tPos.y-40);
							PravoRect=new Rect(tPos.x+50,tPos.y-50,Screen.width,Screen.height);
							LevoRect = new Rect(0,tPos.y-50,tPos.x-50,Screen.height);
						}
						
						//calculate smoothvalue
						smoothValue.x = smoothStartPos.x - tPos.x*partFactor.x;smoothValue.y = smoothStartPos.y - tPos.y*partFactor.y;
						// Dragging moves smoothValue opposite to the finger: moving right lowers
						// x, moving left raises it, and moving up raises y. Going past the range
						// by 0.12 clamps the value and arms a move. With partFactor (1,1) and
						// maxValue.x 10, one pixel right arms flagLevo, and over 10.12 px left
						// arms flagPravo. A flag is not cleared when the finger comes back inside
						// the range.
						if(smoothValue.x<-0.12f) {
							smoothValue.x=-0.12f; flagLevo=true;}
							else if(smoothValue.x>maxValue.x+0.12f) {
								smoothValue.x=maxValue.x+0.12f; flagPravo=true;}
						
							if(smoothValue.y<-0.12f) {
								}
							else if(smoothValue.y>maxValue.y+0.12f) {
								smoothValue.y=maxValue.y+0.12f; flagJump=true;Debug.Log("verh");}
							
							//is finger leaving action?
							if (Input.GetMouseButtonUp(0)) {
								
								// Saved before any lane change so a later danger hit can revert
								// it: wayX on the strafe headings 2 and 4, wayZ on the others.
								oldway=(per==2 || per==4) ? wayX : wayZ;
								// flagLevo plus a release to the right of the press: at a turn
								// point (flagSwipePravo, run not finished) this takes a right
								// turn, moving the lane centre to the turn point with heading +1
								// and yaw +90. Otherwise it marks a lane step on the axis for the
								// heading. Whichever static MoveZ/MoveX flag is then set applies
								// one lane step and is cleared.
								if (flagLevo && PravoRect.Contains(tPos)) {
									if (flagSwipePravo &&!Generator.flagFinish) {
										flaggen = true;
									WayPosZ=TurnPosZ;
									WayPosX=TurnPosX;
									per ++;
									TurnR=true;
									angle+=90;
								}
									else {
										if 	(per==1 || per ==3) MoveZ=true;
										if 	(per==2 || per ==4) MoveX=true;
								}
									if (MoveZ) {
										Debug.Log("MoveZ Pravo");
										Levo(); flagLevo = false;
										MoveZ=false;
									}
									if (MoveX) {
										Debug.Log("MoveX Pravo");
										LevoX(); flagLevoX = false;
										MoveX=false;
										
									}
								}
								// The mirror case: flagPravo with a release to the left of the
								// press takes a left turn (heading -1, yaw -90) or steps the lane
								// the other way.
								if (flagPravo && LevoRect.Contains(tPos)) {
									if (flagSwipeLevo &&!Generator.flagFinish) {
										flaggen = true;
									WayPosZ=TurnPosZ;
									WayPosX=TurnPosX;
									per --;
									TurnL=true;
									angle-=90;
									}
									else {
										if 	(per==1 || per ==3) MoveZ=true;
										if 	(per==2 || per ==4) MoveX=true;
								}
									if (MoveZ) {
										Debug.Log("MoveZ LEvo");
										Pravo(); flagPravo = false;	MoveZ=false;}
									if (MoveX) {
										Debug.Log("MoveX LEvo");
										PravoX(); flagPravoX = false;
										MoveX=false;}
								}
								// A jump needs flagJump and a release above the press; Jump()
								// itself acts only while Danger.flagboxjump is set.
								if (flagJump && Verh.Contains(tPos)) {
									Jump();
									flagJump = false;}
								
								
								//no swipe detected?
								if ((tPos - mStartPos).sqrMagnitude < 25) {
									//check if player wants to switch values by clicking on the opposite sides
									if (clickEdgeToSwitch) {
										// A tap under 5 px (squared distance 25) steps
										// currentValue.x down or up by one, clamped to
										// 0..maxValue.x.
										if (leftEdgeRectForClickSwitch.Contains(tPos)) {currentValue.x--;
											if (currentValue.x < 0) currentValue.x = 0;
										}
										else if (rightEdgeRectForClickSwitch.Contains(tPos)) {currentValue.x++;
											if (currentValue.x > maxValue.x) currentValue.x = maxValue.x;
										}
									}
								}
								else {//real swiping occurred -> set values
									//instantiate swipe power
									if (currentValue.x - (smoothValue.x + (smoothValue.x - GetAvgValue(prevSmoothValueX))
											) > smoothDragOffset.x || currentValue.x - (smoothValue.x + (smoothValue.x - GetAvgValue(prevSmoothValueX))
											) < -smoothDragOffset.x) {
										// Projects the release by adding the recent change,
										// smoothValue minus its five-frame average. For example,
										// 3.4 with an average of 3.0 gives 3.8, which rounds to 4
										// when that differs from currentValue by over 0.2, then is
										// clamped. The change becomes the SmoothDamp velocity, so
										// easing carries the swipe on.
										currentValue.x = Mathf.Round(smoothValue.x + (smoothValue.x -  GetAvgValue(prevSmoothValueX)));
										xVelocity = smoothValue.x - GetAvgValue(prevSmoothValueX);
										if (currentValue.x > maxValue.x) currentValue.x = maxValue.x;
										else if (currentValue.x < 0) currentValue.x = 0;
									}
									if (currentValue.y - (smoothValue.y + (smoothValue.y - GetAvgValue(prevSmoothValueY))
											) > smoothDragOffset.y || currentValue.y - (smoothValue.y + (smoothValue.y - GetAvgValue(prevSmoothValueY))
											) < -smoothDragOffset.y) {
										currentValue.y = Mathf.Round(smoothValue.y + (smoothValue.y - GetAvgValue(prevSmoothValueY)));
										yVelocity = smoothValue.y - GetAvgValue(prevSmoothValueY);
										if (currentValue.y > maxValue.y) currentValue.y = maxValue.y;
										else if (currentValue.y < 0) currentValue.y = 0;
									}
									
									
								}
								// Ends the gesture; another press inside activeArea is needed to
								// start a new one.
								mouseStartArea = 0;
							}
						
						//update some of the skew arrays
						for (int i = prevSmoothValueX.Length-1; i > 0; i--) {
							prevSmoothValueX[i] = prevSmoothValueX[i-1];}
						for (int j = prevSmoothValueY.Length-1; j > 0; j--) {
							prevSmoothValueY[j] = prevSmoothValueY[j-1];
						}
						// History shifts one slot on each dragged frame, with the newest value at
						// index 0.
						prevSmoothValueX[0] = smoothValue.x;
						prevSmoothValueY[0] = smoothValue.y;
					}
				}
			}
			
	// With no gesture, eases smoothValue toward currentValue over about 0.3 s using real elapsed
	// time, so the time scale has no effect. The stamp is updated only while controlEnabled, so
	// the first step after re-enabling spans the whole disabled period.
	if (!touched) {
				smoothValue.x = Mathf.SmoothDamp(smoothValue.x,currentValue.x,ref xVelocity,.3f,maxSpeed.x,Time.realtimeSinceStartup-realtimeStamp);
				smoothValue.y = Mathf.SmoothDamp(smoothValue.y,currentValue.y,ref yVelocity,.3f,maxSpeed.y,Time.realtimeSinceStartup-realtimeStamp);
			}
			realtimeStamp = Time.realtimeSinceStartup;
		}
	}
	public bool debug=false;
	
	/// <summary>
	/// With debug on, shows pos and tPos beside the first touch and outlines LevoRect, PravoRect
	/// and Verh under matrix; each outline repeats the same label block.
	/// </summary>
	void OnGUI() {
	if (debug) {
			if (Input.touchCount > 0) {
				GUI.Label(new Rect(Input.GetTouch(0).position.x + 15, Screen.height - Input.GetTouch(0).position.y - 60, 200, 100),
					"pos : " + pos + "\ntPos: " + tPos);
			}
		GUI.matrix = matrix;
		GUI.Box(LevoRect, GUIContent.none);
		}
		
		if (debug) {
			if (Input.touchCount > 0) {
				GUI.Label(new Rect(Input.GetTouch(0).position.x + 15, Screen.height - Input.GetTouch(0).position.y - 60, 200, 100),
					"pos : " + pos + "\ntPos: " + tPos);
			}
			GUI.matrix = matrix;
			GUI.Box(PravoRect, GUIContent.none);
			if (debug) {
				if (Input.touchCount > 0) {
					GUI.Label(new Rect(Input.GetTouch(0).position.x + 15, Screen.height - Input.GetTouch(0).position.y - 60, 200, 100),
						"pos : " + pos + "\ntPos: " + tPos);
				}
				GUI.matrix = matrix;
				GUI.Box(Verh, GUIContent.none);
			}
		}
		
	}
	//PRIVATE
	Vector2 mStartPos;
	Vector3 pos;
	Vector2 tPos;
	
	/// <summary>
	/// Lane steps only change the index; Update clamps it and moves the player.
	/// </summary>
	void Levo() {
		Debug.Log("WayZ++");
			wayZ++;
		}
		
		void Pravo() {
			Debug.Log("WayZ--");
			wayZ--;
		}
		
		void LevoX() {
			wayX++;
		}
		
		void PravoX() {
			
			wayX--;
		}
		/// <summary>
		/// Sets the static Danger.flagverh and sets the Animator integer "anim" to 1; without
		/// Danger.flagboxjump it does nothing.
		/// </summary>
		void Jump() {
		if (Danger.flagboxjump) {
			Danger.flagverh=true;
			GetComponent<Animator>().SetInteger("anim",1);
			flagJump=false;}
		}
		/// <summary>
		/// Lane indices 1..3: wayZ picks the X offset on headings 1 and 3, and wayX picks the Z
		/// offset on 2 and 4.
		/// </summary>
		int wayZ;
		int wayX;
		int oldway;
		
		bool flagLevo=false;
		bool flagPravo=false;
		bool flagLevoX=false;
		bool flagPravoX=false;
/// <summary>
/// Lane centre; a turn copies TurnPosZ/TurnPosX here so the lanes are laid out around the turn
/// point.
/// </summary>
public static float WayPosZ;
public static float WayPosX;
		
GameObject player;



/// <summary>
/// Set by SwipePravo while the player is inside a turn trigger; a swipe then turns instead of
/// changing lane.
/// </summary>
public static bool flagSwipePravo ;
public static bool flagSwipeLevo ;

public static bool flagJump ;

/// <summary>
/// Turn point, written by SwipePravo on trigger enter.
/// </summary>
public static float TurnPosZ;
public static float TurnPosX ;
public static	bool MoveX;
public static bool MoveZ;
	
/// <summary>
/// Target yaw, changed by ±90 per turn and never wrapped: a left turn from the start gives -90, the
/// same yaw SwipePravo sets as 270 for heading 4.
/// </summary>
int angle=0;
	
	bool TurnR=false;
	bool TurnL=false;
	//PUBLIC
	
	
	
	public static bool flagTurnControlR=false;
	/// <summary>
	/// Each rotation flag blocks the other from starting; SwipePravo clears both on exit.
	/// </summary>
	public static bool flagTurnControlL=false;
}
