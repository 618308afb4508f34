/*
 * Moves a selection cursor along a row of stops read from DrumPosition: the picture button, each
 * drum, the check plane and the exit plane. Horizontal input steps between stops, Vertical input
 * turns the drum under the cursor, and Jump acts on the current stop. Jump on the check stop
 * compares the drums against combination 0 in DrumDataCheck, then either ends the level or shows
 * wrong feedback. A single deadline, nextButtonCheck, throttles every input. Input only works
 * after ActivateCursor, which DrumPosition.Positions calls once it has rebuilt the stop list.
 */
using UnityEngine;

public class CursorController : MonoBehaviour {

	// Use this for initialization
	int maxPositions;
	/// <summary>
	/// Seconds added to nextButtonCheck after each handled input, so a held key acts at most once
	/// every 0.4 s.
	/// </summary>
	float buttonCheckDelay=0.4f;
	int currentPosition;
	float nextButtonCheck;
    bool activeCursor;
    bool combinationCheckResult;
    DrumDataCheck _drumdataCheck;
    GameObject DrumParent;
	bool checkingPicture;
	/// <summary>
	/// Set when a drum starts turning and cleared here only through isRotatingPartInMotion. While
	/// it is true, every input inside the active-cursor block is ignored.
	/// </summary>
	bool RotatingPartInMotion;
	/// <summary>
	/// On Level5 a match with combination 2 sets this, which keeps the wrong-answer sound and
	/// texture from firing.
	/// </summary>
	bool otherCombination;

	SimpleMove _simpleMove;
	LockSoundHandler _lockSoundHandler;
	PipeController _pipeController;

	PictureFramePosition _pictureFramePosition;
	PictureController _resultPictureController;
	ResultTexture _resultTexture;
	ZE _zE;

	/// <summary>
	/// Lets other components move the shared input deadline.
	/// </summary>
	public float setnextButtoncheck
	{
		set{nextButtonCheck = value;}
	}
	public Material CorrectTexture;
	public Material WrongTexture;
	DrumPosition _drumPosition;
	GameObject DrumCheckPlane;
	bool checkWrongResult;
	/// <summary>
	/// Time at which the check plane goes back to CorrectTexture after a wrong guess.
	/// </summary>
	float returnCorrecttexture;
	void Start () {
		_drumPosition = (DrumPosition) GameObject.Find("MusicMain").GetComponent(typeof(DrumPosition));
        // Provisional value; ActivateCursor recomputes it once DrumPosition has filled the stop
        // list.
        maxPositions = _drumPosition.ObjectPosition.Count-1;
		DrumParent = GameObject.Find("CodeLockMain");
        _drumdataCheck = (DrumDataCheck)DrumParent.GetComponent(typeof(DrumDataCheck));
		_MainOrganPosition = (MainOrganPosition) GameObject.Find("MainOrganPosition").GetComponent(typeof(MainOrganPosition));
		_simpleMove = (SimpleMove) GameObject.Find("Lady").GetComponent(typeof(SimpleMove));
		_lockSoundHandler = (LockSoundHandler) GameObject.Find("ConstantSound").GetComponent(typeof(LockSoundHandler));
		_pictureFramePosition = (PictureFramePosition) GameObject.Find("PictureShowPlane").GetComponent(typeof(PictureFramePosition));
		_resultPictureController = (PictureController) GameObject.Find("ResultPlane").GetComponent(typeof(PictureController));
		_resultTexture = (ResultTexture) GameObject.Find("ResultPlane").GetComponent(typeof(ResultTexture));
		_pipeController = (PipeController) GameObject.Find("PipeController").GetComponent(typeof(PipeController));
		DrumCheckPlane = GameObject.Find("DrumCheckPlane");
		// _zE is looked up only on Level5, the only branch that reads it.
		if (Application.loadedLevelName=="Level5")
			_zE = (ZE) GameObject.Find("ZE").GetComponent(typeof(ZE));
	}
	
