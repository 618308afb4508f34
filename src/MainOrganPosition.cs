/*
 * Shows the lock by placing it at a fixed offset from the main camera (x + 30, y - 21, z + 7),
 * then has DrumPosition lay out the stops and reactivate the cursor. Hiding it drops it to y =
 * -1000 while keeping x and z.
 */
using UnityEngine;

public class MainOrganPosition : MonoBehaviour {


	DrumPosition _drumPosition;
	float distanceFromcamera = 30;
	
	// Use this for initialization
	void Start () {
		
		_drumPosition = (DrumPosition) GameObject.Find("MusicMain").GetComponent(typeof(DrumPosition));

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void ActivateOrgan()
	{
		Vector3 _pos;
		GameObject mCamera = GameObject.Find("Main Camera");
		_pos.x = mCamera.transform.position.x + distanceFromcamera ;
		_pos.y = mCamera.transform.position.y - 21 ;
		_pos.z = mCamera.transform.position.z  + 7;
		gameObject.transform.position =_pos;
		_drumPosition.Positions();
	}

	public void DeActivateOrgan()
	{
		Vector3 _pos = gameObject.transform.position;
		_pos.y = -1000;
		gameObject.transform.position = _pos;
	}
	
}
