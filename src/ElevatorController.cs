/*
 * Slides the two child gates apart and back together along world z at 5 units per second.
 * OpenGates and CloseGates only request a motion and start its sound. Update moves both gates and,
 * once the motion ends, flips gateIsClosed and reports the end to LockSoundHandler.
 */
using UnityEngine;

public class ElevatorController : MonoBehaviour
{
		private GameObject LeftGate;
		private GameObject RightGate;
		
		/// <summary>
		/// Flips only when a motion ends, so it stays true while the gates are opening and false
		/// while they are closing.
		/// </summary>
		private bool gateIsClosed = true;
		
		private float         LeftGateInitialPosition=-133.9662f;
		private float         RightGateInitialPosition=-125.0653f;
		
		private float         LeftGateOpenPosition= -141.6275f;
		private float         RightGateOpenPosition= -117.9001f;

		private bool openGate;
		private bool closeGate;

		private float speed = 5f;

		private LockSoundHandler _lockSoundHandler;

		// Use this for initialization
		void Start ()
		{
				// Child 0 is the left gate, opening toward lower z, and child 1 is the right gate,
				// opening toward higher z; their starting z becomes the closed position.
				LeftGate = this.transform.GetChild (0).gameObject;
				RightGate = this.transform.GetChild (1).gameObject;

				_lockSoundHandler = (LockSoundHandler) GameObject.Find("ConstantSound").GetComponent(typeof(LockSoundHandler));

				LeftGateInitialPosition = LeftGate.transform.position.z;
				RightGateInitialPosition = RightGate.transform.position.z;
		}
		
		// Update is called once per frame
		void Update ()
		{
				if (gateIsClosed == true && openGate == true) {
						Vector3 tmp = LeftGate.transform.position;
						tmp.z -= speed * Time.deltaTime;
						// The flags are shared, so whichever gate reaches its limit first ends the
						// motion for both.
						if( tmp.z < LeftGateOpenPosition){
							tmp.z = LeftGateOpenPosition;
							openGate = false;
							gateIsClosed = false;

						}
						LeftGate.transform.position = tmp;
						
						tmp = RightGate.transform.position;
						tmp.z += speed * Time.deltaTime;
						if( tmp.z > RightGateOpenPosition){
							tmp.z = RightGateOpenPosition;
							openGate = false;
							gateIsClosed = false;
						}
						
						// openGate turns false only in the frame that ends the motion, so the end
						// sound is sent once.
						if(!openGate){
							_lockSoundHandler.ElevatorDoorsOpenEnd();
						}
						
						RightGate.transform.position = tmp;
				}
				if (gateIsClosed == false && closeGate == true) {
						Vector3 tmp = LeftGate.transform.position;
						tmp.z += speed * Time.deltaTime;
						if( tmp.z > LeftGateInitialPosition){
							tmp.z = LeftGateInitialPosition;
							closeGate = false;
							gateIsClosed = true;
						}
						LeftGate.transform.position = tmp;
						
						tmp = RightGate.transform.position;
						tmp.z -= speed * Time.deltaTime;
						if( tmp.z < RightGateInitialPosition){
							tmp.z = RightGateInitialPosition;
							closeGate = false;
							gateIsClosed = true;
						}
						
						if(!closeGate){
							_lockSoundHandler.ElevatorDoorsCloseEnd();
						}
						
						RightGate.transform.position = tmp;
				}
		}
		
		public void OpenGates ()
		{
			
			
				// Ignored unless the gates are fully closed, so it cannot reverse a closing
				// motion.
				if (gateIsClosed == true) {
						openGate = true;
						_lockSoundHandler.ElevatorDoorsOpenStart();
				}
		}
		
		public void CloseGates ()
	{
				if (gateIsClosed == false) 
		{
			closeGate = true;
						_lockSoundHandler.ElevatorDoorsCloseStart();
				}
		}
		
		
		public bool isGateClosed {
				get{ return gateIsClosed;}
		}
}