	// Update is called once per frame
	void Update () {
        Vector3 _moveForward = gameObject.transform.position;

		// Runs before the active-cursor block. Setting a fresh deadline here keeps the same Jump
		// press from being handled again by that block in this frame, after ActivateCursor has
		// turned it on.
		if (checkingPicture == true && Time.time > nextButtonCheck && Input.GetAxis ("Jump") > 0) {
			checkingPicture = false;
			_pictureFramePosition.DeActivatePictureFrame();
            nextButtonCheck = Time.time + buttonCheckDelay;
			this.ActivateCursor();
		} 

        if (activeCursor == true)
        {
			// The wrong texture is restored only while the cursor is active; a deactivated cursor
			// leaves it showing.
			if (checkWrongResult == true && returnCorrecttexture < Time.time)
			{
				checkWrongResult = false;
				DrumCheckPlane.transform.renderer.material = CorrectTexture;
			}
            if (Time.time > nextButtonCheck && Input.GetAxis("Horizontal") > 0 && RotatingPartInMotion==false)
            {
                nextButtonCheck = Time.time + buttonCheckDelay;
                // Only z changes here; the new position is written at the end of Update.
                _moveForward.z = MoveRight();
            }
			else if (Time.time > nextButtonCheck && Input.GetAxis("Horizontal") < 0 && RotatingPartInMotion==false)
            {
                nextButtonCheck = Time.time + buttonCheckDelay;
                _moveForward.z = MoveLeft();
            }
			if (Time.time > nextButtonCheck && Input.GetAxis("Jump") > 0 && RotatingPartInMotion==false)
			{
				nextButtonCheck = Time.time + buttonCheckDelay;
				// Stop maxPositions-1 is the check plane.
				if (currentPosition == maxPositions - 1) {
					combinationCheckResult = _drumdataCheck.CheckCombination (0);
                    // On Level1 to Level4 a mismatch with combination 1 clears otherCombination,
                    // and a match leaves it as it was.
                    if (Application.loadedLevelName == "Level1") if (_drumdataCheck.CheckCombination(1) == true) { } else otherCombination = false;
                    if (Application.loadedLevelName == "Level2") if (_drumdataCheck.CheckCombination(1) == true) { } else otherCombination = false;
                    if (Application.loadedLevelName == "Level3") if (_drumdataCheck.CheckCombination(1) == true) { } else otherCombination = false;
                    if (Application.loadedLevelName == "Level4") if (_drumdataCheck.CheckCombination(1) == true) { } else otherCombination = false;
					// On Level5 a match with combination 2 shows the hint picture and suppresses
					// the wrong feedback; a match with 1 leaves otherCombination at its previous
					// value.
					if (Application.loadedLevelName == "Level5") if (_drumdataCheck.CheckCombination(1) == true) { } else if(_drumdataCheck.CheckCombination(2) == true) {
							_resultPictureController.ActivatePictureFrame();
							_resultTexture.Custom(_zE.m1);
						if (_resultTexture.close == false)
						{
							_resultTexture.nextSpaceCheck = Time.time + 0.5f;
							_resultTexture.close = true;
						}
						otherCombination = true;
					} else otherCombination = false;

					// Outside Level6 a correct code plays the success sound, flags the level end
					// and hides the organ. On Level6 it asks the Manager for the next level
					// instead.
					if (combinationCheckResult == true) {
                        if (Application.loadedLevelName != "Level6")
                        {
                            _lockSoundHandler.sound_enterRight();
                            _simpleMove.isLevelEndState = true;
                            DeActivateCursor();
                            _MainOrganPosition.DeActivateOrgan();
                        }
                        else if (Application.loadedLevelName == "Level6")
                        {
                            ((Manager)GameObject.Find("SwitchLevel").GetComponent(typeof(Manager))).GoToNextLevel();
                        }
					}
					else if (combinationCheckResult == false && otherCombination == false)
                	{
						// Wrong feedback swaps the check plane to WrongTexture for 2 seconds. The
						// checkWrongResult test at the top of the active block restores it.
						_lockSoundHandler.sound_enterWrong();
						DrumCheckPlane.transform.renderer.material = WrongTexture;
						returnCorrecttexture = Time.time + 2;
						checkWrongResult = true;
                	}
				}
				else if (currentPosition == maxPositions)
				{
					// The exit stop leaves the lock, turns the character to face left and hands it
					// the current input deadline.
					_lockSoundHandler.sound_exit();
					DeActivateCursor();
					_MainOrganPosition.DeActivateOrgan();
					_simpleMove.CharacterMoveStates = SimpleMove.MoveStates.standLeft;
					_simpleMove.nextSpaceCheck = nextButtonCheck;
				}
				else if (currentPosition == 0)
				{
					// Stop 0 opens the picture frame. The cursor stays off until a Jump closes the
					// frame at the top of Update.
					_lockSoundHandler.sound_checkPicture();
					_pictureFramePosition.ActivatePictureFrame();
					DeActivateCursor();
					checkingPicture=true;
				}
			}
			if (Time.time > nextButtonCheck && Input.GetAxis("Vertical")>0 && RotatingPartInMotion==false)
			{
				nextButtonCheck = Time.time + buttonCheckDelay;
				// Only stops 1 to maxPositions-2 are drums, and stop k drives child k-1 of
				// CodeLockMain. With 4 drums, stop 1 turns child 0 and stop 4 turns child 3.
				if (currentPosition < maxPositions - 1 && currentPosition > 0) {
					((SingleRotatingPartData)DrumParent.transform.GetChild (currentPosition - 1).GetComponent (typeof(SingleRotatingPartData))).Rotate (1);
					((SingleRotatingPartData)DrumParent.transform.GetChild (currentPosition - 1).GetComponent (typeof(SingleRotatingPartData))).RotateFull (1);
					// Blocks further input until isRotatingPartInMotion is set back to false.
					RotatingPartInMotion=true;
					_lockSoundHandler.sound_wheelRoll();
					_pipeController.Change();
				}
			}
			else if (Time.time > nextButtonCheck && Input.GetAxis("Vertical")<0 && RotatingPartInMotion==false)
			{
				nextButtonCheck = Time.time + buttonCheckDelay;
				if (currentPosition < maxPositions - 1 && currentPosition > 0) {
					((SingleRotatingPartData)DrumParent.transform.GetChild (currentPosition - 1).GetComponent (typeof(SingleRotatingPartData))).Rotate (-1);
					((SingleRotatingPartData)DrumParent.transform.GetChild (currentPosition - 1).GetComponent (typeof(SingleRotatingPartData))).RotateFull (-1);
					RotatingPartInMotion=true;
					_lockSoundHandler.sound_wheelRoll();
					_pipeController.Change();
				}
			}
            // Rechecked because a Jump action above may have deactivated the cursor this frame; in
            // that case the position is left as it was.
            if (activeCursor == true)
            {
                gameObject.transform.position = _moveForward;
            }


        }
	}
	public bool isActiveCursor
	{
		set{activeCursor = value; }
	}
	public bool isRotatingPartInMotion
	{
		set{RotatingPartInMotion = value; }
	}
	/// <summary>
	/// Advances one stop unless the cursor is already at the exit, where it plays the side sound
	/// and stays put. Returns the z of the resulting stop, so at stop 6 of 6 it returns stop 6's z
	/// again.
	/// </summary>
	float MoveRight()
	{
		if (currentPosition != maxPositions)
		{
			currentPosition++;
			_lockSoundHandler.sound_wheelSwitch();
		}
		else
		{
			_lockSoundHandler.sound_wheelSide();
		}
		return _drumPosition.ObjectPosition[currentPosition];
	}

