/*
 * Moves a player character along the z axis of a side view, with y as height, across floors,
 * walls, holes and ladders, and runs a scripted elevator exit at level end. On its first frame
 * Update fetches the scene components it needs. After that, each frame takes one of two paths. If
 * LevelEndState is set, it advances one phase of the end-level sequence. Otherwise it runs the
 * normal steps in order: tutorial bubbles, idle state, walking or dragging a ladder, picture and
 * organ activation, gravity, collision clamps, proximity checks, climbing, then grabbing and
 * releasing a ladder. Every step edits the working position newPosEN, which is written to the
 * transform at the end of Update, so helpers that read the transform still see the position from
 * the start of the frame.
 */
using UnityEngine;

public class SimpleMove : MonoBehaviour
{
	/// <summary>
	/// These references stay null until the first Update, which looks each one up by scene object
	/// name, so every method below depends on Update having run once.
	/// </summary>
	private FloorList _floorList;
	private StareList _stareList;
	private WallList _wallList;
	private HoleList _holeList;
	private MainPictureController _mainPictureController;
	private PictureFramePosition _pictureFramePosition;
	private OrganInGamePosition _organInGamePosition;
	private MainOrganPosition _mainOrganPosition;
	private CursorController _cursorController;
	private AnimationController _animationController;
	private ElevatorController _elevatorController;
	private FadeController _fadeController;
	private GearAnimationHandler _gearAnimationHandler;

	private float groundPosition;
	private float seaingpostion;
	/// <summary>
	/// Vertical midpoint of the ladder last found by StearsCheck. It decides whether a climb starts
	/// upward or downward and when the top exit is reached.
	/// </summary>
	private float stearCenter;
	/// <summary>
	/// z of the found ladder's own transform. The character is walked to exactly this z before she
	/// can climb or grab the ladder.
	/// </summary>
	private float staresCenterH;
	/// <summary>
	/// Jump presses for pictures, organ and grabbing are acted on only once Time.time passes this
	/// value. A press at 10.0 s pushes it to 10.5 s with the 0.5 s delay.
	/// </summary>
	private float nextButtonCheck;
	private float buttonCheckDelay = 0.5f;
	
	/// <summary>
	/// z limits the dragged ladder is clamped to, copied from entries 6 and 7 of its border array.
	/// </summary>
	private float railMax;
	private float railMin;

	/// <summary>
	/// The ladder found most recently by StearsCheck. Nothing here sets it back to null, so it
	/// stays set after the character walks away.
	/// </summary>
	private GameObject movableStaresObject;
	public GameObject floorRef;
	public GameObject staresRef;

	private GameObject Elevator;
	
	/// <summary>
	/// True while the character stands on a floor or a ladder. GroundCheck applies gravity only
	/// while it is false, and the ladder exits clear it so that GroundCheck snaps her to the floor
	/// she reaches.
	/// </summary>
	private bool ground;

	/// <summary>
	/// staresFound means a ladder is in reach this frame, and staresUse means she is climbing it.
	/// justUsedStears blocks an immediate re-climb until she walks or stands. goingUpFoundNextFloor
	/// records that a climb has entered the band of the next floor.
	/// </summary>
	private bool staresFound;
	private bool staresUse;
	private bool justUsedStears;
	private bool goingUpFoundNextFloor;

	public float speed = 3.0f;
	public float verticalSpeed = 1.5f;

	/// <summary>
	/// True while a ladder is being dragged along its rail with Jump held.
	/// </summary>
	private bool moveItNow;

	private bool pictureFrameLstFound;

	private bool organFound;


	public float gravity = 1.0f;
	private bool _firstTime = true;
	
	/// <summary>
	/// Set from outside through isLevelEndState; while true, Update runs only the end-level
	/// sequence.
	/// </summary>
	private bool LevelEndState;

	private GameObject MiniOrgan;

	/// <summary>
	/// Besides movement, the states record collisions, and the wall and hole values block walking
	/// toward that side on the next frame. The numbered comments mark ordinal positions.
	/// </summary>
	public enum MoveStates
	{
		left,				//0
		right,
		standRight,			//2
		standLeft,
		wallLeft,
		wallRight,
		up,
		down,
		wallUp,				//8
		wallDown,
		staresWait,
		staresRight,
		staresLeft,			//12
		foundTopLevelLeft,
		foundBottomLevelLeft,
		foundTopLevelRight,
		foundBottomLevelRight,		//16
		beginStaresTop,
		beginStaresBottom,
		grabStares,
		releaseStares,
		checkPictures,
		checkPuzzle,
		staresMoveIdle,
		holeLeft,
		holeRight,
		holeUp,
		holeDown,
		none
	};

	private MoveStates moveState = MoveStates.standLeft;


	/// <summary>
	/// Facing used to choose the standLeft/standRight and the foundTop/foundBottom variants.
	/// "right" means moving toward lower z.
	/// </summary>
	private MoveStates lastDirection;

	/// <summary>
	/// Animation indices checked by MovementRestrictionAnimationCheck; while any of them plays,
	/// movement input is ignored.
	/// </summary>
	private int leftGrabStaresAnimationNumber = 6;
	private int leftReleaseStaresAnimationNumber =12;

	private int rightGrabStaresAnimationNumber = 7;
	private int rightReleaseStaresAnimationNumber = 13;

	private int leftgetOfStaresAnimation = 17;
	private int rightgetOfStaresAnimation = 16;

	/// <summary>
	/// Lets a grab happen once per Jump hold; it is reset when Jump is released.
	/// </summary>
	private bool FirstGrab = true;
	
	/// <summary>
	/// Phases of the end-level sequence, advanced one at a time in Update until Stop, which no
	/// branch handles.
	/// </summary>
	public enum EndLevelStates
	{
		none,
		MoingToElevtor,
		Rotaiting90,
		MovingBack,
		Rotaiting180,
		MovingUp,
		MovingOut,
		Done,
		Stop
	};

	private EndLevelStates endLevelState;

	/// <summary>
	/// True only in the scene named "Level1". Only then is _fadeController fetched, which is why
	/// every tutorial call is guarded by this flag.
	/// </summary>
	private bool firstLevel;

	/// <summary>
	/// Runs None, UpDownHide, HoldShow, HoldHide, RightLeftHide and Done as the player meets a
	/// ladder, starts climbing, leaves the top, holds a ladder still and drags it. The last two
	/// steps can also end on the bubble timer.
	/// </summary>
	private enum TutorialActions
	{
		None = 0,
		UpDownHide,
		HoldShow,
		HoldHide,
		RightLeftHide,
		Done

	};

	TutorialActions tutorialAction;
		
