using UnityEngine;

/// <summary>
/// Picks a random wind clip per source when that source is idle.
/// </summary>
public class windRandom : MonoBehaviour {
	
	public AudioClip[] windClips = new AudioClip[3];
	public AudioClip[] windShortClips = new AudioClip[3];
	private float rnd;
	public AudioSource audioSource0;
	public AudioSource audioSource1;
	public float vol;
	public int randomness; // The higher the number, the lower the chance
	
	// Use this for initialization
	void Start () {
		audioSource0.volume = vol;
		audioSource1.volume = vol;
	
	}
	
	// Update is called once per frame
	void Update () {
		// Each frame, a value of 1 starts a short gust and 0 a long one, so a larger randomness
		// makes both rarer.
		rnd = Random.RandomRange(0, randomness);
		
		if(!audioSource0.isPlaying && rnd == 1)
		{
			// The int upper bound is excluded, so the length reaches every clip of the array.
			audioSource0.clip = windShortClips[Random.RandomRange(0,windShortClips.Length)];
			
			audioSource0.Play();
		}
		
		if(!audioSource1.isPlaying && rnd == 0)
		{
			audioSource1.clip = windClips[Random.RandomRange(0,windClips.Length)];
			
			audioSource1.Play();
		}
	}
}
