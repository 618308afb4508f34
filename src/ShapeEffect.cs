/*
 * Grows or shrinks this object's local x scale toward a stored height and its z scale toward a
 * stored width. ChangeSize stores the targets, sets increase if either axis is below its target
 * and sets decrease if either is above. Update runs the increase branch first. In either branch it
 * steps an axis moving in that branch's direction by speed times frame time and snaps an axis on
 * the other side straight to its target.
 */
using UnityEngine;

public class ShapeEffect : MonoBehaviour {

	private bool increase=false;
    private bool decrease = false;

   
    private Vector3 newSize;

    private Vector3 correction;
    public float speed = 6.0f;
    /// <summary>
    /// nextAction lets a step run only after the previous step's time plus this delay; at this size
    /// any later frame with advanced time passes.
    /// </summary>
    private float timeDelay = 0.0000001f;
    private float nextAction=0;
    private Vector3 origSize;

    private float width;
    private float height;

    

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (increase)
        {
            // The flag clears only when both axes equal their targets exactly. An axis that
            // overshoots while growing is set to its target on the next step; e.g. x at 0.95
            // toward 1 with speed 6 and a 0.02 s frame goes to 1.07, then snaps to 1.
            if (gameObject.transform.localScale.x == height && gameObject.transform.localScale.z == width)
            {
                increase = false;
            }
            else
            {
                if (Time.time > nextAction)
                {
                    newSize = gameObject.transform.localScale;
                    if (gameObject.transform.localScale.x < height)
                    {
                        newSize.x += speed * Time.deltaTime;
                    }
                    else if (gameObject.transform.localScale.x > height)
                    {
                        newSize.x = height;
                    }

                    if (gameObject.transform.localScale.z < width)
                    {
                        newSize.z += speed * Time.deltaTime;
                    }
                    else if (gameObject.transform.localScale.z > width)
                    {
                        newSize.z = width;
                    }
                    gameObject.transform.localScale = newSize;
                    nextAction = Time.time + timeDelay;
                }
            }
        }
        else if (decrease)
        {
            if (gameObject.transform.localScale.x == height && gameObject.transform.localScale.z == width)
            {
                decrease = false;
                Debug.Log(gameObject.transform.localScale.x + " " + gameObject.transform.localScale.z);
            }
            else
            {
                if (Time.time > nextAction)
                {
                    newSize = gameObject.transform.localScale;
                    if (gameObject.transform.localScale.x > height)
                    {
                        newSize.x -= speed * Time.deltaTime;
                    }
                    else if (gameObject.transform.localScale.x < height)
                    {
                        newSize.x = height;
                    }

                    if (gameObject.transform.localScale.z > width)
                    {
                        newSize.z -= speed * Time.deltaTime;
                    }
                    else if (gameObject.transform.localScale.z < width)
                    {
                        newSize.z = width;
                    }
                    gameObject.transform.localScale = newSize;
                    nextAction = Time.time + timeDelay;
                }
            }
        }
	}

    public void ChangeSize(float h, float w)
    {
        height = h;
        width = w;
        // When one axis must grow and the other shrink, both flags are set. The increase branch
        // then snaps the shrinking axis to its target, and afterwards the decrease branch finds
        // both axes equal and clears its flag.
        if (!((gameObject.transform.localScale.x >= height) && (gameObject.transform.localScale.z >= width)))
        {
            increase = true;
        }
        if (!((gameObject.transform.localScale.x <= height) && (gameObject.transform.localScale.z <= width)))
        {
            decrease = true;
        }
    }

}
