using UnityEngine;

public class CollectIndicator : MonoBehaviour {
	
	bool show = false;
	bool grow = true;
	float speed = 8f;
	
	// Use this for initialization
	void Start () {
		// Starts hidden at zero scale until Show is called.
		transform.renderer.enabled = false;
		transform.localScale = new Vector3(0, 0, 0);
	}
	
	// Update is called once per frame
	void Update () {
		if(show) {
			Vector3 s = transform.localScale;
			// Grows to just over 1.5, then shrinks below 0, then hides at zero scale and stops.
			if(grow) {
				s.x += speed*Time.deltaTime;
				s.y += speed*Time.deltaTime;
				s.z += speed*Time.deltaTime;
			} else {
				s.x -= speed*Time.deltaTime;
				s.y -= speed*Time.deltaTime;
				s.z -= speed*Time.deltaTime;
			}
			if(s.x > 1.5f) {
				grow = false;
			} else if (s.x < 0){
				show = false;
				transform.renderer.enabled = false;
				s = new Vector3(0, 0, 0);
			}
			transform.localScale = s;
		}
	}
	
	public void Show() {
		show = true;
		grow = true;
		transform.renderer.enabled = true;
	}
}
