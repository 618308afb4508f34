/*
 * Swaps this object's material to show a correct, wrong or custom result. When close is set,
 * pressing Jump after the nextSpaceCheck time closes the frame.
 */
using UnityEngine;

public class ResultTexture : MonoBehaviour {

    public Material correct;
    public Material wrong;
    private float nextButtonCheck = 0.0f;

    public float nextSpaceCheck
    {
        set { nextButtonCheck = value; }
    }

	private float buttonCheckDelay = 0.5f;
	private CursorController _cursorController;
    //Get this from outside
    public bool close = false;
    
    void Start () {

        _cursorController = (CursorController)GameObject.Find("Cursor").GetComponent(typeof(CursorController));
	}
	
	// Update is called once per frame
	void Update () {
        // Closing also pushes the cursor's next allowed button time 0.5 s ahead and clears close,
        // so a held button does not close the frame again until close is set once more.
        if ((Input.GetButton("Jump")) && (Time.time > nextButtonCheck) && close)
        {
            ((PictureController)transform.gameObject.GetComponent(typeof(PictureController))).DeActivatePictureFrame();
			_cursorController.setnextButtoncheck= Time.time + buttonCheckDelay;
			close = false;
        }
	}

    public void CorrectResult()
    {
        
        transform.gameObject.transform.renderer.material = correct;
    }

    public void WrongResult()
    {
        transform.gameObject.transform.renderer.material = wrong;
    }

    public void Custom(Material m)
    {
        transform.gameObject.transform.renderer.material = m;
    }
}
