/*
 * Registers one clip named Rotate on each child Animation, cut from that Animation's default clip
 * between frames RunRS and RunRE. PlayAnimation replays it on all of them.
 */
using UnityEngine;
using System.Collections.Generic;

public class GearAnimationHandler : MonoBehaviour {
	
	
	private List<string> animationNames = new List<string>();
	private List<Animation> theAnimations = new List<Animation>();
	public int RunRS;
	public int RunRE;
	// Use this for initialization
	void Start () {
		Component[] animations = gameObject.GetComponentsInChildren( typeof(Animation) ) ;
		foreach (Animation animation in animations)
		{
			
			theAnimations.Add(animation);
			
		}
		
		animationNames.Add("Rotate");//0
		
		foreach (Animation animation in theAnimations)
		{
		animation.AddClip(animation.clip,animationNames[0],RunRS,RunRE);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void PlayAnimation(int i)
	{
		foreach (Animation animation in theAnimations)
		{
			
			animation.Stop();
			// Stop leaves nothing else playing, so the queued clip can start at once. i must be 0,
			// the only name registered.
			animation.PlayQueued(animationNames[i],QueueMode.CompleteOthers);
			Debug.Log(animationNames[i]);

		}
	}
}
