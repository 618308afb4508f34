/*
 * Plays and fades the sounds for an organ lock puzzle, picture viewing and an elevator ride. Start
 * loads clips and volumes into the inspector-assigned sources and looks up the Lady, OrganTrigger
 * and Elevator objects by name. Other components call the public sound_ and Elevator methods as
 * events happen. Those methods set flags such as organTail, loopElevator, loopAppegio and
 * bitCrushLoop, and Update watches the flags and each source's isPlaying to chain follow-up clips
 * once earlier ones end. FixedUpdate ramps the ambience, appegio and bit-crush volumes by fixed
 * steps on each physics tick.
 */
using UnityEngine;

public class LockSoundHandler : MonoBehaviour
{
	/// <summary>
	/// Counts ElevatorDoorsCloseStart calls: only the first call starts the bit-crush loop, and
	/// only the first two play the door sound.
	/// </summary>
	private int doorsCloseCount;
	private SimpleMove _simpleMove;

	public AudioSource exitAudioSource;
	public AudioSource organWrongSource;
	public AudioSource organRightSource;
	public AudioSource organRightSource2;
	/// <summary>
	/// Set by sound_enterRight. Once organRightSource stops, Update plays organRightSource2 and the
	/// appegio, then clears this flag.
	/// </summary>
	private bool organTail;
	public float organVol;

	public AudioSource buttonAudioSource;
	public AudioSource wheelTurnAudioSource;
	public AudioSource wheelShiftAudioSource;

	public AudioSource ambAudioSource;
	public AudioSource wrongDirSource;
	public AudioClip wrongDirClip;

	public AudioSource picSource;

	public AudioSource horrorSource;
	public AudioSource horrorSource2;
	public AudioSource horrorSource3;

	public AudioClip enterWrong;
	public AudioClip organAmb;

	public AudioSource doorsClosedAudioSource;
	public AudioClip doorsClosedClip;
	public float doorsClosedVol;

	public AudioSource doorsOpenedAudioSource;
	public AudioClip doorsOpenedClip;
	public float doorsOpenedVol;

	public AudioSource doorsOpeningAudioSource;
	public AudioClip doorsOpeningClip;
	public float doorsOpeningVol;

	public AudioSource el1StartAudioSource;
	public AudioClip el1StartClip;
	public float el1StartVol;

	public AudioSource el1LoopAudioSource;
	public AudioClip el1LoopClip;
	public float el1LoopVol;

	public AudioSource el2StartAudioSource;
	public AudioClip el2StartClip;
	public float el2StartVol;

	public AudioSource el2LoopAudioSource;
	public AudioClip el2LoopClip;
	public float el2LoopVol;

	public AudioSource bitCrushLoopAudioSource;
	public AudioClip bitCrushLoopClip;
	public float bitCrushMinVol;
	public float bitCrushMaxVol;
	public float bitCrushPitch;
	public bool bitCrushLoop;

	/// <summary>
	/// rideDone makes the first ElevatorDoorsCloseEnd start the ride sounds and later calls play
	/// the doors-closed clip. loopElevator keeps both elevator loops replaying in Update, and
	/// firstLoop1/firstLoop2 mark that each loop is still waiting on its start clip.
	/// </summary>
	private bool rideDone;
	private bool loopElevator;
	private bool firstLoop1;
	private bool firstLoop2;

	public AudioSource appegioAudioSource;
	public AudioClip appegio;
	public float appegioMinVol;
	public float appegioMaxVol;
	private bool loopAppegio;

	public AudioSource tandhjul1;
	public AudioSource tandhjul2;
	public AudioSource tandhjul3;

	[Range(0.0f, 1.0f)]
	public float exitVol = 0.6f;

	[Range(0.0f, 1.0f)]
	public float buttonVol = 0.6f;

	[Range(0.0f, 1.0f)]
	public float wheelTurnVol = 0.6f;

	[Range(0.0f, 1.0f)]
	public float wheelShiftVol = 0.6f;

