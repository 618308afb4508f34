/*
 * Holds one picture slot's data and, on its first Update, picks its material and number texture
 * and registers them with the MainPictureController on the object named PictureFrameList. An
 * uncollected slot shows the controller's portrait or landscape placeholder and number texture 0.
 * A collected slot shows its own pictureTexture and the number texture indexed by lockNumber.
 * PictureCollected switches the slot to the collected state, updates the controller's entries for
 * this slot's number and shows the CollectIndicator on the first child.
 */
using UnityEngine;

public class PicureFrameController : MonoBehaviour {

    private MainPictureController _mainPictureController;
    public bool havePicture = false;
    public int number = 0;
    public int lockNumber = 0;
    public Material pictureTexture;
    private Material ActiveMaterial;
    public float height = 1.0f;
    public float width = 1.0f;
    public bool pictureCheck
    {
        get { return havePicture; }
        set { havePicture = value; }
    }

    public int pictureNumber
    {
        get { return number; }
    }
    public float myHeight
    {
        get { return height; }
    }
    public float myWidth
    {
        get { return width; }
    }
    public int myLockNumber
    {
        get { return lockNumber; }
        set { lockNumber = value; }
    }

    

    public Material ThisPictureActiveMaterial
    {
        get {return ActiveMaterial;}
    }

    public bool portrait = false;
    public bool pictureOrientationCheck
    {
        get { return portrait; }
        set { portrait = value; }
    }
    
	/// <summary>
	/// Setup runs once from Update rather than in Start, guarded by this flag, so it happens on the
	/// first frame this component updates.
	/// </summary>
	private bool _firstTime = true;

    private Material ActiveNumberMaterial;

    public Material ThisPictureActiveNumberMaterial
    {
        get { return ActiveNumberMaterial; }
    }


	void Start () 
    {

	}
	
	// Update is called once per frame
	void Update () 
    {
        if (_firstTime)
        {

            //set material
            if (!havePicture)
            {
                if (portrait)
                {
                    ActiveMaterial = ((MainPictureController)GameObject.Find("PictureFrameList").GetComponent(typeof(MainPictureController))).Portrait;
                }
                else
                {
                    ActiveMaterial = ((MainPictureController)GameObject.Find("PictureFrameList").GetComponent(typeof(MainPictureController))).Landscape;
                }
            }
            else
            {
                ActiveMaterial = pictureTexture;
            }

            gameObject.transform.renderer.material = ActiveMaterial;


            //set the material on the object for easy accsess and set shape variables for easy accsess
            _mainPictureController = (MainPictureController)GameObject.Find("PictureFrameList").GetComponent(typeof(MainPictureController));
            _mainPictureController.ChangePictureMaterial(number, ActiveMaterial);
            // The size is registered under this slot's number; PictureFramePosition asks the
            // controller for entry 1 when it resizes the viewer plane.
            _mainPictureController.AddShapeSize(number, height, width);

            //set number texture
            if (!havePicture)
            {
                ActiveNumberMaterial = _mainPictureController.NumberTextures[0];
            }
            else
            {
                // A slot that starts collected indexes NumberTextures with lockNumber, so
                // lockNumber must lie within that array; PictureCollected then repeats the
                // material and number updates and shows the indicator.
                ActiveNumberMaterial = _mainPictureController.NumberTextures[lockNumber];
                PictureCollected();
            }
            _mainPictureController.ChangePictureNumberMaterial(number, ActiveNumberMaterial);
            _firstTime = false;

        }

    }

    /// <summary>
    /// Each call looks up PictureFrameList again for the material updates and expects the first
    /// child of this object to carry a CollectIndicator.
    /// </summary>
    public void PictureCollected()
    {
        havePicture = true;
        ActiveMaterial = pictureTexture;
        gameObject.transform.renderer.material = ActiveMaterial;
        //put in on the list.
        ((MainPictureController)GameObject.Find("PictureFrameList").GetComponent(typeof(MainPictureController))).ChangePictureMaterial(number, ActiveMaterial);

        //number
        ActiveNumberMaterial = _mainPictureController.NumberTextures[lockNumber];

        ((MainPictureController)GameObject.Find("PictureFrameList").GetComponent(typeof(MainPictureController))).ChangePictureNumberMaterial(number, ActiveNumberMaterial);

        //have an indicator showing a picture has been collected.
        ((CollectIndicator)gameObject.transform.GetChild(0).GetComponent(typeof(CollectIndicator))).Show();
    }
}
