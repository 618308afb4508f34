using UnityEngine;

public class LockControl : MonoBehaviour {

	// Use this for initialization
	DrumDataCheck _drumDataCheck;
	/// <summary>
	/// Only the reference is stored; this component does nothing else.
	/// </summary>
	void Start () {
		_drumDataCheck = (DrumDataCheck) gameObject.transform.GetComponent(typeof(DrumDataCheck));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