	[Range(0.0f, 1.0f)]
	public float organAmbVol = 0.9f;

	[Range(0.0f, 1.0f)]
	public float wrongDirVol = 0.9f;

	public AudioClip[] picClips = new AudioClip[3];

	[Range(0.0f, 0.95f)]
	public float watchPicVol = 0.9f;

	[Range(0.0f, 0.9f)]
	public float changePicVol = 0.9f;

	[Range(0.0f, 0.95f)]
	public float exitPicVol = 0.9f;

	public AudioClip[] horrorClips = new AudioClip[5];
	public AudioClip[] enterRight = new AudioClip[2];
	public AudioClip[] exit = new AudioClip[3];

	public AudioClip[] wheelTurn = new AudioClip[3];
	public AudioClip[] wheelShift = new AudioClip[3];
	public AudioClip[] buttonPushed = new AudioClip[3];

	/// <summary>
	/// True from the frame the ambience starts in checkPuzzle until the state changes. FixedUpdate
	/// fades the ambience toward organAmbVol while this is set and toward zero while it is clear.
	/// </summary>
	private bool activeOrg;

	private GameObject Lady;
	private GameObject Organ;
	private GameObject ElevatorEnd;

	private float distance;
	private float elevatorDistance;

	/// <summary>
	/// Only ever set to true here, by sound_enterRight and sound_enterWrong. Other code can read or
	/// reset them through isLockCorrect and isLockInCorrect.
	/// </summary>
	private bool LockCorect;
	private bool LockInCorect;

	[Range(0.0f, 0.2f)]
	public float tandhjulVol = 0.3f;
	public AudioClip[] tandhjulClips = new AudioClip[3];

	public bool isLockCorrect
	{
		get { return LockCorect; }
		set { LockCorect = value; }
	}

	public bool isLockInCorrect
	{
		get { return LockInCorect; }
		set { LockInCorect = value; }
	}

	/// <summary>
	/// Must run before any event method plays a source. GameObject.Find returns null for a missing
	/// name, so the following .transform access throws if Lady or Elevator is absent. Elevator
	/// needs at least three children, and tandhjulClips needs three entries.
	/// </summary>
	void Start ()
	{
		tandhjul1.clip = tandhjulClips[0];
		tandhjul1.volume = tandhjulVol;
		tandhjul1.loop = false;

		tandhjul2.clip = tandhjulClips[1];
		tandhjul2.volume = tandhjulVol;
		tandhjul2.loop = false;

		tandhjul3.clip = tandhjulClips[2];
		tandhjul3.volume = tandhjulVol;
		tandhjul3.loop = false;

		Lady = GameObject.Find("Lady");
		Organ = GameObject.Find("OrganTrigger");
		ElevatorEnd = GameObject.Find("Elevator").transform.GetChild(2).gameObject;

		_simpleMove = (SimpleMove)GameObject.Find("Lady").transform.GetComponent(typeof(SimpleMove));

		ambAudioSource.clip = organAmb;
		// The ambience starts silent so that FixedUpdate can fade it in when the puzzle begins.
		ambAudioSource.volume = 0f;
		ambAudioSource.loop = false;

		organWrongSource.volume = organVol;
		organRightSource.volume = organVol;
		organRightSource2.volume = organVol;

		organWrongSource.clip = enterWrong;

		organRightSource.clip = enterRight[0];
		organRightSource2.clip = enterRight[1];

		exitAudioSource.volume = exitVol;

		organWrongSource.volume = organVol;
		organRightSource.volume = organVol;
		organRightSource2.volume = organVol;

		buttonAudioSource.volume = buttonVol;
		wheelTurnAudioSource.volume = wheelTurnVol;
		wheelShiftAudioSource.volume = wheelShiftVol;

		doorsOpeningAudioSource.clip = doorsOpeningClip;
		doorsOpeningAudioSource.volume = doorsOpeningVol;

		doorsOpenedAudioSource.clip = doorsOpenedClip;
		doorsOpenedAudioSource.volume = doorsOpenedVol;

		doorsClosedAudioSource.clip = doorsClosedClip;
		doorsClosedAudioSource.volume = doorsClosedVol;

		el1StartAudioSource.clip = el1StartClip;
		el1StartAudioSource.volume = el1StartVol;

		el1LoopAudioSource.clip = el1LoopClip;
		el1LoopAudioSource.volume = el1LoopVol;

		el2StartAudioSource.clip = el2StartClip;
		el2StartAudioSource.volume = el2StartVol;

		el2LoopAudioSource.clip = el2LoopClip;
		el2LoopAudioSource.volume = el2LoopVol;

		bitCrushLoopAudioSource.clip = bitCrushLoopClip;
		// Bit-crush and appegio start at their minimum volumes. FixedUpdate raises them by 0.001
		// per tick up to their maximums.
		bitCrushLoopAudioSource.volume = bitCrushMinVol;
		bitCrushLoopAudioSource.pitch = bitCrushPitch;

		appegioAudioSource.clip = appegio;
		appegioAudioSource.volume = appegioMinVol;

		wrongDirSource.clip = wrongDirClip;
		wrongDirSource.volume = wrongDirVol;
	}