	/// <summary>
	/// Goes from None to HideSpace when the organ is in reach, and to Done on leaving, on pressing
	/// Jump or when the bubble timer runs out.
	/// </summary>
	private enum OrganTutorial
	{
		None = 0,
		HideSpace,
		Done
	};

	OrganTutorial organTutorial;

	/// <summary>
	/// Goes from None to Hidemanual when the organ is opened, and to Done on the next key press.
	/// </summary>
	private enum OrganTutorialInside
	{
		None = 0,
		Hidemanual,
		Done
	};

	OrganTutorialInside organTutorialInside;
	
	private bool startUsseStares = true;

	/// <summary>
	/// Latches showing that a turn animation has started, so the phase advances only after it has
	/// played and stopped.
	/// </summary>
	private bool rotate180;
	private bool wait;
	/// <summary>
	/// Seconds a tutorial bubble stays before the timer hides it. lastBoubleShow holds that
	/// deadline, and both tutorials share it, so showing any bubble restarts the countdown.
	/// </summary>
	private float boubleTimeDelay = 5.0f;
	private float lastBoubleShow;

	private bool rotate90;

	private GameObject Camera;


	/// <summary>
	/// Write-only access to the Jump gate, letting other code push back when the next press is
	/// accepted.
	/// </summary>
	public float nextSpaceCheck
	{
		set
		{
			nextButtonCheck = value;
		}
	}

	public bool isLevelEndState
	{
		set
		{
			this.LevelEndState = value;
		}
	}
	/// <summary>
	/// Most movement branches in Update skip while the state is checkPictures or checkPuzzle, so
	/// writing another state here is how outside code releases them.
	/// </summary>
	public MoveStates CharacterMoveStates
	{
		get
		{
			return this.moveState;
		}
		
		set
		{
			this.moveState = value;
		}
	}

	public MoveStates CharacterLastDirection
	{
		get
		{
			return this.lastDirection;
		}
	}

	public EndLevelStates myEndLevelState
	{
		get
		{
			return this.endLevelState;
		}
	}

	// Use this for initialization
	void Start ()
	{

	}

