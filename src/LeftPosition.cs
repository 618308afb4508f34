/*
 * Keeps this object on the "LeftPhantom" position every frame. It raises its material alpha to 0.6
 * on the frame the left arrow key is pressed and sets it back to 0 on the release frame. Frames in
 * between leave the color alone.
 */
using UnityEngine;

public class LeftPosition : MonoBehaviour {
	
	GameObject LeftPhantom;
	
	// Use this for initialization
	void Start () {
		LeftPhantom = GameObject.Find("LeftPhantom");
	}
	
	// Update is called once per frame
	void Update () {
		gameObject.transform.position = LeftPhantom.transform.position;
		
		if(Input.GetKeyDown("left")) {
			Material tmp = transform.renderer.material;
			tmp.color = new Color(tmp.color.r, tmp.color.g, tmp.color.b, 0.6f);
			transform.renderer.material = tmp;
		} else if(Input.GetKeyUp("left")) {
			Material tmp = transform.renderer.material;
			tmp.color = new Color(tmp.color.r, tmp.color.g, tmp.color.b, 0f);
			transform.renderer.material = tmp;
		}
		 
	}
}
