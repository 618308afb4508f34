/*
 * Plays the character's footstep, stair, idle, wall-hit, fall and pickup sounds by polling the
 * Lady's SimpleMove state, CollectPictures flag and AnimationController every frame. Most sounds
 * fire only on frames where CheckSpecificAnimationState for the matching index returns false, so
 * that call decides how often they repeat. FixedUpdate counts physics ticks while walking or on
 * stairs and, after maxWalkCount or maxStairCount ticks, plays a second step on a separate source.
 * Each Play helper picks a random clip and a random volume between its min and max.
 */
using UnityEngine;

public class MainCharacterSounds : MonoBehaviour 
{
	private SimpleMove _simpleMove;
	private CollectPictures _collectPictures;
	private AnimationController animationHandler;

	public AudioSource pickUpSource;

	public float pickUpMinVol = 0.2f;
	public float pickUpMaxVol = 0.4f;
	private float pickUpRandomVol;
	public AudioClip[] pickUpClips = new AudioClip[2];

	public AudioSource walkSource;
	public AudioSource walkSource2;
	/// <summary>
	/// secWalkCount counts FixedUpdate ticks. walkCount switches the counting on and is cleared
	/// when walkSource2 fires or walking stops.
	/// </summary>
	private int secWalkCount;
	private bool walkCount;
	public int maxWalkCount = 4;

	public float walkMinVol = 0.2f;
	public float walkMaxVol = 0.4f;
	private float walkRandomVol;
	public AudioClip[] walkClips = new AudioClip[6];

	/// <summary>
	/// Limits the wall-hit sound to one play per wall contact. Any walking branch clears it again.
	/// </summary>
	private bool stopped;
	public AudioSource stopSource;
	public float stopMinVol = 0.2f;
	public float stopMaxVol = 0.4f;
	private float stopRandomVol;
	public AudioClip[] stopClips = new AudioClip[2];

	public AudioSource stairWalkSource;
	public AudioSource stairWalkSource2;
	/// <summary>
	/// The stair counterpart of the walk timer, driven by the up and down states.
	/// </summary>
	private int secStairCount;
	private bool stairCount;
	public int maxStairCount = 4;

	public float stairWalkMinVol = 0.2f;
	public float stairWalkMaxVol = 0.4f;
	private float stairWalkRandomVol;
	public AudioClip[] stairWalkClips = new AudioClip[9];

	public AudioSource idleSource;
	public float idleMinVol = 0.2f;
	public float idleMaxVol = 0.4f;
	private float idleRandomVol;
	public AudioClip[] idleClips = new AudioClip[2];

	public AudioSource stairRoll;

	public AudioClip stairRollLoop;
	public AudioClip stairRollEnd;
	public float stairRollVol = 0.2f;

	/// <summary>
	/// All three components are read from the object named Lady, which must exist and carry each of
	/// them, because Update and FixedUpdate use them on every frame.
	/// </summary>
	void Start ()
	{
		_simpleMove = (SimpleMove)GameObject.Find("Lady").transform.GetComponent(typeof(SimpleMove));
		_collectPictures = (CollectPictures)GameObject.Find("Lady").transform.GetComponent(typeof(CollectPictures));
		animationHandler = (AnimationController)GameObject.Find("Lady").transform.GetComponent(typeof(AnimationController));
	}

