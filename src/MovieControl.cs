/*
 * Plays the movie texture on this object's renderer material together with this object's audio
 * source, either at start when playAtStart is set or whenever PlayMovie is called.
 */
using UnityEngine;

public class MovieControl : MonoBehaviour {
	
	public MovieTexture theMovie;
	public bool playAtStart;
	
	private AudioSource audioSrc;
	
	// Use this for initialization
	void Start () {
		
		audioSrc = (AudioSource)GetComponent(typeof(AudioSource));
        audioSrc.playOnAwake = false;
        audioSrc.loop = false;
        
		
		if (playAtStart) PlayMovie();
	}
    
    
    public void PlayMovie()
    {
        // theMovie is read from the material again on every call, replacing any value set in the
        // inspector.
        theMovie = renderer.material.mainTexture as MovieTexture;
        theMovie.Stop();
        theMovie.Play();

        if (theMovie.isPlaying)
        {
            audioSrc.Play();
            audioSrc.volume = 1.0f;
        }
    }

    public bool IsPlaying()
    {
        return theMovie.isPlaying;
    }
	
	// Update is called once per frame
	void Update () {
	}
}
