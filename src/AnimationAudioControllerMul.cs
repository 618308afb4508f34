using UnityEngine;

/// <summary>
/// Adds animation events at the given frames that play sounds in order with random volume and
/// pitch.
/// </summary>
[RequireComponent(typeof(AudioSource))]

public class AnimationAudioControllerMul : MonoBehaviour
{

    public float minVolume = 0.2f;
    public float maxVolume = 1.0f;
    public float minPitch;
    public float maxPitch;
    public float frameRate = 24f;
    public AudioClip[] sounds;
    /// <summary>
    /// Needs at least as many entries as sounds; entry i is the frame, at frameRate, when sound i
    /// plays.
    /// </summary>
    public float[] frameToPlay;

    

    Animation anim;

    AnimationEvent[] anEv;

    public bool reallyPlayOneShot;
    public bool played = false;

    public AudioSource audioSource;

    int CNT;

    // Use this for initialization
    void Start()
    {
        CNT = 0;
        anim = GetComponent(typeof(Animation)) as Animation;

        anEv = new AnimationEvent[sounds.Length];

        // The clip is shared, and its events reach every instance that plays it, so only the first
        // instance to start adds them.
        foreach (AnimationEvent added in anim.clip.events)
        {
            if (added.functionName == "PlayAnimSound") return;
        }

        //setup the animation event to call the PlayAnimSound event on this script
        for (int i = 0; i < sounds.Length; i++)
        {
            anEv[i] = new AnimationEvent();
            anEv[i].messageOptions = SendMessageOptions.DontRequireReceiver;
            anEv[i].time = frameToPlay[i] / frameRate;
            anEv[i].functionName = "PlayAnimSound";
            anim.clip.AddEvent(anEv[i]);
        }
    }

    //set this on an animation event to play in sync wih the animation
    public void PlayAnimSound()
    {
        Debug.Log("test lyd");
        if (!played)
        {
            audioSource.Stop();

            // CNT walks the sounds in order; it is reset when it reaches the count.
            audioSource.clip = sounds[CNT++];  // 1st time this loop is executed, we use our 1st sound (0)

            audioSource.volume = Random.RandomRange(minVolume, maxVolume);

            audioSource.pitch = Random.RandomRange(minPitch, maxPitch);

            audioSource.Play();
            if (CNT == anEv.Length)
            {
                CNT = 0;
                if (reallyPlayOneShot == true)
                {
                    // With reallyPlayOneShot the sequence plays once and later events are ignored.
                    played = true;
                }
            }

        }
    }
}
