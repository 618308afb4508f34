using UnityEngine;

public class NumberPosition : MonoBehaviour {
	
	GameObject NumberPhantom;
	
	// Use this for initialization
	void Start () {
		NumberPhantom = GameObject.Find("NumberPhantom");
	}
	
	// Update is called once per frame
	void Update () {
		// Follows NumberPhantom every frame; that object must exist at Start.
		gameObject.transform.position = NumberPhantom.transform.position;
	}
}