	// Update is called once per frame
	void Update ()
	{

		
		// Lookups run on the first Update instead of in Start. The flag is cleared partway
		// through, but the rest of the block still runs in this same frame.
		if (_firstTime)
		{
			
			this._floorList = (FloorList)GameObject.Find("Floors").GetComponent(typeof(FloorList));
			
			this._stareList = (StareList)GameObject.Find("Stares").GetComponent(typeof(StareList));

			this._wallList = (WallList)GameObject.Find("iWalls").GetComponent(typeof(WallList));

			this._holeList = (HoleList)GameObject.Find("iHole").GetComponent(typeof(HoleList));

			this._mainPictureController = (MainPictureController) GameObject.Find("PictureFrameList").GetComponent(typeof (MainPictureController));

			this._pictureFramePosition = (PictureFramePosition) GameObject.Find("PictureShowPlane").GetComponent(typeof(PictureFramePosition));

			this._organInGamePosition = (OrganInGamePosition) GameObject.Find("OrganTrigger").GetComponent(typeof(OrganInGamePosition));

			this._mainOrganPosition = (MainOrganPosition) GameObject.Find("MainOrganPosition").GetComponent(typeof(MainOrganPosition));

			this._cursorController = (CursorController) GameObject.Find("Cursor").GetComponent(typeof(CursorController));

			_firstTime = false;
			
			// The animation controller sits on this same object; the other components come from
			// named scene objects.
			this._animationController = (AnimationController) gameObject.GetComponent(typeof(AnimationController));

			this.Elevator = GameObject.Find("Elevator");

			this._elevatorController = (ElevatorController) this.Elevator .GetComponent(typeof(ElevatorController));

			this.MiniOrgan = GameObject.Find("MiniOrgan");

			this.Camera = GameObject.Find("Main Camera");


			this._gearAnimationHandler =  (GearAnimationHandler) GameObject.Find("Gear").GetComponent(typeof(GearAnimationHandler));

			// Outside Level1 _fadeController stays null.
			if (Application.loadedLevelName == "Level1")
			{
				firstLevel = true;

				this._fadeController =  (FadeController) GameObject.Find("TutorialController").GetComponent(typeof(FadeController));
			}
		}
		
		#region EndLevelMotions
		// Working copy of the position. Both paths edit it, and it is written back once at the end
		// of Update.
		var newPosEN = transform.position;
		if (LevelEndState)
		{
			// Entry phase, run for one frame: hides MiniOrgan by setting its alpha to 0, faces
			// right, clears moveState, opens the gates and starts the gear animation.
			if (endLevelState == EndLevelStates.none)
			{
				Material newMaterial = MiniOrgan.transform.renderer.material;
				newMaterial.color = new Color(newMaterial.color.r, newMaterial.color.g, newMaterial.color.b, 0.0f);
				MiniOrgan.transform.renderer.material = newMaterial;

				endLevelState = EndLevelStates.MoingToElevtor;
				lastDirection = MoveStates.right;
				this.moveState = MoveStates.none;

				this._elevatorController.OpenGates();

				this._gearAnimationHandler.PlayAnimation(0);

			}

				else if (endLevelState == EndLevelStates.MoingToElevtor)

				{
					// Walks toward lower z and snaps onto the elevator's z on overshoot. For
					// example, at z 5.0 with the elevator at 4.98 and a step of 3 × 0.016 = 0.048,
					// z becomes 4.952, which snaps to 4.98 and starts Rotaiting90. The character
					// moves only while her z is above the elevator's.
					if (lastDirection == MoveStates.right)
					{
						if (newPosEN.z > Elevator.transform.position.z)
						{
							newPosEN.z -= speed*Time.deltaTime;

							if (newPosEN.z < Elevator.transform.position.z)
							{
								newPosEN.z = Elevator.transform.position.z;
								endLevelState = EndLevelStates.Rotaiting90;
							}
						}
					}
				}


				else if (endLevelState == EndLevelStates.Rotaiting90)

				{
					// Waits for animation state 19 to start and then to stop.
					if (this._animationController.CheckSpecificAnimationState(19))
					{
						rotate90 = true;
					}
					
					if (!this._animationController.CheckSpecificAnimationState(19) && rotate90)
					{
						endLevelState = EndLevelStates.MovingBack;
					}
				}
				
				
				else if (endLevelState == EndLevelStates.MovingBack)

				{
					// Moves toward higher x until reaching the elevator's x, snaps there and
					// starts the 180 degree turn.
					if (newPosEN.x < Elevator.transform.position.x)
					{
						newPosEN.x += speed*Time.deltaTime;
						
						if (newPosEN.x > Elevator.transform.position.x)
						{
							newPosEN.x = Elevator.transform.position.x;
							endLevelState = EndLevelStates.Rotaiting180;

							Debug.Log("q");
						}
					}
				}


				else if (endLevelState == EndLevelStates.Rotaiting180)

				{
					// Turns off both child lights once; MovingOut turns them back on.
					if (this.transform.GetChild(1).transform.GetChild(1).transform.light.enabled)
					{
						this.transform.GetChild(1).transform.GetChild(1).transform.light.enabled = false;
						this.transform.GetChild(1).transform.GetChild(2).transform.light.enabled = false;
					}



					// Same start-then-stop wait as the 90 degree turn, using state 21. Closing the
					// gates here is what lets MovingUp begin.
					if (this._animationController.CheckSpecificAnimationState(21))
					{
						rotate180 = true;
					}
					
					if (!this._animationController.CheckSpecificAnimationState(21) && rotate180)
					{
						endLevelState = EndLevelStates.MovingUp;

						this._elevatorController.CloseGates();

						Debug.Log("qa");
					}
				
				}

				else if (endLevelState == EndLevelStates.MovingUp)

				{
					Debug.Log(this._animationController.CurrentAnimation());

					// While the gates report closed, the character and the elevator root rise
					// together by 10 × deltaTime (0.2 at 0.02 s). Children 0 to 2 are then moved
					// back down by the same amount, so they keep their world height, and child 2
					// stays fixed as the target height.
					if (this._elevatorController.isGateClosed)
					{


						if (newPosEN.y < Elevator.transform.GetChild(2).transform.position.y)
						{
							var FloorSpeed = 10;
							newPosEN.y += FloorSpeed*Time.deltaTime;

							var newpos =  Elevator.transform.position;
							newpos.y += FloorSpeed*Time.deltaTime;
							Elevator.transform.position = newpos;


							newpos = Elevator.transform.GetChild(0).transform.position;
							newpos.y -= FloorSpeed*Time.deltaTime;
							Elevator.transform.GetChild(0).transform.position = newpos;

							
							newpos =  Elevator.transform.GetChild(1).transform.position;
							newpos.y -= FloorSpeed*Time.deltaTime;
							Elevator.transform.GetChild(1).transform.position = newpos;

							
							newpos =  Elevator.transform.GetChild(2).transform.position;
							newpos.y -= FloorSpeed*Time.deltaTime;
							Elevator.transform.GetChild(2).transform.position = newpos;



							// Overshooting the target snaps her onto it and opens the gates. The
							// following frames leave this branch because the gates are no longer
							// closed.
							if (newPosEN.y > Elevator.transform.GetChild(2).transform.position.y)
							{
								newPosEN.y = Elevator.transform.GetChild(2).transform.position.y;
								this._elevatorController.OpenGates();


							}
						}
					}
				
					else if (newPosEN.y == Elevator.transform.GetChild(2).transform.position.y && !this._elevatorController.isGateClosed)
					{
						endLevelState = EndLevelStates.MovingOut;
					}
				}

				else if (endLevelState == EndLevelStates.MovingOut)

				{
					// Walks toward lower x until passing child 3's x, snaps there and marks the
					// sequence Done.
					if (!this._elevatorController.isGateClosed)
					{
						newPosEN.x -= speed*Time.deltaTime;


						if (newPosEN.x < Elevator.transform.GetChild(3).transform.position.x)
						{
							newPosEN.x = Elevator.transform.GetChild(3).transform.position.x;
							endLevelState = EndLevelStates.Done;
						}
						

						if (!this.transform.GetChild(1).transform.GetChild(1).transform.light.enabled)
						{
							this.transform.GetChild(1).transform.GetChild(1).transform.light.enabled = true;
							this.transform.GetChild(1).transform.GetChild(2).transform.light.enabled = true;
						}
						
					}
				}
				
				else if (endLevelState == EndLevelStates.Done)
				{
					
					// CloseGates is called every frame until the gates report closed. The next
					// level is then requested once, and Stop halts the sequence.
					this._elevatorController.CloseGates();
					
					if (this._elevatorController.isGateClosed)
					{
						
						((Manager) GameObject.Find("SwitchLevel").GetComponent(typeof(Manager))).GoToNextLevel();
						
						endLevelState = EndLevelStates.Stop;
					}
				}

			
		}

		#endregion
		
		#region MainMotions
		else
		{
			
			if (firstLevel)
			{
				// Any key closes the organ controls bubble shown when the organ was first opened.
				if (organTutorialInside ==  OrganTutorialInside.Hidemanual && Input.anyKeyDown)
				{
					organTutorialInside = OrganTutorialInside.Done;
					this._fadeController.HideOrganControls();
				}
			}

			if (movableStaresObject != null)
			{
				// The up/down bubble is shown the first time a ladder has been found and one of
				// the ladder conditions holds. It is shown only once, since the state then leaves
				// None.
				if (!MovementRestrictionAnimationCheck() || staresFound || moveState ==  MoveStates.staresLeft || moveState == MoveStates.staresRight || moveState == MoveStates.staresMoveIdle )
				{
					if (firstLevel)
					{
						if (tutorialAction == TutorialActions.None)
						{
							this._fadeController.ShowUpDown();
							tutorialAction = TutorialActions.UpDownHide;
							lastBoubleShow = Time.time + boubleTimeDelay;
						}
					}
				}
			}


			if (firstLevel)
			{
				// The timer hides only the grab and left/right bubbles. The up/down and hold steps
				// wait for the player's actions instead.
				if (tutorialAction != TutorialActions.Done)
				{
					if   (tutorialAction != TutorialActions.None)
					{
						if (lastBoubleShow < Time.time)
						{
							if (tutorialAction == TutorialActions.HoldHide)
							{
							
								this._fadeController.HideGrabStairs();
								tutorialAction = TutorialActions.Done;
							}
							
							if ( tutorialAction == TutorialActions.RightLeftHide)
							{
							
								this._fadeController.HideLeftRight();
								tutorialAction = TutorialActions.Done;
							}
						}
					}
				}
				
				
				if (organTutorial != OrganTutorial.Done)
				{
					if (organTutorial != OrganTutorial.None)
					{
						if (lastBoubleShow < Time.time)
						{
							if (organTutorial == OrganTutorial.HideSpace)
							{
								this._fadeController.HideOrganActivation();
								organTutorial = OrganTutorial.Done;
							}
						}
					}	
				}
				
			}
			
			
			

			
			// MiniOrgan's material is rewritten every frame: alpha 0.2 while the organ is in
			// reach, and 0 otherwise.
			if (MiniOrgan != null)
			{
				if (organFound)
				{
					if (firstLevel)
					{
						if (organTutorial == OrganTutorial.None)
						{
							this._fadeController.ShowOrganActivation();
							organTutorial = OrganTutorial.HideSpace;
							lastBoubleShow = Time.time + boubleTimeDelay;
						}
					}
					
				
					Material newMaterial = MiniOrgan.transform.renderer.material;
					newMaterial.color = new Color(newMaterial.color.r, newMaterial.color.g, newMaterial.color.b, 0.2f);
					MiniOrgan.transform.renderer.material = newMaterial;
				}
				
				else if (!organFound)
				{
					if (firstLevel)
					{
						if (organTutorial == OrganTutorial.HideSpace)
						{
							this._fadeController.HideOrganActivation();
							organTutorial = OrganTutorial.Done;
							lastBoubleShow = Time.time + boubleTimeDelay;
						}
					}
					

					Material newMaterial = MiniOrgan.transform.renderer.material;
					newMaterial.color = new Color(newMaterial.color.r, newMaterial.color.g, newMaterial.color.b, 0.0f);
					MiniOrgan.transform.renderer.material = newMaterial;
				}
				
			}
			
			
			
			// With no input on the relevant axis (horizontal when walking, vertical when
			// climbing), she stands facing lastDirection. Climbing gives staresWait instead. While
			// dragging, the drag code below sets staresMoveIdle again later in the same frame.
			if ((Input.GetAxis("Horizontal") == 0 && !staresUse) || (staresUse && Input.GetAxis("Vertical") == 0))
			{
				if (this.moveState != MoveStates.checkPictures && this.moveState != MoveStates.checkPuzzle)
				{
					if (MovementRestrictionAnimationCheck())
					{
						
						if (!staresUse && moveState != MoveStates.staresMoveIdle)
						{
							if (this.lastDirection == MoveStates.left)
							{
								this.moveState = MoveStates.standLeft;
							}
							else
							{
								this.moveState = MoveStates.standRight;
							}
						}
						else
						{
							this.moveState = MoveStates.staresWait;
						}
				
					}
				}
			}
			
			
			
			
			#region MainMove
			
			
	
			
			// Positive horizontal input lowers z, so "right" is toward lower z. With input 1,
			// speed 3 and deltaTime 0.02, z drops by 0.06. A wall or hole state on that side, left
			// over from last frame's clamps, blocks the step.
			if (!staresUse)
			{
				if (!moveItNow)
				{
					if (this.moveState != MoveStates.checkPictures && this.moveState != MoveStates.checkPuzzle)
					{
						if (MovementRestrictionAnimationCheck())
						{
							if (Input.GetAxis("Horizontal") > 0)
							{
								if (this.moveState != MoveStates.wallRight && this.moveState != MoveStates.holeRight)
								{
									newPosEN.z -= Input.GetAxis("Horizontal")*speed*Time.deltaTime;
									this.moveState = MoveStates.right;
									this.lastDirection = MoveStates.right;
								}
							}
					
							else if (Input.GetAxis("Horizontal") < 0)
							{
								if (this.moveState != MoveStates.wallLeft && this.moveState != MoveStates.holeLeft)
								{
									newPosEN.z -= Input.GetAxis("Horizontal")*speed*Time.deltaTime;
									this.moveState = MoveStates.left;
									this.lastDirection = MoveStates.left;
								}
							}
	
							// Any horizontal input ends the block on climbing again after leaving
							// a ladder.
							if (justUsedStears)
							{
								if (Input.GetAxis("Horizontal") != 0)
								{
									justUsedStears = false;
								}
							}
						}
					}
				}
		
				else
				{
					// Dragging moves the ladder's z first and clamps it to its rail and to walls
					// and holes. checker then holds old minus new, so the same shift can be
					// applied to the ladder's child and to the character.
					if (this.moveState != MoveStates.checkPictures && this.moveState != MoveStates.checkPuzzle)
					{
						if (MovementRestrictionAnimationCheck())
						{
							
							var colidderPoint = movableStaresObject.transform.position;
							var checker = colidderPoint;
				
							if (Input.GetAxis("Horizontal") > 0)
							{
								if (this.moveState != MoveStates.wallRight && this.moveState != MoveStates.holeRight)
								{
									
									if (firstLevel)
									{
										if (tutorialAction == TutorialActions.RightLeftHide)
										{
											tutorialAction = TutorialActions.Done;
											this._fadeController.HideLeftRight();
										}
									}
					
									colidderPoint.z -= Input.GetAxis("Horizontal")*speed*Time.deltaTime;
									// Positive input gives staresLeft and negative input gives
									// staresRight, while lastDirection follows the walk
									// convention.
									this.moveState = MoveStates.staresLeft;
									this.lastDirection = MoveStates.right;
								}
							}
					
							else if (Input.GetAxis("Horizontal") < 0)
							{
								if (this.moveState != MoveStates.wallLeft && this.moveState != MoveStates.holeLeft)
								{
									if (firstLevel)
									{
										if (tutorialAction == TutorialActions.RightLeftHide)
										{
											tutorialAction = TutorialActions.Done;
											this._fadeController.HideLeftRight();
										}
									}
									
									
									colidderPoint.z -= Input.GetAxis("Horizontal")*speed*Time.deltaTime;
									this.moveState = MoveStates.staresRight;
									this.lastDirection = MoveStates.left;
								}
							}
					
							else if (Input.GetAxis("Horizontal") == 0)
							{
								// Holding the ladder still moves the tutorial from the grab bubble
								// to the left/right bubble.
								this.moveState = MoveStates.staresMoveIdle;

								if (firstLevel)
								{
									if (tutorialAction == TutorialActions.HoldHide)
									{
										tutorialAction = TutorialActions.RightLeftHide;
										
										this._fadeController.ShowLeftRight();
										this._fadeController.HideGrabStairs();
										lastBoubleShow = Time.time + boubleTimeDelay;
									}
								}
									
							}

							// Clamps the ladder to its rail [railMin, railMax] before the wall and
							// hole tests. Those tests read the character's own transform, so
							// touching a wall or hole replaces this z with a value built from that
							// border and her width.
							if (colidderPoint.z > railMax)
							{
								colidderPoint.z = railMax;
							}
					
							if (colidderPoint.z < railMin)
							{
								colidderPoint.z = railMin;
							}

							colidderPoint = WallCheckHorizontal(colidderPoint);
							colidderPoint = HoleCheckHorizontal(colidderPoint);

							// Example: the ladder moves from 10 to 9.94, so checker.z is 0.06. The
							// ladder is set to 9.94, child 0 gets +0.06 so it keeps its world z,
							// and the character's z drops by 0.06 to follow the ladder.
							checker = checker - colidderPoint;

							movableStaresObject.transform.position = colidderPoint;
							
							colidderPoint = movableStaresObject.transform.GetChild(0).transform.position;
							colidderPoint.z += checker.z;
							movableStaresObject.transform.GetChild(0).transform.position = colidderPoint;
							
							
							newPosEN.z -= checker.z;
						}
					}
				}
			}
	
			//CheckForPictures
	
			#endregion

		
			#region PictureFrame

			if (pictureFrameLstFound)
			{
				// The open and close blocks both run in the same frame. Opening pushes
				// nextButtonCheck 0.5 s ahead, so the close block cannot undo it at once. Holding
				// Jump toggles the frame every 0.5 s because GetButton reports a held button.
				if (Input.GetButton("Jump"))
				{
					if (!staresUse)
					{
						if (moveState == MoveStates.standLeft || moveState == MoveStates.standRight)
						{
							if (Time.time > nextButtonCheck)
							{
								nextButtonCheck = Time.time + buttonCheckDelay;
								this.moveState = MoveStates.checkPictures;
								_pictureFramePosition.ActivatePictureFrame();
							}
						}
					}
				}
			}


			if (pictureFrameLstFound && Input.GetButton("Jump"))
			{
				if (!staresUse)
				{
					if (moveState == MoveStates.checkPictures)
					{
						if (Time.time > nextButtonCheck)
						{
							nextButtonCheck = Time.time + buttonCheckDelay;
							if (lastDirection == MoveStates.left)
							{
								this.moveState = MoveStates.standLeft;
							}
							
							else
							{
								this.moveState = MoveStates.standRight;
							}
	
							_pictureFramePosition.DeActivatePictureFrame();

						}
					}
				}
			}


			// Jump while standing near the organ opens it and enters checkPuzzle. The cursor also
			// gets its own 0.5 s gate so the same press is not read there.
			if (organFound && Input.GetButton("Jump"))
			{
				if (!staresUse)
				{
					if (moveState == MoveStates.standLeft || moveState == MoveStates.standRight)
					{
						if (Time.time > nextButtonCheck)
						{
							if (firstLevel)
							{
								if (organTutorial == OrganTutorial.HideSpace)
								{
									this._fadeController.HideOrganActivation();
									organTutorial = OrganTutorial.Done;
									lastBoubleShow = Time.time + boubleTimeDelay;
								}

								if (organTutorialInside ==  OrganTutorialInside.None)
								{
									organTutorialInside = OrganTutorialInside.Hidemanual;
									this._fadeController.ShowOrganControls();
									lastBoubleShow = Time.time + boubleTimeDelay;
								}
							}
							
							nextButtonCheck = Time.time + buttonCheckDelay;
							this.moveState = MoveStates.checkPuzzle;

							this._cursorController.setnextButtoncheck = Time.time + buttonCheckDelay;
							this._mainOrganPosition.ActivateOrgan();
						}
					}
				}
			}
	
	
			#endregion
		
			#region VerticalMove

			
			//GroundCheck
			newPosEN = GroundCheck(newPosEN);

	
			

			// While dragging, the character's own wall and hole clamps run only in this narrow
			// case. When she is not dragging, they run every frame, after the walk step.
			if (moveItNow && Input.GetAxis("Horizontal") != 0 && moveState != MoveStates.up && moveState != MoveStates.down && moveState != MoveStates.staresWait && Input.GetAxis("Jump") == 0)
			{
				{
					newPosEN = WallCheckHorizontal(newPosEN);
					newPosEN = HoleCheckHorizontal(newPosEN);

					
				}
			}

			


			else
			{
				if (!moveItNow)
				{
					newPosEN = WallCheckHorizontal(newPosEN);
					
					newPosEN = HoleCheckHorizontal(newPosEN);
				}

			}






			// Vertical clamps apply only while climbing.
			if (Input.GetAxis("Vertical") != 0)
			{
				if (moveState == MoveStates.up || moveState == MoveStates.down)
				{
					newPosEN = WallCheckVertical(newPosEN);
					newPosEN = HoleCheckVertical(newPosEN);

				}
			}
			#endregion

			// These checks read the transform, which still holds the position from the start of
			// the frame, and the branches below use them at once.
			staresFound = StearsCheck();
			organFound = OrganCheck();
			pictureFrameLstFound = PictureFrameCheck();
			
			
			// Standing still also ends the block on climbing again.
			if (justUsedStears)
			{
				if (moveState == MoveStates.standLeft || moveState == MoveStates.standRight)
				{
					justUsedStears = false;
				}
			}
			
			
			
			#region UpDown

			// Vertical input with no horizontal input first walks her to staresCenterH, and any
			// overshoot is clamped. Example: z 4.9, center 5.0, step 0.06 gives 4.96, and the next
			// step reaches 5.02, which is clamped to 5.0. Both up and down move her toward the
			// center.
			if (staresFound && !staresUse && !justUsedStears && !moveItNow && this.moveState != MoveStates.checkPictures && this.moveState != MoveStates.checkPuzzle)
			{
				if (ground)
				{
					if (Input.GetAxis("Vertical") > 0 && Input.GetAxis("Horizontal") == 0)
					{
						if (newPosEN.z < staresCenterH)
						{
							float pos = newPosEN.z;
							newPosEN.z += Input.GetAxis("Vertical")*speed*Time.deltaTime;
							this.moveState = MoveStates.left;
								
							if (pos < staresCenterH)
							{
								if (newPosEN.z > staresCenterH)
								{
									newPosEN.z = staresCenterH;
								}
							}
					
							
						}
						else if (newPosEN.z > staresCenterH)
						{
							float pos = newPosEN.z;
							newPosEN.z -= Input.GetAxis("Vertical")*speed*Time.deltaTime;
							this.moveState = MoveStates.right;
								
							if (pos > staresCenterH)
							{
								if (newPosEN.z < staresCenterH)
								{
									newPosEN.z = staresCenterH;
								}
							}
						}
						
					}


					else if (Input.GetAxis("Vertical") < 0 && Input.GetAxis("Horizontal") == 0)
					{
						if (newPosEN.z < staresCenterH)
						{
							float pos = newPosEN.z;
							newPosEN.z -= Input.GetAxis("Vertical")*speed*Time.deltaTime;
							this.moveState = MoveStates.left;
								
							if (pos < staresCenterH)
							{
								if (newPosEN.z > staresCenterH)
								{
									newPosEN.z = staresCenterH;
								}
							}
					
							
						}
						else if (newPosEN.z > staresCenterH)
						{
							float pos = newPosEN.z;
							newPosEN.z += Input.GetAxis("Vertical")*speed*Time.deltaTime;
							this.moveState = MoveStates.right;
								
							if (pos > staresCenterH)
							{
								if (newPosEN.z < staresCenterH)
								{
									newPosEN.z = staresCenterH;
								}
							}
						}
						
					}



					// Exact equality works because the approach above assigns staresCenterH
					// itself. Up starts a climb only if the ladder's midpoint is above her, and
					// down only if it is below her.
					if (newPosEN.z == staresCenterH)
					{
						if (Input.GetAxis("Vertical") > 0 && Input.GetAxis("Horizontal") == 0)
						{
							if (stearCenter > newPosEN.y && ground)
							{
								if (firstLevel)
								{
									if (tutorialAction == TutorialActions.UpDownHide)
									{
										tutorialAction = TutorialActions.HoldShow;
										this._fadeController.HideUpDown();
										lastBoubleShow = Time.time + boubleTimeDelay;
									}
								}
								groundPosition = newPosEN.y;
						
								newPosEN.y += Input.GetAxis("Vertical")*verticalSpeed*Time.deltaTime;
								staresUse = true;
							
								this.moveState = MoveStates.beginStaresBottom;
							}
						}
						else if (Input.GetAxis("Vertical") < 0 && Input.GetAxis("Horizontal") == 0)
						{
							if (stearCenter < newPosEN.y && ground)
							{
								groundPosition = newPosEN.y;

								
							
								newPosEN.y += Input.GetAxis("Vertical")*verticalSpeed*Time.deltaTime;

								staresUse = true;
								this.moveState = MoveStates.beginStaresTop;
							}
						}
					}
				}
			}



			// ground stays true for the whole climb, which keeps GroundCheck from pulling her
			// down. With input 1, verticalSpeed 1.5 and deltaTime 0.02 she moves 0.03 per frame.
			if (staresFound && staresUse && !moveItNow && this.moveState != MoveStates.checkPictures && this.moveState != MoveStates.checkPuzzle)
			{
				if (ground)
				{
					if (Input.GetAxis("Vertical") > 0 && this.moveState != MoveStates.wallUp)
					{
						
						newPosEN.y += Input.GetAxis("Vertical")*verticalSpeed*Time.deltaTime;
						this.moveState = MoveStates.up;
						
						// FloorCheck tests the transform, not newPosEN. The exit at the top needs
						// her to enter a floor band first and then leave it above the ladder's
						// midpoint.
						if ((FloorCheck(newPosEN) && !goingUpFoundNextFloor))
						{
							goingUpFoundNextFloor = true;
						}
						
						else if (((!FloorCheck(newPosEN) && goingUpFoundNextFloor) && stearCenter < newPosEN.y))
						{
							if (firstLevel)
							{
								if (tutorialAction == TutorialActions.HoldShow)
								{
									tutorialAction = TutorialActions.HoldHide;
									this._fadeController.ShowGrabStairs();
									lastBoubleShow = Time.time + boubleTimeDelay;
								}
							}
							
							// Clearing ground lets GroundCheck apply one step of gravity and snap
							// her to the floor band she is in.
							ground = false;
							
							newPosEN = GroundCheck(newPosEN);
							
							staresUse = false;
							goingUpFoundNextFloor = false;

							
							justUsedStears = true;
							if (lastDirection == MoveStates.left)
							{
								this.moveState = MoveStates.foundTopLevelLeft;
							}
							else if (lastDirection == MoveStates.right)
							{
								this.moveState = MoveStates.foundTopLevelRight;
							}
						}
					}
					
					else if (Input.GetAxis("Vertical") < 0 && this.moveState != MoveStates.wallDown)
					{

						newPosEN.y += Input.GetAxis("Vertical")*verticalSpeed*Time.deltaTime;
						this.moveState = MoveStates.down;
						goingUpFoundNextFloor = false;
						// Going down, she gets off once her feet are in a floor band and below the
						// ladder's midpoint.
						if ((FloorCheck(newPosEN) && stearCenter > newPosEN.y))
						{
							ground = false;
						
							newPosEN = GroundCheck(newPosEN);

							staresUse = false;
							if (lastDirection == MoveStates.left)
							{
								this.moveState = MoveStates.foundBottomLevelLeft;
							}
							else if (lastDirection == MoveStates.right)
							{
								this.moveState = MoveStates.foundBottomLevelRight;
							}
						}
					}
				}
			}
		
			#endregion




			#region StearsPickup
			//Grab Stares

			if (!moveItNow)
			{
				if (staresFound)
				{
					if (!staresUse)
					{
						// Jump with no direction input walks her to the ladder's center, clamped
						// like the climb approach but scaled by the Jump axis.
						if (Input.GetAxis("Jump") > 0)
						{
							if (this.moveState != MoveStates.checkPictures && this.moveState != MoveStates.checkPuzzle)
							{
								if (Input.GetAxis("Vertical") == 0 && Input.GetAxis("Horizontal") == 0)
								{
									if (newPosEN.z < staresCenterH)
									{
										var pos = newPosEN.z;
										newPosEN.z += Input.GetAxis("Jump")*speed*Time.deltaTime;
										this.moveState = MoveStates.left;
								
										if (pos < staresCenterH)
										{
											if (newPosEN.z > staresCenterH)
											{
												newPosEN.z = staresCenterH;
											}
										}
									}
						
									else if (newPosEN.z > staresCenterH)
									{
										var pos = newPosEN.z;
										newPosEN.z -= Input.GetAxis("Jump")*speed*Time.deltaTime;
										this.moveState = MoveStates.right;
								
										if (pos > staresCenterH)
										{
											if (newPosEN.z < staresCenterH)
											{
												newPosEN.z = staresCenterH;
											}
										}
									}
								}
							
					
								// Once centered, the first frame of the hold starts the drag and
								// calls RemoveBorder for this ladder. FirstGrab keeps this from
								// repeating until Jump is released.
								if (newPosEN.z == staresCenterH)
								{
									if (FirstGrab)
									{
										nextButtonCheck = Time.time + buttonCheckDelay;
										moveItNow = true;
										_stareList.RemoveBorder(movableStaresObject);
										moveState = MoveStates.grabStares;
										FirstGrab = false;

									}
								}
							}
						}
					}
				}
			}

			//Release stares
			if (moveItNow)
			{
				// GetButtonUp fires on the release frame only. The stair list is then cleared and
				// rebuilt after the ladder has moved.
				if (Input.GetButtonUp("Jump"))
				{
					if (this.moveState != MoveStates.checkPictures && this.moveState != MoveStates.checkPuzzle)
					{
						FirstGrab = true;
						moveItNow = false;
						nextButtonCheck = Time.time + buttonCheckDelay;
						_stareList.ClearList();
						_stareList.CreateList();
						moveState = MoveStates.releaseStares;
					}
				}
				
				
				
			}

	
	

			#endregion
		
		
		
		}
		


		// The single write-back of every change made this frame.
		transform.position = newPosEN;
		
		#endregion
	}


