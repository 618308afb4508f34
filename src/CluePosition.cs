using UnityEngine;

public class CluePosition : MonoBehaviour {

	GameObject CluePhantom;
  // Use this for initialization
	void Start () {
		CluePhantom = GameObject.Find("CluePhantom");
	}
  // Update is called once per frame
	void Update () {
		// Follows the CluePhantom scene object every frame; that object must exist when Start
		// runs.
		gameObject.transform.position = CluePhantom.transform.position;
	}
}
