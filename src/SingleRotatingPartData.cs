/*
 * Turns one ring of a nine-position drum through a queue of signed step requests. Rotate queues a
 * step for this ring; RotateFull asks every ring under the same parent to turn by this ring's
 * ParalellLocks factor times the step. Update starts the oldest queued step only after the
 * previous turn ends. It updates the logical position at once, then spins the ring at 150 degrees
 * a second to that position's angle. While motion is under way it keeps CursorController's
 * isRotatingPartInMotion set.
 */
using UnityEngine;
using System.Collections.Generic;

public class SingleRotatingPartData : MonoBehaviour {
	
	private GameObject DrumParent;
	private DrumDataCheck _drumDataCheck;
	private CursorController _cursorController;
	/// <summary>
	/// One factor per sibling ring, indexed by child order. Start pads the list with zeros up to
	/// the drum count, so unlisted rings don't turn.
	/// </summary>
	public List<int> ParalellLocks = new List<int>();
	private bool Rotating = false;
	private bool DirectionPositive = true;
	private float rotationSpeed = 150;
	private int logicalState = 1;
	private int graphicalState = 1;
	private float endEngle = 0;
	
	private bool _firstTime = true;
	
	public int DrumLogicalState {
		get { return logicalState; }
	}
	
	// Use this for initialization
	private void Start () {
		
		_drumDataCheck = this.gameObject.transform.parent.transform.GetComponent(typeof(DrumDataCheck)) as DrumDataCheck;
		_cursorController = GameObject.Find("Cursor").GetComponent(typeof(CursorController)) as CursorController;
		
		// Example: a drum count of 3 and a list {1} become {1, 0, 0}.
		if( _drumDataCheck.MyDrumCount > ParalellLocks.Count ) {
			for(int i = ParalellLocks.Count; i < _drumDataCheck.MyDrumCount; i++) {
				ParalellLocks.Add(0);
			}
		}
		
		DrumParent = this.gameObject.transform.parent.gameObject;
		
	}
	
	// Update is called once per frame
	private void Update () {
		
		float prevEngle = 0;
		float newEngle = 0;
		
		// A queued step starts only when no turn is running, so steps play one after another.
		if(this.CheckQueue()) {
			if(!Rotating) {
				this.RotateLogical(this.FirstQueueEntry());
				this.RotateGraphical(this.FirstQueueEntry());
				this.DeleteFromQueue();
			}
		}
		
		if(Rotating) {
			_cursorController.isRotatingPartInMotion = true;
			if(DirectionPositive) {
				prevEngle = transform.rotation.eulerAngles.z;
				newEngle = rotationSpeed * Time.deltaTime;
				transform.rotation = transform.rotation * Quaternion.Euler(0,0,newEngle);
				// Example at a 2.5 degree step toward 0 from 350: the step to 352.5 tests against
				// 360, so the turn goes on. Once the angle wraps to 0.5, the test is against 0 and
				// the ring snaps to 0.
				if(transform.rotation.eulerAngles.z > this.AngleCheck(prevEngle, transform.rotation.eulerAngles.z, true, endEngle)) {
					transform.rotation = Quaternion.Euler(0,0,endEngle);
					Rotating = false;
					if(!this.CheckQueue()) {
						_cursorController.isRotatingPartInMotion = false;
					}
				}
			} else {
				prevEngle = transform.rotation.eulerAngles.z;
				newEngle = -1 * rotationSpeed * Time.deltaTime;
				transform.rotation = transform.rotation * Quaternion.Euler(0,0,newEngle);
				// A step that lands exactly on the target ends the turn too; on 0 the next step
				// (357.5) would never test below it.
				if(transform.rotation.eulerAngles.z <= this.AngleCheck(prevEngle, transform.rotation.eulerAngles.z, false, endEngle)) {
					transform.rotation = Quaternion.Euler(0,0,endEngle);
					Rotating = false;
					if(!this.CheckQueue()) {
						_cursorController.isRotatingPartInMotion = false;
					}
				}
			}
		}
		
		
	}
	