	#region GroundCheck
	/// <summary>
	/// Gravity is a fixed fall of gravity × deltaTime, not an acceleration. Border[0] is a floor's
	/// top and Border[1] its bottom. Once her feet, read from the transform, lie strictly inside a
	/// band, she is placed on its top. Example: top 2, bottom 1.5, height 1 and feet at 1.98 give y
	/// = 2.5. Only the ladder exits in Update clear ground.
	/// </summary>
	private Vector3 GroundCheck(Vector3 newPos)
	{
		if (!ground)
		{
			newPos.y -= gravity*Time.deltaTime;
			foreach (var Border in this._floorList.Borders.Values)
			{
				if (gameObject.transform.position.y - gameObject.transform.lossyScale.y/2 < Border[0])
				{
					if (gameObject.transform.position.y - gameObject.transform.lossyScale.y/2 > Border[1])
					{
						newPos.y = Border[0] + gameObject.transform.lossyScale.y/2;
						ground = true;
					}
				}
			}
		}
		return newPos;
	}
	#endregion


	#region StearsCheckHorizontal

	//Funk for object contact
	private Vector3 StaresCheckHorizontal(Vector3 newPos)
	{
		float centerO = 0;
		foreach (var Border in this._stareList.Borders.Values)
		{
			if (gameObject.transform.position.y < Border[4])
			{
				if (gameObject.transform.position.y > Border[5])
				{
					centerO = (Border[0] + Border[1])/2;
					if (gameObject.transform.position.z + gameObject.transform.lossyScale.x/2 < centerO)
					{
						if (gameObject.transform.position.z + gameObject.transform.lossyScale.x/2 > Border[1])
						{
							newPos.z = Border[1] - gameObject.transform.lossyScale.x/2;
							moveState = MoveStates.wallLeft;
							continue;
						}
					}
					
					if (gameObject.transform.position.z - gameObject.transform.lossyScale.x/2 > centerO)
					{
						if (gameObject.transform.position.z - gameObject.transform.lossyScale.x/2 < Border[0])
						{
							newPos.z = Border[0] + gameObject.transform.lossyScale.x/2;
							moveState = MoveStates.wallRight;
						}
					}
				}
			}
		}
		return newPos;
	}
	#endregion

