/*
 * Moves a picture frame in front of the main camera to show it and lowers it far below to hide it.
 * Start caches the frame actions and resize components from this object's children, and the shared
 * picture controller and sound handler from scene objects found by name, so both methods below
 * work only after Start has run. Activation shows picture 1 and animates the plane toward the size
 * the controller holds for picture 1.
 */
using UnityEngine;


public class PictureFramePosition : MonoBehaviour {

    private MainPictureController _mainPictureController;
    private LockSoundHandler _lockSoundHandler;
    public float distanceFromcamera = 15;
    private PlaneResize _planeResize;
    private PictureFrameActions _pictureFrameActions;

	// Use this for initialization
	void Start () 
    {
        _pictureFrameActions = (PictureFrameActions)gameObject.GetComponentInChildren(typeof(PictureFrameActions));
        _mainPictureController = (MainPictureController)GameObject.Find("PictureFrameList").GetComponent(typeof(MainPictureController));
         _planeResize = (PlaneResize)gameObject.GetComponentInChildren(typeof(PlaneResize));
        _lockSoundHandler = (LockSoundHandler)GameObject.Find("ConstantSound").GetComponent(typeof(LockSoundHandler));
    }
	
	// Update is called once per frame
	void Update () 
    {

	}


    public void ActivatePictureFrame()
    {
        //move the frame out to be in front of the person looking at it
        Vector3 PFpos = gameObject.transform.position;
        GameObject myCamera = GameObject.Find("Main Camera");

        // The frame is offset from the camera along x only, by distanceFromcamera; e.g. a camera
        // at (2, 1, -10) with the default 15 puts the frame at (17, 1, -10).
        PFpos.x = myCamera.transform.position.x + distanceFromcamera;
        PFpos.y = myCamera.transform.position.y;
        PFpos.z = myCamera.transform.position.z;
        gameObject.transform.position = PFpos;
        _pictureFrameActions.isActive = true;
        _pictureFrameActions.ShowPicture(1);

        // NewSize has to be set before ChangeSize, which reads it to work out the resize speeds.
        _planeResize.NewSize = _mainPictureController.GetShapeSize(1);
        _planeResize.ChangeSize();
        _pictureFrameActions.myActivePicture = 1;
    }




    public void DeActivatePictureFrame()
    {
        _lockSoundHandler.sound_checkPictureExit();
        Vector3 PFpos = gameObject.transform.position;
        // Hiding lowers the frame by 1000 units from wherever it is; a later activation resets y
        // to the camera's height.
        PFpos.y -= 1000;
        gameObject.transform.position = PFpos;  
        _pictureFrameActions.isActive = false;
    }
}