	void Update ()
	{
		// Distance from the Lady to the organ trigger, measured in the y-z plane only, so x is
		// ignored. For example, dz = 3 and dy = 4 give sqrt(9 + 16) = 5.
		distance = Mathf.Sqrt(Mathf.Abs(Lady.transform.position.z - Organ.transform.position.z) * Mathf.Abs(Lady.transform.position.z - Organ.transform.position.z) +
			Mathf.Abs(Lady.transform.position.y - Organ.transform.position.y) * Mathf.Abs(Lady.transform.position.y - Organ.transform.position.y));

		// Vertical gap only, between the elevator's third child and the Lady.
		elevatorDistance = Mathf.Abs(ElevatorEnd.transform.position.y - Lady.transform.position.y);

		// While in checkPuzzle, both organ sources are set back to organVol if either has dropped
		// below it.
		if(_simpleMove.CharacterMoveStates == SimpleMove.MoveStates.checkPuzzle && organWrongSource.volume < organVol)
		{
			organWrongSource.volume = organVol;
			organRightSource.volume = organVol;
		}

		if(_simpleMove.CharacterMoveStates == SimpleMove.MoveStates.checkPuzzle && organRightSource.volume < organVol)
		{
			organWrongSource.volume = organVol;
			organRightSource.volume = organVol;
		}

		//amb
		if(!ambAudioSource.isPlaying && _simpleMove.CharacterMoveStates == SimpleMove.MoveStates.checkPuzzle)
		{
			// Entering checkPuzzle starts the ambience looping from zero volume. activeOrg then
			// lets FixedUpdate fade it in.
			ambAudioSource.loop = true;
			ambAudioSource.Play();

			activeOrg = true;
		}

		if(ambAudioSource.isPlaying && _simpleMove.CharacterMoveStates != SimpleMove.MoveStates.checkPuzzle)
		{
			// Leaving checkPuzzle starts the fade-out. The ambience keeps playing until the check
			// below stops it at zero volume.
			activeOrg = false;
		}

		if(ambAudioSource.isPlaying && !activeOrg && ambAudioSource.volume <= 0f)
		{
			// Stopping only once the fade has reached zero means the ambience never cuts off
			// abruptly.
			ambAudioSource.loop = false;
			ambAudioSource.Stop();
		}

		// Starts each loop once its start clip ends.
		if(loopElevator && !el1StartAudioSource.isPlaying && firstLoop1)
		{
			el1LoopAudioSource.Play();

			firstLoop1 = false;
		}

		if(loopElevator && !el2StartAudioSource.isPlaying && firstLoop2)
		{
			el2LoopAudioSource.Play();

			firstLoop2 = false;
		}

		//loop elevator
		if(loopElevator && !el1LoopAudioSource.isPlaying)
		{
			// Replays each elevator loop whenever it has stopped while loopElevator is set. This
			// runs every frame, including frames before the start clips have ended.
			el1LoopAudioSource.Play();
		}

		if(loopElevator && !el2LoopAudioSource.isPlaying)
		{
			el2LoopAudioSource.Play();
		}

		//play tail organ
		if(!organRightSource.isPlaying && organTail)
		{
			// Once the first correct-entry organ clip has finished, the second clip plays at
			// organVol with the appegio on top. loopAppegio then hands the appegio to the looping
			// block below.
			organRightSource2.volume = organVol;
			organRightSource2.Play();
			appegioAudioSource.Play();
			organTail = false;
			loopAppegio = true;
		}

		//play appegio loop
		if(!appegioAudioSource.isPlaying && !appegioAudioSource.loop && loopAppegio)
		{
			// The appegio's first play is one-shot. When it ends, its loop flag is set and it
			// plays again, and that flag keeps this block from firing again until
			// ElevatorDoorsOpenEnd clears it.
			appegioAudioSource.loop = true;
			appegioAudioSource.Play();
		}

		//play bitCrush loop
		if(bitCrushLoop && !bitCrushLoopAudioSource.loop  && !bitCrushLoopAudioSource.isPlaying)
		{
			// Starts once the first ElevatorDoorsCloseStart sets bitCrushLoop. The source's loop
			// flag keeps it from being restarted until ElevatorDoorsOpenEnd resets it.
			bitCrushLoopAudioSource.loop = true;
			bitCrushLoopAudioSource.Play();
		}
	}