	#region WallCheckHorizontal

	//Funk for object contact
	private Vector3 WallCheckHorizontal(Vector3 newPos)
	{
		float centerO = 0;
		foreach (var Border in this._wallList.Borders.Values)
		{
			if (gameObject.transform.position.y < Border[2])
			{
				if (gameObject.transform.position.y > Border[3])
				{
					centerO = (Border[0] + Border[1])/2;
					if (gameObject.transform.position.z + gameObject.transform.lossyScale.x/2 < centerO)
					{
						if (gameObject.transform.position.z + gameObject.transform.lossyScale.x/2 > Border[1])
						{
							newPos.z = Border[1] - gameObject.transform.lossyScale.x/2;
							moveState = MoveStates.wallLeft;
							continue;
						}
					}
					
					if (gameObject.transform.position.z - gameObject.transform.lossyScale.x/2 > centerO)
					{
						if (gameObject.transform.position.z - gameObject.transform.lossyScale.x/2 < Border[0])
						{
							newPos.z = Border[0] + gameObject.transform.lossyScale.x/2;
							moveState = MoveStates.wallRight;
						}
					}
				}
			}
		}
		return newPos;
	}
	#endregion


	#region WallCheckVertical
	/// <summary>
	/// Walls are split at their mid height. Feet above the middle but below the top put her on top
	/// with wallDown. A head below the middle but above the bottom pushes her under with wallUp.
	/// The z test uses her center, not her width.
	/// </summary>
	private Vector3 WallCheckVertical(Vector3 newPos)
	{
		float centerO = 0;
		foreach (var Border in this._wallList.Borders.Values)
		{
			centerO = (Border[2] + Border[3])/2;
			if (gameObject.transform.position.y - gameObject.transform.lossyScale.y/2 > centerO)
			{
				if (gameObject.transform.position.z < Border[0])
				{
					if (gameObject.transform.position.z > Border[1])
					{
						if (gameObject.transform.position.y - gameObject.transform.lossyScale.y/2 < Border[2])
						{
							newPos.y = Border[2] + gameObject.transform.lossyScale.y/2;
							moveState = MoveStates.wallDown;
						}
					}
				}
			}
			else if (gameObject.transform.position.y + gameObject.transform.lossyScale.y/2 < centerO)
			{
				if (gameObject.transform.position.z < Border[0])
				{
					if (gameObject.transform.position.z > Border[1])
					{
						if (gameObject.transform.position.y + gameObject.transform.lossyScale.y/2 > Border[3])
						{
							newPos.y = Border[3] - gameObject.transform.lossyScale.y/2;
							moveState = MoveStates.wallUp;
						}
					}
				}
			}
		}
		return newPos;
	}
	#endregion


