/*
 * Plays the movie texture of this object's material with its audio source. Once that movie stops
 * after having played, it swaps in the loopMovie material, plays its movie on loop and, if a
 * SwitchLevel object with a Manager was found, sets the manager to the credits state.
 */
using UnityEngine;

public class EndGameMovieController : MonoBehaviour {
	
	public Material theMovieMaterial;
	public Material loopMovie;
	private MovieTexture theMovie;
	private Manager _manager;
	private AudioSource audioSrc;
	public bool playAtStart = true;
	
	// Use this for initialization
	void Start () {
		
		theMovie = renderer.material.mainTexture as MovieTexture;
		
		audioSrc = (AudioSource)GetComponent(typeof(AudioSource));
        audioSrc.playOnAwake = false;
        audioSrc.loop = false;
        
		if(GameObject.Find("SwitchLevel"))
		{
			_manager = ((Manager)GameObject.Find("SwitchLevel").GetComponent(typeof(Manager)));
		}

		
		if (playAtStart) PlayMovie();
	}
	
	public void PlayMovie()
    {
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
	
	bool first = true;
	bool started = false;
	/// <summary>
	/// The first time the movie is found not playing after it played, the end movie is taken as
	/// finished.
	/// </summary>
	void Update () {
		// started latches true on the first frame the movie plays, so a movie that has not begun
		// yet is not taken as ended.
		started |= theMovie.isPlaying;
		if (first && started && !theMovie.isPlaying)
		{
			first = false;
			
			transform.renderer.material = loopMovie;
			// The movie is read again from the new material, since theMovie still points at the
			// finished one.
			theMovie = renderer.material.mainTexture as MovieTexture;
			theMovie.Stop();
			theMovie.Play();
			
			theMovie.loop = true;
			
			if(_manager != null)
			{
				_manager.myActiveState = Manager.ActiveState.Credits;
			}
		}
	}
}
