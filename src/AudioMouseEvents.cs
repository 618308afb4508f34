using UnityEngine;


/// <summary>
/// Plays cursor and intro music sounds and fades the music out when Jump is pressed.
/// </summary>
public class AudioMouseEvents : MonoBehaviour 
{
	public AudioSource cursorSource;
	public AudioClip cursorClip;
	public float cursorVol;
	
	public AudioSource musicSource;
	public AudioClip videoClip;
	public float videoVol;
	
	public bool skipIntro;

	// Use this for initialization
	void Start () 
	{
		cursorSource.playOnAwake = false;
		musicSource.playOnAwake = false;
		
		// Place audio in front of camera.
		// Cannot place it on the camera, because the cameras
		// position is determined by another script.
		GameObject Cam = GameObject.Find("Main Camera");
		Camera MC = (Camera) Cam.GetComponent(typeof(Camera));
		
		musicSource.transform.position = MC.transform.position;
		cursorSource.transform.position = MC.transform.position;
		// Loads audio clips.
		cursorSource.clip = cursorClip;
		cursorSource.volume = cursorVol;
		
		musicSource.volume = videoVol;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetButton("Jump"))
		{
			// Once set, skipIntro stays on; nothing here clears it.
			if(!skipIntro)
				skipIntro = true;
		}
	}
	
	public void PlayUSSound() 
	{
		cursorSource.Play();
		
	}
	
	public void PlayDKSound()
	{
		cursorSource.Play();
	}
	
	public void PlayFlagClickSound()
	{
		cursorSource.Play();
		
		musicSource.clip = videoClip;
		musicSource.Play();
	}
	
	public void FixedUpdate()
	{
		if(skipIntro)
		{
			if(musicSource.volume > 0)
			{
				// Volume falls 0.2 per fixed step, so from 1 it reaches zero in about five steps.
				musicSource.volume -= 0.2f;
				Debug.Log(musicSource.volume);
			}
		}
		if(skipIntro)
		{
			if(musicSource.volume <= 0)
			{
				musicSource.Stop();
				// Stopping the music also silences the cursor sounds for good, since the volume is
				// not restored.
				cursorSource.volume = 0;
			}
		}
	}
}
