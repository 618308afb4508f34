/*
 * Picks the character's clip each frame from its movement state. Start finds SimpleMove and
 * AnimationController on the same object. Update then checks SimpleMove.CharacterMoveStates, and
 * afterward myEndLevelState, against each case and passes a fixed index into AnimationController's
 * name list; for example, standLeft uses 2, "IdleRight". Each case restarts playback only when its
 * clip is not already playing, so a steady state keeps one clip running instead of restarting it
 * every frame. States with empty blocks, and a grab or release whose last direction is neither
 * left nor right, leave the current clip running.
 */
using UnityEngine;

public class MainCharacterAnimations : MonoBehaviour {

	private SimpleMove _simpleMove;
	AnimationController animationHandler;
	
	// Use this for initialization
	void Start () {
		// transform.GetComponent and gameObject.GetComponent both search this same GameObject;
		// _simpleMove has no null check, and every case in Update reads it.
		_simpleMove = (SimpleMove)transform.GetComponent(typeof(SimpleMove));	
		animationHandler = (AnimationController) gameObject.GetComponent(typeof(AnimationController));
		// A missing controller is only logged; Start does not disable this component.
		if(animationHandler==null)
		{
			Debug.LogError("You need to attach an animation controller!");
		}
	}
	
	// Update is called once per frame
	void Update () {
		//State machine:
		//RunRight
		if(_simpleMove.CharacterMoveStates == SimpleMove.MoveStates.left)
		{
			// This guard keeps the clip from restarting each frame: once index 0 is playing, later
			// frames in state left skip the Stop and Play pair.
			if(!animationHandler.CheckSpecificAnimationState(0))
			{
				animationHandler.StopAnimation();
				animationHandler.PlayAnimation(0);
			}
		}
		
		//RunLeft
		if(_simpleMove.CharacterMoveStates == SimpleMove.MoveStates.right)
		{
			if(!animationHandler.CheckSpecificAnimationState(1))
			{
				animationHandler.StopAnimation();
				animationHandler.PlayAnimation(1);
			}
		}
		
		//IdleRight
		if(_simpleMove.CharacterMoveStates == SimpleMove.MoveStates.standLeft)
		{
			if(!animationHandler.CheckSpecificAnimationState(2))
			{
				animationHandler.StopAnimation();
				animationHandler.PlayAnimation(2);
			}
		}
		
		//IdleLeft
		if(_simpleMove.CharacterMoveStates == SimpleMove.MoveStates.standRight)
		{
			if(!animationHandler.CheckSpecificAnimationState(3))
			{
				animationHandler.StopAnimation();
				animationHandler.PlayAnimation(3);
			}
		}
		
		//wall left
		if(_simpleMove.CharacterMoveStates == SimpleMove.MoveStates.wallLeft)
		{
			// wallLeft maps to index 15, "HitWallLeft", and wallRight below to 14, "HitWallRight".
			// The WallLeft and WallRight ranges at 4 and 5 are played for holeLeft and holeRight
			// further down.
			if(!animationHandler.CheckSpecificAnimationState(15))
			{
				animationHandler.StopAnimation();
				animationHandler.PlayAnimation(15);
			}
		}
		
		//wall right
		if(_simpleMove.CharacterMoveStates == SimpleMove.MoveStates.wallRight)
		{
			if(!animationHandler.CheckSpecificAnimationState(14))
			{
				animationHandler.StopAnimation();
				animationHandler.PlayAnimation(14);
			}
		}
		
		//wall up
		if(_simpleMove.CharacterMoveStates == SimpleMove.MoveStates.up)
		{
			// up and down play MoveUp (8) and MoveDown (9).
			if(!animationHandler.CheckSpecificAnimationState(8))
			{
				animationHandler.StopAnimation();
				animationHandler.PlayAnimation(8);
			}
		}
		
		//wall down
		if(_simpleMove.CharacterMoveStates == SimpleMove.MoveStates.down)
		{
			if(!animationHandler.CheckSpecificAnimationState(9))
			{
				animationHandler.StopAnimation();
				animationHandler.PlayAnimation(9);
			}
		}
		
		//move up stares
		if(_simpleMove.CharacterMoveStates == SimpleMove.MoveStates.wallUp)
		{
		}
		
		//move down stares
		if(_simpleMove.CharacterMoveStates == SimpleMove.MoveStates.wallDown)
		{
		}
		
		//stares wait
		if(_simpleMove.CharacterMoveStates == SimpleMove.MoveStates.staresWait)
		{
			// staresWait plays 18, "StaresIdle".
			if(!animationHandler.CheckSpecificAnimationState(18))
			{
				animationHandler.StopAnimation();
				animationHandler.PlayAnimation(18);
			}
		}
		
		//move right stares
		if(_simpleMove.CharacterMoveStates == SimpleMove.MoveStates.staresRight)
		{
			// staresRight plays 11 ("MoveSR") and staresLeft plays 10 ("MoveSL").
			if(!animationHandler.CheckSpecificAnimationState(11))
			{
				animationHandler.StopAnimation();
				animationHandler.PlayAnimation(11);
			}
		}
		
		//move left stares
		if(_simpleMove.CharacterMoveStates == SimpleMove.MoveStates.staresLeft)
		{
			if(!animationHandler.CheckSpecificAnimationState(10))
			{
				animationHandler.StopAnimation();
				animationHandler.PlayAnimation(10);
			}
		}
		
		//found top level
		if(_simpleMove.CharacterMoveStates == SimpleMove.MoveStates.foundTopLevelLeft)
		{
			// Top and bottom arrivals share clips: both left cases play 17, "GetOffStaresLeft",
			// and both right cases play 16, "GetOffStaresRight".
			if(!animationHandler.CheckSpecificAnimationState(17))
			{
				animationHandler.StopAnimation();
				animationHandler.PlayAnimation(17);
			}
		}
		
	
		//found top level
		if(_simpleMove.CharacterMoveStates == SimpleMove.MoveStates.foundTopLevelRight)
		{
			if(!animationHandler.CheckSpecificAnimationState(16))
			{
				animationHandler.StopAnimation();
				animationHandler.PlayAnimation(16);
			}
		}
		
		//found bottom level
		if(_simpleMove.CharacterMoveStates == SimpleMove.MoveStates.foundBottomLevelLeft)
		{
			if(!animationHandler.CheckSpecificAnimationState(17))
			{
				animationHandler.StopAnimation();
				animationHandler.PlayAnimation(17);
			}
		}
		
		//found bottom level
		if(_simpleMove.CharacterMoveStates == SimpleMove.MoveStates.foundBottomLevelRight)
		{
			if(!animationHandler.CheckSpecificAnimationState(16))
			{
				animationHandler.StopAnimation();
				animationHandler.PlayAnimation(16);
			}
		}
		
		//begin stares top
		if(_simpleMove.CharacterMoveStates == SimpleMove.MoveStates.beginStaresTop)
		{
		}

		//begin stares bottom
		if(_simpleMove.CharacterMoveStates == SimpleMove.MoveStates.beginStaresBottom)
		{
		}
		
		//grab stares
		if(_simpleMove.CharacterMoveStates == SimpleMove.MoveStates.grabStares)
		{
			// grabStares picks TurnLeft (6) or TurnRight (7) from CharacterLastDirection; any
			// other last direction leaves the current clip alone.
			if(_simpleMove.CharacterLastDirection == SimpleMove.MoveStates.left)
			{
				if(!animationHandler.CheckSpecificAnimationState(6))
				{
					animationHandler.StopAnimation();
					animationHandler.PlayAnimation(6);
				}
			}
			
			else if(_simpleMove.CharacterLastDirection == SimpleMove.MoveStates.right)
			{
				if(!animationHandler.CheckSpecificAnimationState(7))
				{
					animationHandler.StopAnimation();
					animationHandler.PlayAnimation(7);
				}
			}
		}
		
		//stares idle
		if(_simpleMove.CharacterMoveStates == SimpleMove.MoveStates.staresMoveIdle)
		{
			// staresMoveIdle plays 23, "GrabIdle", rather than the StaresIdle range at 18.
			if(!animationHandler.CheckSpecificAnimationState(23))
			{
				animationHandler.StopAnimation();
				animationHandler.PlayAnimation(23);
			}
		}
		
		//release stares
		if(_simpleMove.CharacterMoveStates == SimpleMove.MoveStates.releaseStares)
		{
			// Same direction split as grabStares, here with ReleaseL (12) and ReleaseR (13).
			if(_simpleMove.CharacterLastDirection == SimpleMove.MoveStates.left)
			{
				if(!animationHandler.CheckSpecificAnimationState(12))
				{
					animationHandler.StopAnimation();
					animationHandler.PlayAnimation(12);
				}
			}
			
			else if(_simpleMove.CharacterLastDirection == SimpleMove.MoveStates.right)
			{
				if(!animationHandler.CheckSpecificAnimationState(13))
				{
					animationHandler.StopAnimation();
					animationHandler.PlayAnimation(13);
				}
			}
		}
		
		//check pictures
		if(_simpleMove.CharacterMoveStates == SimpleMove.MoveStates.checkPictures)
		{
		}
	
		//check puzzle
		if(_simpleMove.CharacterMoveStates == SimpleMove.MoveStates.checkPuzzle)
		{
		}
		
		//move wall left
		if(_simpleMove.CharacterMoveStates == SimpleMove.MoveStates.holeLeft)
		{
			// holeLeft and holeRight play WallLeft (4) and WallRight (5).
			if(!animationHandler.CheckSpecificAnimationState(4))
			{
				animationHandler.StopAnimation();
				animationHandler.PlayAnimation(4);
			}
		}
		
		//move wall right
		if(_simpleMove.CharacterMoveStates == SimpleMove.MoveStates.holeRight)
		{
			if(!animationHandler.CheckSpecificAnimationState(5))
			{
				animationHandler.StopAnimation();
				animationHandler.PlayAnimation(5);
			}
		}
		
		//move wall down
		if(_simpleMove.CharacterMoveStates == SimpleMove.MoveStates.holeDown)
		{
		}
		
		//move wall up
		if(_simpleMove.CharacterMoveStates == SimpleMove.MoveStates.holeUp)
		{
		}
		
		//MoveStares Rotating Animation
		if(_simpleMove.myEndLevelState == SimpleMove.EndLevelStates.Rotaiting90)
		{
			// The end-level checks run after the move-state checks and independently of them. If a
			// move state and an end-level state both match, in each frame the move-state block
			// finds its clip stopped and restarts it, then this block stops it and plays its own.
			// The end-level clip is the one left playing.
			if(!animationHandler.CheckSpecificAnimationState(19))
			{
				animationHandler.StopAnimation();
				animationHandler.PlayAnimation(19);
			}
		}
		
		
		//MoveStares Rotating Animation
		if(_simpleMove.myEndLevelState == SimpleMove.EndLevelStates.Rotaiting180)
		{
			// Rotaiting180 plays 21, "TurnBack180", while Rotaiting90 above plays 19,
			// "TurnBack90".
			if(!animationHandler.CheckSpecificAnimationState(21))
			{
				animationHandler.StopAnimation();
				animationHandler.PlayAnimation(21);
			}
		}
		
		//MoveStares Moving Back Animation
		if(_simpleMove.myEndLevelState == SimpleMove.EndLevelStates.MovingBack)
		{
			// MovingBack plays 20, "WalkBack".
			if(!animationHandler.CheckSpecificAnimationState(20))
			{
				animationHandler.StopAnimation();
				animationHandler.PlayAnimation(20);
			}
		}
		
		if(_simpleMove.myEndLevelState == SimpleMove.EndLevelStates.MovingUp)
		{
			// MovingUp plays 22, "IdleElevator".
			if(!animationHandler.CheckSpecificAnimationState(22))
			{
				animationHandler.StopAnimation();
				animationHandler.PlayAnimation(22);
			}
		}
		
		if(_simpleMove.myEndLevelState == SimpleMove.EndLevelStates.MoingToElevtor)
		{
			// MoingToElevtor plays index 1, the "RunLeft" range, which is also the clip the right
			// move state plays.
			if(!animationHandler.CheckSpecificAnimationState(1))
			{
				animationHandler.StopAnimation();
				animationHandler.PlayAnimation(1);
			}
		}
		
		if(_simpleMove.myEndLevelState == SimpleMove.EndLevelStates.MovingOut)
		{
			// MovingOut plays 24, "GoBack", the last entry in the controller's name list.
			if(!animationHandler.CheckSpecificAnimationState(24))
			{
				animationHandler.StopAnimation();
				animationHandler.PlayAnimation(24);
			}
		}
	}
}