	#region HoleCheckHorizontal

	//Funk for object contact
	private Vector3 HoleCheckHorizontal(Vector3 newPos)
	{
		float centerO = 0;
		foreach (var Border in this._holeList.Borders.Values)
		{
			if (gameObject.transform.position.y < Border[2])
			{
				if (gameObject.transform.position.y > Border[3])
				{
					centerO = (Border[0] + Border[1])/2;
					if (gameObject.transform.position.z + gameObject.transform.lossyScale.x/2 < centerO)
					{
						if (gameObject.transform.position.z + gameObject.transform.lossyScale.x/2 > Border[1])
						{
							newPos.z = Border[1] - gameObject.transform.lossyScale.x/2;
							moveState = MoveStates.holeLeft;
							continue;
						}
					}
					
					if (gameObject.transform.position.z - gameObject.transform.lossyScale.x/2 > centerO)
					{
						if (gameObject.transform.position.z - gameObject.transform.lossyScale.x/2 < Border[0])
						{
							newPos.z = Border[0] + gameObject.transform.lossyScale.x/2;
							moveState = MoveStates.holeRight;
						}
					}
				}
			}
		}
		return newPos;
	}
	#endregion



	#region HoleCheckVertical
	/// <summary>
	/// Same vertical clamp as WallCheckVertical over the hole list, setting holeDown or holeUp.
	/// </summary>
	private Vector3 HoleCheckVertical(Vector3 newPos)
	{
		float centerO = 0;
		foreach (var Border in this._holeList.Borders.Values)
		{
			centerO = (Border[2] + Border[3])/2;
			if (gameObject.transform.position.y - gameObject.transform.lossyScale.y/2 > centerO)
			{
				if (gameObject.transform.position.z < Border[0])
				{
					if (gameObject.transform.position.z > Border[1])
					{
						if (gameObject.transform.position.y - gameObject.transform.lossyScale.y/2 < Border[2])
						{
							newPos.y = Border[2] + gameObject.transform.lossyScale.y/2;
							moveState = MoveStates.holeDown;
						}
					}
				}
			}
			else if (gameObject.transform.position.y + gameObject.transform.lossyScale.y/2 < centerO)
			{
				if (gameObject.transform.position.z < Border[0])
				{
					if (gameObject.transform.position.z > Border[1])
					{
						if (gameObject.transform.position.y + gameObject.transform.lossyScale.y/2 > Border[3])
						{
							newPos.y = Border[3] - gameObject.transform.lossyScale.y/2;
							moveState = MoveStates.holeUp;
						}
					}
				}
			}
		}
		return newPos;
	}
	#endregion

	
	#region FloorCheck
	/// <summary>
	/// Uses the transform rather than its argument, and its lower bound is inclusive, unlike
	/// GroundCheck. True if her feet are inside any floor band.
	/// </summary>
	private bool FloorCheck(Vector3 newPos)
	{
		bool found = false;
		foreach (var Border in this._floorList.Borders)
		{
			if (gameObject.transform.position.y - gameObject.transform.lossyScale.y/2 < Border.Value[0])
			{
				if (gameObject.transform.position.y - gameObject.transform.lossyScale.y/2 >= Border.Value[1])
				{
					found = true;

				}
			}
		}
		return found;
	}
	#endregion