	void Update ()
	{
		//Walk left
		if(_simpleMove.CharacterMoveStates == SimpleMove.MoveStates.left && !animationHandler.CheckSpecificAnimationState(0))
		{
			// Setting walkCount starts FixedUpdate's second-step timer, and clearing stopped
			// re-arms the wall-hit sound.
			PlayWalkSound();

			stopped = false;
			walkCount = true;
		}

		//Walk Right
		if(_simpleMove.CharacterMoveStates == SimpleMove.MoveStates.right && !animationHandler.CheckSpecificAnimationState(1))
		{
			PlayWalkSound();

			stopped = false;
			walkCount = true;
		}

		//Stand Left
		if(_simpleMove.CharacterMoveStates == SimpleMove.MoveStates.standLeft && !animationHandler.CheckSpecificAnimationState(2))
		{
			PlayIdleSound();
		}

		//Stand Right
		if(_simpleMove.CharacterMoveStates == SimpleMove.MoveStates.standRight && !animationHandler.CheckSpecificAnimationState(3))
		{
			PlayIdleSound();
		}

		//Wall left, hit wall sound left
		if(_simpleMove.CharacterMoveStates == SimpleMove.MoveStates.wallLeft && !animationHandler.CheckSpecificAnimationState(15) && !stopped)
		{
			// stopped keeps the wall sound from repeating every frame until the character walks
			// again.
			PlayStopSound();

			stopped = true;
		}

		//Wall right, hit wall sound right
		if(_simpleMove.CharacterMoveStates == SimpleMove.MoveStates.wallRight && !animationHandler.CheckSpecificAnimationState(14) && !stopped)
		{
			PlayStopSound();

			stopped = true;
		}

		//Walking on stairs up
		if(_simpleMove.CharacterMoveStates == SimpleMove.MoveStates.up && !animationHandler.CheckSpecificAnimationState(8))
		{
			// stairCount lets FixedUpdate play the second stair source after maxStairCount ticks.
			PlayStairWalkSound();
			stairCount = true;
		}

		//Walking on stairs down
		if(_simpleMove.CharacterMoveStates == SimpleMove.MoveStates.down && !animationHandler.CheckSpecificAnimationState(9))
		{
			PlayStairWalkSound();
			stairCount = true;
		}

		//Stares walk right
		if(_simpleMove.CharacterMoveStates == SimpleMove.MoveStates.staresRight)
		{
			// The loop flag also marks that the rolling loop has started, so it is set up once per
			// stair segment and not restarted every frame.
			if(!stairRoll.isPlaying && !stairRoll.loop)
			{
				stairRoll.clip = stairRollLoop;
				stairRoll.volume = stairRollVol;
				stairRoll.loop = true;

				stairRoll.Play();
			}

			if(!animationHandler.CheckSpecificAnimationState(11))
			{
				PlayWalkSound();

				stopped = false;
				walkCount = true;
			}
		}

		//Stares walk left
		if(_simpleMove.CharacterMoveStates == SimpleMove.MoveStates.staresLeft)
		{
			if(!stairRoll.isPlaying && !stairRoll.loop)
			{
				stairRoll.clip = stairRollLoop;
				stairRoll.volume = stairRollVol;
				stairRoll.loop = true;

				stairRoll.Play();
			}

			if(!animationHandler.CheckSpecificAnimationState(10))
			{
				PlayWalkSound();

				stopped = false;
				walkCount = true;
			}
		}

		// Leaving both stares states stops the rolling loop and clears its flag, which re-arms the
		// start checks above.
		if(_simpleMove.CharacterMoveStates != SimpleMove.MoveStates.staresLeft && _simpleMove.CharacterMoveStates != SimpleMove.MoveStates.staresRight 
			&& stairRoll.isPlaying && stairRoll.loop)
		{
			stairRoll.loop = false;
			stairRoll.Stop();
		}

		//Walking, grabStares
		if(_simpleMove.CharacterMoveStates == SimpleMove.MoveStates.grabStares)
		{
			// Left
			if (_simpleMove.CharacterLastDirection == SimpleMove.MoveStates.left)
			{
				// The animation index is chosen by the last horizontal direction. Any other last
				// direction plays nothing.
				if(!animationHandler.CheckSpecificAnimationState(6))
				{
					PlayStairWalkSound();
				}
			}
			// Right
			else if(_simpleMove.CharacterLastDirection == SimpleMove.MoveStates.right)
			{
				if(!animationHandler.CheckSpecificAnimationState(7))
				{
					PlayStairWalkSound();
				}
			}
		}

		//FallD left
		if(_simpleMove.CharacterMoveStates == SimpleMove.MoveStates.holeLeft && !animationHandler.CheckSpecificAnimationState(4))
		{
			PlayStopSound();
		}

		//FallD right
		if(_simpleMove.CharacterMoveStates == SimpleMove.MoveStates.holeRight && !animationHandler.CheckSpecificAnimationState(5))
		{
			PlayStopSound();
		}

		//player collect a picture
		if(_collectPictures.foundMyPicture == CollectPictures.FondPicture.yes)
		{
			// Plays on every frame the flag reads yes, so how often it sounds depends on how long
			// CollectPictures keeps the flag set.
			PlayPickUpSound();
		}

		//end level, trigger exit end and movment
		if(_simpleMove.myEndLevelState == SimpleMove.EndLevelStates.MovingBack && !animationHandler.CheckSpecificAnimationState(20))
		{
			// The three end-level movements reuse the walk sound and the second-step timer.
			PlayWalkSound();
			walkCount = true;
		}

		//end level, trigger exit end and movment
		if(_simpleMove.myEndLevelState == SimpleMove.EndLevelStates.MoingToElevtor && !animationHandler.CheckSpecificAnimationState(1))
		{
			PlayWalkSound();
			walkCount = true;
		}

		//end level, trigger exit end and movment
		if(_simpleMove.myEndLevelState == SimpleMove.EndLevelStates.MovingOut && !animationHandler.CheckSpecificAnimationState(24))
		{
			PlayWalkSound();
			walkCount = true;
		}
	}

