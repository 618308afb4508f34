using UnityEngine;

/// <summary>
/// Holds one material set in the Inspector; it has no behaviour.
/// </summary>
public class ZE : MonoBehaviour {

	public Material m1;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