	/// <summary>
	/// Mirror of MoveRight, clamped at stop 0.
	/// </summary>
	float MoveLeft()
	{
		if (currentPosition != 0)
		{
			currentPosition--;
			_lockSoundHandler.sound_wheelSwitch();
		}
		else
		{
			_lockSoundHandler.sound_wheelSide();
		}
		return _drumPosition.ObjectPosition[currentPosition];
	}

    /// <summary>
    /// Puts the cursor on stop 0, re-reads the stop count and the lock root, and enables input.
    /// </summary>
    public void ActivateCursor()
    {
        Vector3 _move = gameObject.transform.position;
        _move.z = _drumPosition.ObjectPosition[0];
        gameObject.transform.position = _move;
        currentPosition = 0;
        activeCursor = true;
        maxPositions = _drumPosition.ObjectPosition.Count - 1;
        DrumParent = GameObject.Find("CodeLockMain");
    }
    public void DeActivateCursor()
    {
            activeCursor = false;
    }

    MainOrganPosition _MainOrganPosition;
    /// <summary>
    /// Skips the drum check and runs the same success path as a correct combination, including the
    /// Level6 hand-off to the Manager.
    /// </summary>
    public void CheatNextLevel()
    {
		
		if (Application.loadedLevelName == "Level6")
		{
			Debug.Log("aa");
			((Manager)GameObject.Find("SwitchLevel").GetComponent(typeof(Manager))).GoToNextLevel();
		}else
		{
		_lockSoundHandler.sound_enterRight();
		_simpleMove.isLevelEndState = true;
		DeActivateCursor();
		_MainOrganPosition.DeActivateOrgan();
		}
    }
}
