using UnityEngine;

public class GroundPictureNumber : MonoBehaviour {
	
	public int number;
	
	/// <summary>
	/// Matched against PicureFrameController.pictureNumber to decide which frame a pickup fills.
	/// </summary>
	public int pictureNumber {
		get { return number; }
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
