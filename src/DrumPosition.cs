/*
 * Lays out the lock's drums along z and records the z of every cursor stop for CursorController.
 * Positions arranges the drums only on its first call. It then rebuilds the stop list as picture
 * button, each drum in child order, check plane and exit plane, and finally reactivates the cursor
 * at stop 0.
 */
using UnityEngine;
using System.Collections.Generic;

public class DrumPosition : MonoBehaviour {

    /// <summary>
    /// Neighbouring drum centres end up whealSize + DistanceBetweenDrums = 2.4 apart, with z
    /// falling as the child index rises.
    /// </summary>
    float DistanceBetweenDrums = 1.4f;
    float whealSize =1;
	List<float> Position = new List<float>();
    public List<float> ObjectPosition
	{
			get {return Position;}
	}
	GameObject CodeLockMain;
	GameObject DrumCheckPlane;
	GameObject DrumExitPlane;
	GameObject PictreButtonShowPlane;
	float nextButtonCheck;
	float buttonCheckDelay=0.5f;
	// Use this for initialization
	CursorController _cursorController;
	private bool _firstTime = true;
	void Start () {
		_cursorController = (CursorController) GameObject.Find("Cursor").GetComponent(typeof(CursorController));
		CodeLockMain = GameObject.Find("CodeLockMain");
		DrumCheckPlane = GameObject.Find("DrumCheckPlane");
		DrumExitPlane = GameObject.Find("DrumExitPlane");
		PictreButtonShowPlane = GameObject.Find("PictreButtonShowPlane");
	}
	
	// Update is called once per frame
	void Update () {


    }

	public void Positions()
	{
		if (_firstTime == true)
		{
			myPositions();
			_firstTime = false;
		}

		// Cleared on every call so that repeat activations do not append a second set of stops.
		Position.Clear();
		Position.Add(PictreButtonShowPlane.transform.position.z);
		for (int i=0; i<CodeLockMain.transform.GetChildCount(); i++)
		{
			Position.Add(CodeLockMain.transform.GetChild(i).transform.position.z);
		}
		Position.Add(DrumCheckPlane.transform.position.z);
		Position.Add(DrumExitPlane.transform.position.z);
		_cursorController.ActivateCursor();
	}

	void myPositions ()
	{
		Position.Clear();
		int childnumber = CodeLockMain.transform.GetChildCount();
		Vector3 _pos = gameObject.transform.position;
		if (childnumber % 2 == 0)
		{
			for (int i=0; i<CodeLockMain.transform.GetChildCount(); i++)
			{
			_pos.x =  CodeLockMain.transform.position.x;
			_pos.y =  CodeLockMain.transform.position.y;
			// For an even count the offset is 0.5 + 2.8 + 1 = 4.3, so 4 drums sit at parent z +
			// 6.7, 4.3, 1.9 and -0.5.
			_pos.z =  CodeLockMain.transform.position.z + (whealSize/2) + (DistanceBetweenDrums*2) +  whealSize*((childnumber-1)%2) -(i-1)*(whealSize+DistanceBetweenDrums);
			CodeLockMain.transform.GetChild(i).transform.position = _pos;

			}
		}else
		{
			for (int i=0; i<CodeLockMain.transform.GetChildCount(); i++)
			{
				_pos.x =  CodeLockMain.transform.position.x;
				_pos.y =  CodeLockMain.transform.position.y;
				// For an odd count the whealSize term is 0 and half a gap is added: 0.7 + 0.5 +
				// 2.8 = 4.0, so 3 drums sit at parent z + 6.4, 4.0 and 1.6.
				_pos.z =  CodeLockMain.transform.position.z + (DistanceBetweenDrums/2) + (whealSize/2) + (DistanceBetweenDrums*2) +  whealSize*((childnumber-1)%2) -(i-1)*(whealSize+DistanceBetweenDrums);
				CodeLockMain.transform.GetChild(i).transform.position = _pos;

			}
		}

}
}