	/// <summary>
	/// The ramps step once per physics tick, so fade time depends on the fixed timestep. At 0.02 s
	/// per tick, the 0.01 ambience step takes 90 ticks (1.8 s) to reach 0.9. Each ramp can pass its
	/// target by up to one step.
	/// </summary>
	private void FixedUpdate()
	{
		if(ambAudioSource.isPlaying && activeOrg && ambAudioSource.volume < organAmbVol)
		{	
			ambAudioSource.volume += 0.01f;
		}

		if(ambAudioSource.isPlaying && !activeOrg && ambAudioSource.volume > 0f)
		{
			ambAudioSource.volume -= 0.01f;
		}

		if(appegioAudioSource.isPlaying && appegioAudioSource.volume < appegioMaxVol)
		{
			appegioAudioSource.volume += 0.001f;
		}

		if(bitCrushLoopAudioSource.isPlaying && bitCrushLoopAudioSource.volume < bitCrushMaxVol)
		{
			bitCrushLoopAudioSource.volume += 0.001f;
		}
	}

	//wrongdir
	public void sound_wheelSide()
	{
		// Pitch is drawn from 0.1 to 0.12, so the clip plays very slow and low.
		wrongDirSource.pitch = Random.RandomRange(0.1f, 0.12f);
		wrongDirSource.Play();
	}

	//picture
	public void sound_checkPicture()
	{
		// Layers a random horror note on the picture sound. Nothing extra is heard if all three
		// horror sources are busy.
		PlayHorrorNote();
		picSource.clip = picClips[0];
		picSource.volume = watchPicVol;
		picSource.pitch = Random.RandomRange(0.95f, 1.05f);
		picSource.Play();
	}

	public void sound_checkPictureExit()
	{
		picSource.clip = picClips[2];
		picSource.volume = exitPicVol;
		picSource.pitch = Random.RandomRange(0.95f, 1.05f);
		picSource.Play();
	}

	public void sound_switchPicture()
	{
		PlayHorrorNote();
		picSource.clip = picClips[1];
		picSource.volume = changePicVol;
		picSource.pitch = Random.RandomRange(0.95f, 1.05f);
		picSource.Play();
	}
 
