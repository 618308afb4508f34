using UnityEngine;

public class PickupSpin : MonoBehaviour {

	private float speed = 20;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Spins 20 degrees per second about y and resets x and z tilt to zero every frame.
		gameObject.transform.rotation = Quaternion.Euler (0, gameObject.transform.rotation.eulerAngles.y + Time.deltaTime * speed, 0);
	}
}