	/// <summary>
	/// Wraps the position into 1 to 9. Example: 8 + 3 = 11 becomes 2, and 1 − 2 = −1 becomes 8.
	/// </summary>
	private void RotateLogical(int howFar) {
		logicalState += howFar;
		if(logicalState > 9) {
			logicalState -= 9;
		} else if(logicalState < 1) {
			logicalState = 9 + logicalState ;
		}
	}
	
	private void RotateGraphical(int howFar) {
			
		// The angle is 40 degrees per position past 1, e.g. position 4 maps to 120. The integer
		// division is exact here.
		switch(logicalState) {
			case 1:
				endEngle = 0;
			break;
			case 2:
				endEngle = 360 / 9;
			break;
			case 3:
				endEngle = 2 * 360 / 9;
			break;
			case 4:
				endEngle = 3 * 360 / 9;
			break;
			case 5:
				endEngle = 4 * 360 / 9;
			break;
			case 6:
				endEngle = 5 * 360 / 9;
			break;
			case 7:
				endEngle = 6 * 360 / 9;
			break;
			case 8:
				endEngle = 7 * 360 / 9;
			break;
			case 9:
				endEngle = 8 * 360 / 9;
			break;
		}
		
		
		Rotating = true;
		// Direction follows the step's sign, not the shorter way round. Example: from position 1,
		// a step of −1 turns backward to 320.
		if(howFar > 0) {
			DirectionPositive = true;
		} else {
			DirectionPositive = false;
		}
	}
	
	private void RotationQueueCreating(int i) {
		if(i != 0) {
			this.AddToQueue(i);
		}
	}
	
	
	public void Rotate(int howFar) {
		this.RotationQueueCreating(howFar);
	}
	
	/// <summary>
	/// Applies this ring's factor list to every child index, this ring included. A factor of 0
	/// gives a 0 step, which RotationQueueCreating drops.
	/// </summary>
	public void RotateFull(int howFar) {
		for(int i = 0; i < DrumParent.transform.GetChildCount(); i++ ) {
			(DrumParent.transform.GetChild(i).GetComponent(typeof(SingleRotatingPartData)) as SingleRotatingPartData).Rotate(ParalellLocks[i] * howFar);
		}
	}
			
	/// <summary>
	/// First-in, first-out list of pending signed steps. Rotate adds to it, and Update removes one
	/// entry each time it starts a turn.
	/// </summary>
	private List<int> RotationQueue = new List<int>();
	
	private void AddToQueue(int i) {
		RotationQueue.Add(i);
	}
	
	private void DeleteFromQueue() {
		RotationQueue.RemoveAt(0);
	}
	
	/// <summary>
	/// Returns the oldest entry (index 0), so the queue runs first in, first out.
	/// </summary>
	private int FirstQueueEntry() {
		return(RotationQueue[0]);
	}
	
	private bool CheckQueue() {
		bool any = true;
		if(RotationQueue.Count == 0) {
			any = false;
		}
		return(any);
	}
	
	/// <summary>
	/// target is the end angle, prev and next are the z angles before and after this frame's step.
	/// </summary>
	private float AngleCheck(float prev, float next, bool direction, float target) {
		float tempEngle = target;
			if(direction) {
				// next > prev while turning upward means the step has not wrapped yet. If the
				// target lies below prev, the comparison value is lifted by 360 so the turn
				// doesn't stop early.
				if(target < prev && next > prev) {
					tempEngle = 360 + target;
				}
			} else {
				// Turning downward, next > prev means the angle just wrapped from near 0 up toward
				// 360. The comparison value then becomes 360 minus the target, which for a target
				// of 0 is 360.
				if(target < prev && next > prev) {
					tempEngle = 360 - target;
				}
			}
		return(tempEngle);
	}
}
