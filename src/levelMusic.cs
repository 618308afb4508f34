/*
 * Plays two music clips in turn on one source, starting after 40 fixed steps. The music fades down
 * while the Lady's SimpleMove is in checkPuzzle and rises back to vol otherwise. A correct lock
 * reported by the ConstantSound LockSoundHandler stops the volume from rising again. Both lock
 * flags are reset here after they are read.
 */
using UnityEngine;

public class levelMusic : MonoBehaviour {
	
	public AudioClip[] clips = new AudioClip[2];
	private SimpleMove _simpleMove;
	private LockSoundHandler _lockSoundHandler;
	private float cycle;
	public float vol;
	public AudioSource musicAudioSource;
	private bool ctnToNextLvl;
	private int counter;
	
	// Use this for initialization
	void Start () {
		//Instance of LockSoundhandler
		_lockSoundHandler = ((LockSoundHandler)GameObject.Find("ConstantSound").GetComponent(typeof(LockSoundHandler)));
		_simpleMove = ((SimpleMove)GameObject.Find("Lady").transform.GetComponent(typeof(SimpleMove)));
		musicAudioSource.clip = clips[0];
		musicAudioSource.volume = vol;
		ctnToNextLvl = false;
	
	}
	
	// Update is called once per frame
	void Update () {
		// cycle stays 0 until FixedUpdate starts the music, so neither branch runs before then; 1
		// means clip 0 is playing.
		if(!musicAudioSource.isPlaying && cycle == 1)
		{
			musicAudioSource.clip = clips[1];
			musicAudioSource.Play();
			cycle = 2;
		}
		if(!musicAudioSource.isPlaying && cycle == 2)
		{
			musicAudioSource.clip = clips[0];
			musicAudioSource.Play();
			cycle = 1;
		}
		
		
		if(_lockSoundHandler.isLockCorrect)
		{
			ctnToNextLvl = true;
			_lockSoundHandler.isLockCorrect = false;
		}
		
		if(_lockSoundHandler.isLockInCorrect)
		{
			_lockSoundHandler.isLockInCorrect = false;
		}
		
	
	}
	
	void FixedUpdate()
	{
		if(counter < 40)
		{
			counter++;
		}
		if(counter == 40 && cycle == 0)
		{
			musicAudioSource.Play();
			cycle = 1;
		}
		if(_simpleMove.CharacterMoveStates == SimpleMove.MoveStates.checkPuzzle && musicAudioSource.volume > 0)
		{
			// At 0.002 per fixed step, a volume of 1 fades out in 500 steps.
			musicAudioSource.volume -= 0.002f;
		}
		
		if(_simpleMove.CharacterMoveStates != SimpleMove.MoveStates.checkPuzzle && ctnToNextLvl != true && musicAudioSource.volume < vol)
		{
			musicAudioSource.volume += 0.003f;
		}
		
	}

	
}
