/*
 * Moves this object on y toward a target set by Change, at 2.4 units a second, and stops exactly
 * on the target. Change picks a random target up to 4 units above or below the parent's y, which
 * is re-read every frame.
 */
using UnityEngine;

public class SinglePipeController : MonoBehaviour {
	private float BasePosition;
	private bool TimeToChange = false;
	private float NewPosition;
	private float speed = 2.4f;
	
		
	// Use this for initialization
	private void Start () {
		
	}
	
	// Update is called once per frame
	private void Update () {
		
		Vector3 pos = transform.position;
		BasePosition = this.gameObject.transform.parent.transform.position.y;
		if(TimeToChange) {
			if(pos.y > NewPosition) {
				pos.y -= speed * Time.deltaTime;
				// A step that overshoots the target is clamped to it, which ends the move.
				if(pos.y < NewPosition) {
					pos.y = NewPosition;
					TimeToChange = false;
				}
			} else if(pos.y < NewPosition) {
				pos.y += speed * Time.deltaTime;
				if(pos.y > NewPosition) {
					pos.y = NewPosition;
					TimeToChange = false;
				}
			}
		}
		transform.position = pos;
		
	} 
	
	public void Change() {
		TimeToChange = true;
		// The int overload excludes its upper bound, so the switch gets 1 or 2, one per branch.
		// Example: parent y 10 gives a target between 6 and 14.
		switch( Random.RandomRange(1, 3) ) {
			case 1:
				NewPosition = BasePosition + Random.RandomRange(0f, 4f);
				break;
			case 2:
				NewPosition = BasePosition - Random.RandomRange(0f, 4f);
				break;
		}
	}
}
