/*
 * While active, horizontal input steps through pictures, with each step wrapping within 1 to the
 * child count of "PictureFrameList". Each step shows that picture's material on this object and
 * its number material on "Number", both taken from MainPictureController. It also resizes the
 * plane to the stored shape size and plays a switch sound. The frame list, the controller and
 * PlaneResize are looked up on the first Update.
 */
using UnityEngine;

public class PictureFrameActions : MonoBehaviour {
	
	MainPictureController _mainPictureController;
	PlaneResize _planeResize;
	GameObject clue;
	GameObject Number;
	LockSoundHandler _lockSoundHandler;
	
	/// <summary>
	/// Picture numbers start at 1, matching the way MainPictureController indexes its arrays.
	/// </summary>
	private int activePicture = 1;
	public bool active = false;
	
	int pictureCount;
	float nextButtonCheck;
	float buttonCheckDelay = 0.5f;
	bool _firstTime = true;
	
	//Props
	public bool isActive{
		set { active = value; }
	}
	public int myActivePicture{
		set { activePicture = value; }
	}
	
	// Use this for initialization
	void Start () {
		clue = GameObject.Find("Clue");
		Number = GameObject.Find("Number");
		_lockSoundHandler = GameObject.Find("ConstantSound").GetComponent(typeof(LockSoundHandler)) as LockSoundHandler;
	}
		
	// Update is called once per frame
	void Update () {
		if(_firstTime) {
			// The child count sets the upper end of the wrap range.
			pictureCount = GameObject.Find("PictureFrameList").transform.GetChildCount();
			
			_firstTime = false;
			_mainPictureController = GameObject.Find("PictureFrameList").GetComponent(typeof(MainPictureController)) as MainPictureController;
			_planeResize = this.gameObject.GetComponent(typeof(PlaneResize)) as PlaneResize;
		}
		
		if(active) {
			
			// Steps at most once every 0.5 s while the axis is held. A positive axis goes to the
			// next picture and a negative one to the previous.
			if(Time.time > nextButtonCheck && Input.GetAxis("Horizontal") > 0) {
				nextButtonCheck = Time.time + buttonCheckDelay;
				activePicture = NextPicture(activePicture);
				
				ShowPicture(activePicture);
				// The new size arrives as a [height, width] list and must be assigned before
				// ChangeSize applies it.
				_planeResize.NewSize = _mainPictureController.GetShapeSize(activePicture);
				_planeResize.ChangeSize();
				_lockSoundHandler.sound_switchPicture();
				
			} else if(Time.time > nextButtonCheck && Input.GetAxis("Horizontal") < 0) {
				nextButtonCheck = Time.time + buttonCheckDelay;
				activePicture = PrevPicture(activePicture);
				
				ShowPicture(activePicture);
				_planeResize.NewSize = _mainPictureController.GetShapeSize(activePicture);
				_planeResize.ChangeSize();
				_lockSoundHandler.sound_switchPicture();
				
			}
		}
	}
	
	/// <summary>
	/// Wraps past the last picture back to 1; with 4 pictures, 4 becomes 1.
	/// </summary>
	private int NextPicture(int currentPicture) {
		int next = currentPicture + 1;
		if(next > pictureCount) {
			next = 1;	
		}
		return(next);
	}
	
	/// <summary>
	/// Wraps below 1 to the last picture; with 4 pictures, 1 becomes 4.
	/// </summary>
	private int PrevPicture(int currentPicture) {
		int next = currentPicture - 1;
		if(next < 1) {
			next = pictureCount;	
		}
		return(next);
	}
	
	/// <summary>
	/// The number must already have materials set in MainPictureController, or null materials are
	/// assigned.
	/// </summary>
	public void ShowPicture(int pictureNumber) {
		this.gameObject.transform.renderer.material = _mainPictureController.GetPictureMaterial(pictureNumber);
		Number.transform.renderer.material = _mainPictureController.GetPictureNumberMaterial(pictureNumber);
	}

}
