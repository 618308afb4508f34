using UnityEngine;

/// <summary>
/// Loops one music clip from the moment the scene starts.
/// </summary>
public class creditsMusic : MonoBehaviour
{
	
	public AudioSource musicSource;
	public AudioClip musicClip;
	
	// Use this for initialization
	void Start ()
	{
		musicSource.clip = musicClip;
		musicSource.loop = true;
		musicSource.Play();
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
