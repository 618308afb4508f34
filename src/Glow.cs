/*
 * Pulses the alpha of this object's material between 0.1 and 0.25, keeping its colour unchanged.
 */
using UnityEngine;

public class Glow : MonoBehaviour {


	private float minAlpha = 0.1f;
	private float maxAlpha = 0.25f;
	private float pulseDuration = 0.03f;

	private float nextPulse;
	private float step = 0;

	private Material glowMat;
	// Use this for initialization
	void Start () {
		glowMat = transform.renderer.material;
	}
	
	// Update is called once per frame
	void Update () {
		PulseGlow();
	}

	void PulseGlow(){
		
		// step grows by 0.01 at most once per frame and at most once per 0.03 s, so a full cycle
		// of 0.3 takes at least 0.9 s.
		if(nextPulse < Time.time){
			nextPulse = Time.time + pulseDuration;
			step += 0.01f;
		}

		
		float alpha = minAlpha + Mathf.PingPong(step, maxAlpha - minAlpha);


		glowMat.color = new Color(glowMat.color.r,glowMat.color.g,glowMat.color.b,alpha);
		
	}
}
