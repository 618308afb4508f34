/*
 * Shows or hides this frame by moving it. Activation makes it visible and places it at the "Main
 * Camera" position, shifted along x by distanceFromcamera. Deactivation hides it and drops it 1000
 * units on y, keeping x and z.
 */
using UnityEngine;

public class PictureController : MonoBehaviour {
	
	public float distanceFromcamera = 30f;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void ActivatePictureFrame() {
		
		Vector3 RealPosition = gameObject.transform.position;
		GameObject mainCamera = GameObject.Find("Main Camera");
		
		transform.renderer.enabled = true;
		// y and z match the camera exactly; only x is offset, e.g. camera x 5 gives frame x 35 at
		// the default 30.
		RealPosition.x = mainCamera.transform.position.x + distanceFromcamera;
		RealPosition.y = mainCamera.transform.position.y;
		RealPosition.z = mainCamera.transform.position.z;
		gameObject.transform.position = RealPosition;
	}
	
	public void DeActivatePictureFrame() {
		
		transform.renderer.enabled = false;
		Vector3 RealPosition = gameObject.transform.position;
		// Relative to its current height, so each deactivation lowers it by another 1000.
		RealPosition.y = RealPosition.y - 1000;
		gameObject.transform.position = RealPosition;
	}
}
