/*
 * Plays a random clip from audioSource after random delays, placing the source at a random
 * distance and angle around its start position with random pitch and volume. Update alternates
 * between waiting for nextPlayTime and waiting for the playing clip to end, after which
 * SetNextPlayTime schedules the next clip. While the Lady object's SimpleMove is in checkPuzzle,
 * the sound is faded out and stopped. The original volume limits come back when it leaves that
 * state.
 */
using UnityEngine;

public class RandomDelayController : MonoBehaviour
{
    public float minDelay = 2.0f;
    public float maxDelay = 10.0f;
    
    public float minVolume = 0.2f;
    public float maxVolume = 1.0f;
    
    public float minDistance = 6.0f;
    public float maxDistance = 14.0f;

    public float maxPanning = 180;
	public float minPanning;

    public float minPitch = 0.9f;
    public float maxPitch = 1.1f;

    public float delayBetween = 0.8f;
    
    /// <summary>
    /// Only the first clipNumber entries are drawn from, because the integer random range excludes
    /// its upper bound.
    /// </summary>
    public AudioClip[] clips = new AudioClip[4];

    public bool playAtStart;
    public float origMinVol;
    public float origMaxVol;
    private SimpleMove _simpleMove;
    public bool muteSound;
    private int rnd;
    public int clipNumber;
    
    public AudioSource audioSource;

    private float nextPlayTime;
    private bool waitForPlay;

    private Vector3 startPosition;
    
    void Start()
    {
        _simpleMove = ((SimpleMove)GameObject.Find("Lady").transform.GetComponent(typeof(SimpleMove)));
        
        // With playAtStart the first clip is due at once; otherwise it waits between minDelay and
        // maxDelay seconds.
        if (playAtStart) nextPlayTime = Time.time;
        else SetNextPlayTime(Time.time);
        
        origMinVol = minVolume;
        origMaxVol = maxVolume;
        startPosition = transform.position;
    }

    void Update()
    {
        if(_simpleMove.CharacterMoveStates == SimpleMove.MoveStates.checkPuzzle && muteSound == false)
        {
            muteSound = true;
        }
        if(_simpleMove.CharacterMoveStates != SimpleMove.MoveStates.checkPuzzle && muteSound == true)
        {
            muteSound = false;
        }
        
        if(muteSound == true && audioSource.isPlaying != true)
        {
            audioSource.Stop();
        }
        if(audioSource.isPlaying == true && muteSound == true && audioSource.volume > 0)
        {
            // Volume drops by 0.02 per frame, so a fade from 1.0 takes 50 frames.
            audioSource.volume -= 0.02f;
            audioSource.minVolume = 0.0f;
            audioSource.maxVolume = 0.0f;
        }
        if(muteSound == true && audioSource.volume <= 0)
        {
            audioSource.Stop();
            audioSource.volume = 0.0f;
            audioSource.minVolume = 0.0f;
            audioSource.maxVolume = 0.0f;
        }
        if(muteSound == false)
        {
            audioSource.minVolume = origMinVol;
            audioSource.maxVolume = origMaxVol;
        }
        
        
        // PlayRandomSound sets waitForPlay, so the next delay is counted only from the moment the
        // clip ends.
        if (waitForPlay)
        {
            if (!audioSource.isPlaying)
            {
                SetNextPlayTime(Time.time);
            }
        }
        else if (Time.time > nextPlayTime )
        {
            setRandomPitch(minPitch, maxPitch);
            
            if (!audioSource.isPlaying)
            {
                rnd = Random.RandomRange(0,clipNumber);
    
                audioSource.clip = clips[rnd];
    
                PlayRandomSound();
            }
        }
    }

    private void PlayRandomSound()
    {
        float dist = minDistance + (Random.value * (maxDistance-minDistance));
        float pan = minPanning + (Random.value * (maxPanning-minPanning));
        float vol = ((Random.value * (maxVolume-minVolume)) + minVolume);

        if(Camera.current != null) {
            Quaternion rot = Quaternion.AngleAxis(pan, Vector3.up);
            // The camera's left vector is turned by pan degrees about world up, so a pan of 0 to
            // 180 places the source on a half circle from the camera's left to its right around
            // startPosition.
            Vector3 ppos = rot * (Camera.current.transform.right * -1.0f);

            audioSource.transform.position = startPosition + ppos * dist;
        }

        audioSource.volume = vol;
        // This picks again among the first clipNumber clips, as Update does.
        audioSource.clip = clips[Random.Range(0, clipNumber)];
        audioSource.Play();
        waitForPlay = true;
    }

    public void setRandomPitch(float p1, float p2)
    {
        audioSource.pitch = p1 != p2 ? Random.RandomRange(p1,p2) : p1;
    }


    private void SetNextPlayTime(float fromTime)
    {
        // For example, minDelay 2 and maxDelay 10 at time 5 give a play time between 7 and 15.
        nextPlayTime = (fromTime + minDelay) + (Random.value * (maxDelay-minDelay));
        waitForPlay = false;
    }
}