	#region PictureFrameCheck
	/// <summary>
	/// Its result sets pictureFrameLstFound each frame, beside the ladder and organ checks.
	/// </summary>
	private bool PictureFrameCheck()
	{
		bool found = false;
		// checkingSize holds z between [1] and [0] and y between [3] and [2], and all bounds are
		// strict.
		if (gameObject.transform.position.y < _mainPictureController.checkingSize[2])
		{
			if (gameObject.transform.position.y > _mainPictureController.checkingSize[3])
			{
				if (gameObject.transform.position.z > _mainPictureController.checkingSize[1])
				{
					if (gameObject.transform.position.z < _mainPictureController.checkingSize[0])
					{
						found = true;
					}
				}
			}
		}
		return found;
	}
	#endregion

	/// <summary>
	/// Uses the same strict checkingSize box as the picture check, on the organ trigger. Its result
	/// drives MiniOrgan's alpha and organ activation with Jump.
	/// </summary>
	private bool OrganCheck()
	{
		bool found = false;
		if (gameObject.transform.position.y < _organInGamePosition.checkingSize[2])
		{
			if (gameObject.transform.position.y > _organInGamePosition.checkingSize[3])
			{
				if (gameObject.transform.position.z > _organInGamePosition.checkingSize[1])
				{
					if (gameObject.transform.position.z < _organInGamePosition.checkingSize[0])
					{
						found = true;
					}
				}
			}
		}
		return found;
	}
	