	/// <summary>
	/// Resets the walk timer in any state that is neither a walking state nor an end-level
	/// movement. The stair timer is reset outside up and down.
	/// </summary>
	private void FixedUpdate()
	{
		//if not walking reset count
		if(_simpleMove.myEndLevelState != SimpleMove.EndLevelStates.MovingOut && _simpleMove.myEndLevelState != SimpleMove.EndLevelStates.MoingToElevtor 
			&& _simpleMove.myEndLevelState != SimpleMove.EndLevelStates.MovingBack 
			&& _simpleMove.CharacterMoveStates != SimpleMove.MoveStates.staresLeft && _simpleMove.CharacterMoveStates != SimpleMove.MoveStates.staresRight
			&& _simpleMove.CharacterMoveStates != SimpleMove.MoveStates.left && _simpleMove.CharacterMoveStates != SimpleMove.MoveStates.right)
		{
			walkCount = false;
			secWalkCount = 0;
		}

		//if not walking on stires reset count
		if(_simpleMove.CharacterMoveStates != SimpleMove.MoveStates.up && _simpleMove.CharacterMoveStates != SimpleMove.MoveStates.down)
		{
			stairCount = false;
			secStairCount = 0;
		}

		//if walking play sound 2
		if(walkCount && secWalkCount == maxWalkCount)
		{
			// With maxWalkCount 4, ticks 1 to 4 raise the count from 0 to 4 because the check runs
			// before the increment. On tick 5 the second step plays and the timer stops until
			// Update sets walkCount again. A negative maxWalkCount never matches.
			PlayWalkSound2();

			walkCount = false;
			secWalkCount = 0;
		}

		if(walkCount)
		{
			secWalkCount++;
		}

		//if walking on stairs play sound 2
		if(stairCount)
		{
			secStairCount++;
		}

		// Here the increment runs before the check, so with maxStairCount 4 the second stair step
		// plays on tick 4, one tick sooner than the walk timer.
		if(stairCount && secStairCount == maxStairCount)
		{
			PlayStairWalkSound2();

			stairCount = false;
			secStairCount = 0;
		}
	}

	void PlayWalkSound()
	{
		// Random.value lies in [0, 1] and is scaled to [walkMinVol, walkMaxVol]. For example, 0.5
		// with the defaults gives 0.5 * 0.2 + 0.2 = 0.3.
		walkRandomVol = Random.value * (walkMaxVol - walkMinVol) + walkMinVol;

		walkSource.clip = walkClips[Random.Range(0, walkClips.Length)];
		walkSource.volume = walkRandomVol;
		walkSource.Play();
	}

	void PlayWalkSound2()
	{
		walkRandomVol = Random.value * (walkMaxVol - walkMinVol) + walkMinVol;

		walkSource2.clip = walkClips[Random.Range(0, walkClips.Length)];
		walkSource2.volume = walkRandomVol;
		walkSource2.Play();
	}

	void PlayStairWalkSound()
	{
		stairWalkRandomVol = Random.value * (stairWalkMaxVol - stairWalkMinVol) + stairWalkMinVol;

		stairWalkSource.clip = stairWalkClips[Random.Range(0, stairWalkClips.Length)];
		stairWalkSource.volume = stairWalkRandomVol;
		stairWalkSource.Play();
	}

	void PlayStairWalkSound2()
	{
		stairWalkRandomVol = Random.value * (stairWalkMaxVol - stairWalkMinVol) + stairWalkMinVol;

		stairWalkSource2.clip = stairWalkClips[Random.Range(0, stairWalkClips.Length)];
		stairWalkSource2.volume = stairWalkRandomVol;
		stairWalkSource2.Play();
	}

	void PlayPickUpSound()
	{
		pickUpRandomVol = Random.value * (pickUpMaxVol - pickUpMinVol) + pickUpMinVol;

		pickUpSource.clip = pickUpClips[Random.Range(0, pickUpClips.Length)];
		pickUpSource.volume = pickUpRandomVol;
		pickUpSource.Play();
	}

	void PlayStopSound()
	{
		// Unlike the other helpers, this one also randomizes pitch, between 0.86 and 1.0.
		stopSource.pitch = Random.RandomRange(0.86f, 1.0f);
		stopRandomVol = Random.value * (stopMaxVol - stopMinVol) + stopMinVol;

		stopSource.clip = stopClips[Random.Range(0, stopClips.Length)];
		stopSource.volume = stopRandomVol;
		stopSource.Play();
	}

	void PlayIdleSound()
	{
		// Random.Range(0, 5) returns 0 to 4, so about one call in five plays. Update calls this on
		// every qualifying frame, so this gate sets how often idle sounds occur.
		if(Random.Range(0, 5) == 0)
		{
			idleRandomVol = Random.value * (idleMaxVol - idleMinVol) + idleMinVol;
			idleSource.pitch = Random.RandomRange(0.8f, 0.9f);
			idleSource.clip = idleClips[Random.Range(0, idleClips.Length)];
			idleSource.volume = idleRandomVol;
			idleSource.Play();
		}
	}
}
