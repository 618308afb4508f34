/*
 * Slices the default clip of every Animation on this object and its children into 25 named frame
 * ranges, then plays, stops, reverses and queries those ranges by index. Start collects the
 * Animation components into theAnimations, fills animationNames in a fixed order, and calls
 * AddClip on each component with the start and end frame pairs set in the Inspector. The position
 * of a name in animationNames is the integer index the public methods take, so a caller passes 0
 * for "RunRight", 14 for "HitWallRight" and so on. The public methods loop over every collected
 * component so they stay in step. Before Start has run, StopAnimation, PlayAnimation and
 * ReverseAnimation do nothing, the two checks return false and CurrentAnimation returns "none".
 */
using UnityEngine;
using System.Collections.Generic;

public class AnimationController : MonoBehaviour {

	//runright
	public int RunRS =0;
	/// <summary>
	/// Each S/E pair is the first and last frame of the default clip for one named range. RunRS = 0
	/// with RunRE = 24 would make "RunRight" cover frames 0 through 24, and a pair left unset stays
	/// 0 and 0.
	/// </summary>
	public int RunRE;

	//runleft
	public int RunLS;
	public int RunLE;

	//idleright
	public int IdleRS;
	public int IdleRE;

	//idleleft
	public int IdleLS;
	public int IdleLE;

	//Wall Walk Left
	public int WallLeftS;
	public int WallLeftE;

	//Wall Walk Right
	public int WallRightS;
	public int WallRightE;

	//Turn left
	public int TurnLeftS;
	public int TurnLeftE;

	//Turn right
	public int TurnRightS;
	public int TurnRightE;

	//Wall Walk Up
	public int MoveUpS;
	public int MoveUpE;

	//Wall Walk Down
	public int MoveDownS;
	public int MoveDownE;

	//Move Stares Left
	public int MoveSLeftS;
	public int MoveSLeftE;	
		
	//Move Stares Right
	public int MoveSRightS;
	public int MoveSRightE;	
	
	//Release Stares Left
	public int ReleaseSLS;
	public int ReleaseSLE;
	
	//Release Stares Right
	public int ReleaseSRS;
	public int ReleaseSRE;
		
	//Hit wall right
	public int HitWallRightS;
	public int HitWallRightE;

	//Hit wall Left
	public int HitWallLeftS;
	public int HitWallLeftE;

	//Get off stares right
	public int GetOffStaresRightS;
	public int GetOffStaresRightE;

	//Get off stares left
	public int GetOffStaresLeftS;
	public int GetOffStaresLeftE;

	//stares idle
	public int StaresIdleS;
	public int StaresIdleE;
	
	//Turn back 90 
	public int TurnBack90S;
	public int TurnBack90E;
	
	//Walk Back
	public int WalkBackS;
	public int WalkBackE;

	//Turn back 180
	public int TurnBack180S;
	public int TurnBack180E;

	//Idle Elevator
	public int IdleElevatorS;
	public int IdleElevatorE;

	public int GrabIdleS;
	public int GrabIdleE;
	
	//Go Back
	public int GoBackS;
	public int GoBackE;
	

	/// <summary>
	/// Position in this list is the index PlayAnimation, ReverseAnimation and
	/// CheckSpecificAnimationState take, so the order filled in Start is the contract with callers.
	/// </summary>
	List<string> animationNames = new List<string>();
	/// <summary>
	/// Every Animation found under this GameObject at Start; all playback calls fan out over this
	/// list.
	/// </summary>
	List<Animation> theAnimations = new List<Animation>();
	