	//organ lock
	public void sound_wheelRoll()
	{
		// The int overload of Random.Range excludes its maximum, so the index runs from 0 to
		// Length-1. An empty array throws.
		wheelTurnAudioSource.clip = wheelTurn[Random.Range(0, wheelTurn.Length)];
		wheelTurnAudioSource.Play();
	}

	public void sound_wheelSwitch()
	{
		wheelShiftAudioSource.clip = wheelShift[Random.Range(0, wheelShift.Length)];
		wheelShiftAudioSource.Play();
	}

	public void sound_enterRight()
	{
		// Marks the lock as solved and sets organTail, so Update plays the second organ clip and
		// the appegio once this one ends. All three tandhjul sources start together.
		organRightSource.volume = organVol;
		organRightSource.Play();
		LockCorect = true;

		organTail = true;

		tandhjul1.Play();
		tandhjul2.Play();
		tandhjul3.Play();
	}

	public void sound_enterWrong()
	{
		organWrongSource.volume = organVol;
		organWrongSource.Play();
		LockInCorect = true;
	}

	public void sound_exit()
	{
		exitAudioSource.clip = exit[Random.Range(0, exit.Length)];
		exitAudioSource.Play();
	}

	//ellevator
	public void ElevatorDoorsOpenStart()
	{
		// Opening the doors ends the ride. Clearing loopElevator before the Stop calls keeps
		// Update from restarting the loops on the next frame.
		doorsOpeningAudioSource.Play();

		loopElevator = false;
		el1StartAudioSource.Stop();
		el2StartAudioSource.Stop();
		el1LoopAudioSource.Stop();
		el2LoopAudioSource.Stop();
	}

	public void ElevatorDoorsOpenEnd()
	{
		doorsOpenedAudioSource.Play();

		// Each loop flag and its Update trigger flag must both be cleared, or Update would replay
		// the source on the next frame.
		appegioAudioSource.loop = false;
		appegioAudioSource.Stop();
		loopAppegio = false;

		bitCrushLoopAudioSource.loop = false;
		bitCrushLoopAudioSource.Stop();
		bitCrushLoop = false;
	}

	public void ElevatorDoorsCloseStart()
	{
		//start bitCrush
		if(doorsCloseCount == 0)
		{
			// Only the first close (count 0) starts the bit-crush loop. The door sound plays for
			// counts 0 and 1 only.
			bitCrushLoop = true;
		}

		if(doorsCloseCount < 2)
		{
			doorsOpeningAudioSource.Play();
		}

		doorsCloseCount++;
	}

	public void ElevatorDoorsCloseEnd()
	{
		// Only the first close starts the ride, because rideDone is never reset here. Every later
		// close plays only the doors-closed clip.
		if(!rideDone)
		{
			el1StartAudioSource.Play();
			el2StartAudioSource.Play();
			rideDone = true;

			loopElevator = true;
			firstLoop1 = true;
			firstLoop2 = true;
		}
		else
		{
			doorsClosedAudioSource.Play();
		}
	}

	/// <summary>
	/// Uses the first of the three horror sources that is not playing, so up to three notes can
	/// overlap. Each note gets a random clip and a pitch from 0.8 to 1.2, and a call made while all
	/// three are playing is dropped.
	/// </summary>
	public void PlayHorrorNote()
	{
		if(!horrorSource.isPlaying)
		{
			horrorSource.clip = horrorClips[Random.Range(0, horrorClips.Length)];
			horrorSource.pitch = Random.RandomRange(0.8f, 1.2f);
			horrorSource.Play();
		}

		else if(!horrorSource2.isPlaying)
		{
			horrorSource2.clip = horrorClips[Random.Range(0, horrorClips.Length)];
			horrorSource2.pitch = Random.RandomRange(0.8f, 1.2f);
			horrorSource2.Play();
		}

		else if(!horrorSource3.isPlaying)
		{
			horrorSource3.clip = horrorClips[Random.Range(0, horrorClips.Length)];
			horrorSource3.pitch = Random.RandomRange(0.8f, 1.2f);
			horrorSource3.Play();
		}
	}
}