	/// <summary>
	/// Layout: z in [1..0], x in [3..2], y in [5..4], rail limits in [6] and [7]. If several
	/// ladders overlap, the last one in iteration order wins. It is only searched while grounded
	/// and not dragging a ladder, so the ladder she drags stays the one she moves.
	/// </summary>
	private bool StearsCheck()
	{
		bool found = false;
		// While a ladder is dragged it returns false, so the climb and grab-approach branches stay
		// off.
		if (ground && !moveItNow)
		{
			foreach (var Border in this._stareList.Borders)
			{

				if (gameObject.transform.position.z < Border.Value[0])
				{
					if (gameObject.transform.position.z > Border.Value[1])
					{
						if (gameObject.transform.position.x > Border.Value[3])
						{
							if (gameObject.transform.position.x < Border.Value[2])
							{
								if (gameObject.transform.position.y > Border.Value[5])
								{
									if (gameObject.transform.position.y < Border.Value[4])
									{
										found = true;
										stearCenter = (Border.Value[4] + Border.Value[5])/2;

										railMax = Border.Value[6];
										railMin = Border.Value[7];
										movableStaresObject = Border.Key;

										// The horizontal target comes from the ladder object's z,
										// not from the midpoint of its border.
										staresCenterH = movableStaresObject.transform.position.z;
									}
								}
							}
						}
					}
				}
			}
		}
		return found;
	}

	/// <summary>
	/// Returns false while any of the six grab, release or get-off animations is playing. All six
	/// are checked, with no early return.
	/// </summary>
	private bool MovementRestrictionAnimationCheck()
	{
		bool b = true;
		if (this._animationController.CheckSpecificAnimationState(leftGrabStaresAnimationNumber))
		{
			b = false;
		}
		
		if (this._animationController.CheckSpecificAnimationState(rightGrabStaresAnimationNumber))
		{
			b = false;
		}
		
		if (this._animationController.CheckSpecificAnimationState(leftReleaseStaresAnimationNumber))
		{
			b = false;
		}
		
		if (this._animationController.CheckSpecificAnimationState(rightReleaseStaresAnimationNumber))
		{
			b = false;
		}
		
		if (this._animationController.CheckSpecificAnimationState(rightgetOfStaresAnimation))
		{
			b = false;
		}
		
		if (this._animationController.CheckSpecificAnimationState(leftgetOfStaresAnimation))
		{
			b = false;
		}
		
		return b;
		
	}

	/// <summary>
	/// Marks all three tutorial sequences Done. Every bubble call in Update waits on an earlier
	/// state, so none runs afterward.
	/// </summary>
	public void TutorialOff()
	{
		this.tutorialAction = TutorialActions.Done;
		this.organTutorial = OrganTutorial.Done;
		this.organTutorialInside = OrganTutorialInside.Done;
	}
	
	
	
	/// <summary>
	/// Acts only while the organ is open (checkPuzzle) and hands the skip to the cursor controller.
	/// </summary>
	public void LoadNextLevelFast()
	{
		if (this.moveState == MoveStates.checkPuzzle)
		{
			this._cursorController.CheatNextLevel();
		}
	}
}