	// Use this for initialization
	void Start () {
		//this is the list of 'children' animations in the main character
		Component[] theseAnimations = gameObject.GetComponentsInChildren(typeof(Animation));
		
		// GetComponentsInChildren includes the Animation on this object as well as those on its
		// children, and the cast holds because only Animation components are returned.
		foreach(Component thisAnimation in theseAnimations)
		{
			theAnimations.Add( (Animation) thisAnimation);
		}
		
		//assign the names to the index
		animationNames.Add( "RunRight" );
		animationNames.Add( "RunLeft" );
		animationNames.Add( "IdleRight" );
		animationNames.Add( "IdleLeft" );
		animationNames.Add( "WallLeft" );
		animationNames.Add( "WallRight" );
		animationNames.Add( "TurnLeft" );
		animationNames.Add( "TurnRight" );
		animationNames.Add( "MoveUp" );
		animationNames.Add( "MoveDown" );
		animationNames.Add( "MoveSL" );
		animationNames.Add( "MoveSR" );
		animationNames.Add( "ReleaseL" );
		animationNames.Add( "ReleaseR" );
		animationNames.Add( "HitWallRight" );
		animationNames.Add( "HitWallLeft" );
		animationNames.Add( "GetOffStaresRight" );
		animationNames.Add( "GetOffStaresLeft" );
		animationNames.Add("StaresIdle");
		animationNames.Add("TurnBack90");
		animationNames.Add("WalkBack");
		animationNames.Add("TurnBack180");
		animationNames.Add("IdleElevator");
		animationNames.Add("GrabIdle");
		animationNames.Add("GoBack");
		
		// AddClip copies the frame range S to E of each component's default clip under the given
		// name, adding 25 named states per component. The index into animationNames must line up
		// with its matching S/E pair, or a name gets the wrong frames.
		foreach(Animation thisAnimation in theAnimations)	
		{
			//setup the animation names
			thisAnimation.AddClip(thisAnimation.clip, animationNames[0], RunRS, RunRE);
			thisAnimation.AddClip(thisAnimation.clip, animationNames[1], RunLS, RunLE);
			thisAnimation.AddClip(thisAnimation.clip, animationNames[2], IdleRS, IdleRE);
			thisAnimation.AddClip(thisAnimation.clip, animationNames[3], IdleLS, IdleLE);
			thisAnimation.AddClip(thisAnimation.clip, animationNames[4], WallLeftS, WallLeftE);
			thisAnimation.AddClip(thisAnimation.clip, animationNames[5], WallRightS, WallRightE);
			thisAnimation.AddClip(thisAnimation.clip, animationNames[6], TurnLeftS, TurnLeftE);
			thisAnimation.AddClip(thisAnimation.clip, animationNames[7], TurnRightS, TurnRightE);
			thisAnimation.AddClip(thisAnimation.clip, animationNames[8], MoveUpS, MoveUpE);
			thisAnimation.AddClip(thisAnimation.clip, animationNames[9], MoveDownS, MoveDownE);
			thisAnimation.AddClip(thisAnimation.clip, animationNames[10], MoveSLeftS, MoveSLeftE);
			thisAnimation.AddClip(thisAnimation.clip, animationNames[11], MoveSRightS, MoveSRightE);
			thisAnimation.AddClip(thisAnimation.clip, animationNames[12], ReleaseSLS, ReleaseSLE);
			thisAnimation.AddClip(thisAnimation.clip, animationNames[13], ReleaseSRS, ReleaseSRE);
			thisAnimation.AddClip(thisAnimation.clip, animationNames[14], HitWallRightS, HitWallRightE);
			thisAnimation.AddClip(thisAnimation.clip, animationNames[15], HitWallLeftS, HitWallLeftE);
			thisAnimation.AddClip(thisAnimation.clip, animationNames[16], GetOffStaresRightS, GetOffStaresRightE);
			thisAnimation.AddClip(thisAnimation.clip, animationNames[17], GetOffStaresLeftS, GetOffStaresLeftE);
			thisAnimation.AddClip(thisAnimation.clip, animationNames[18], StaresIdleS, StaresIdleE);
			thisAnimation.AddClip(thisAnimation.clip, animationNames[19], TurnBack90S, TurnBack90E);
			thisAnimation.AddClip(thisAnimation.clip, animationNames[20], WalkBackS, WalkBackE);
			thisAnimation.AddClip(thisAnimation.clip, animationNames[21], TurnBack180S, TurnBack180E);
			thisAnimation.AddClip(thisAnimation.clip, animationNames[22], IdleElevatorS, IdleElevatorE);
			thisAnimation.AddClip(thisAnimation.clip, animationNames[23], GrabIdleS, GrabIdleE);
			thisAnimation.AddClip(thisAnimation.clip, animationNames[24], GoBackS, GoBackE);
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	//clear all animations
	public void ClearAnimationList()
	{
		// The loop header uses this object's own Animation, not the list.
		for(var i=0; i<animation.GetClipCount(); i++)
		{
			// Removes every named clip from every collected Animation. The inner pass stops early
			// once this object's own Animation reports no clips, and the outer loop then exits on
			// the same count.
			for(var j=0; j<animationNames.Count; j++)
			{
				foreach(Animation thisAnimation in theAnimations)
				{
					thisAnimation.RemoveClip(animationNames[j]);
				}
				if(animation.GetClipCount() == 0)
					break;
			}
		}
	}
	
	/// <summary>
	/// Stops every clip on each collected component, not only the named ranges.
	/// </summary>
	public void StopAnimation()
	{
		foreach(Animation thisAnimation in theAnimations)
		{
			thisAnimation.Stop();
		}
	}
	
	/// <summary>
	/// Only components currently playing clip i are changed: its speed sign flips (1 becomes -1, -1
	/// becomes 1), Play runs it again in the new direction, and the new speed is logged. An i
	/// outside 0 to 24 throws once a component is reached.
	/// </summary>
	public void ReverseAnimation(int i)
	{
		foreach(Animation thisAnimation in theAnimations)
		{
			if(thisAnimation.IsPlaying(animationNames[i]))
			{
				thisAnimation[animationNames[i]].speed = thisAnimation[animationNames[i]].speed * -1;
				thisAnimation.Play(animationNames[i]);
				
				Debug.Log(thisAnimation[animationNames[i]].speed.ToString());
			}
		}
	}
	
	/// <summary>
	/// True when any collected component is playing any clip; the loop visits them all without
	/// stopping early, and an empty list gives false.
	/// </summary>
	public bool CheckAnimationState()
	{
		bool anim = false;
		foreach(Animation thisAnimation in theAnimations)
		{
			if(thisAnimation.isPlaying== true)
				anim = true;
		}
		return anim;		
	}
	
	/// <summary>
	/// Same scan as CheckAnimationState, limited to the clip at index i. The name lookup happens
	/// inside the loop, so with no components even an out-of-range i returns false.
	/// </summary>
	public bool CheckSpecificAnimationState(int i)
	{
		bool anim = false;
		foreach(Animation thisAnimation in theAnimations)
		{
			if(thisAnimation.IsPlaying(animationNames[i]))
				anim = true;
		}
		return anim;		
	}
	
	/// <summary>
	/// Stops each component, then queues clip i with CompleteOthers; because Stop has just ended
	/// everything on that component, the queued clip has nothing to wait for.
	/// </summary>
	public void PlayAnimation(int i)
	{
		foreach(Animation thisAnimation in theAnimations)
		{
			thisAnimation.Stop();
			thisAnimation.PlayQueued(animationNames[i], QueueMode.CompleteOthers);
		}
	}
	
	/// <summary>
	/// Returns the name of the last collected component that is playing anything, which is the
	/// component's object name rather than a clip name, or "none" when nothing plays.
	/// </summary>
	public string CurrentAnimation()
	{
		string currentAnimation = "none";
		foreach(Animation thisAnimation in theAnimations)
		{
			if(thisAnimation.isPlaying== true)
				currentAnimation = thisAnimation.name;
		}
		
		return currentAnimation;
	}
}
