/*
 * Animates this object's local scale toward a target size over a fixed half second. NewSize
 * supplies the target as a list whose element 0 is the z scale and element 1 the x scale.
 * ChangeSize compares it with the current scale and sets a direction flag and a speed for each
 * axis. Update then moves each flagged axis every frame until it reaches the target, clamps it
 * there and clears the flag.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlaneResize : MonoBehaviour {

	private bool increaseW = false;
    private bool increaseH = false;
	private bool decreaseW =false;
	private bool decreaseH = false;
	
	private float speedH ;
	private float speedW ;

    /// <summary>
    /// ChangeSize reads both entries, so the list needs at least two.
    /// </summary>
    private List<float> Size = new List<float>();
	
	   private float conversionTime = 0.5f;
    // Use this for initialization
    void Start()
    {
    }

    public List<float> NewSize
    {
        set { Size = value; }
    }

    // Update is called once per frame
    void Update()
    {

        Vector3 myScale = gameObject.transform.localScale;

        if (increaseH)
        {
            myScale.z += speedH * Time.deltaTime;
            if (myScale.z >= Size[0])
            {
                myScale.z = Size[0];
                increaseH = false;
            }
        }
        else if (decreaseH)
        {
            myScale.z -= speedH * Time.deltaTime;
            if (myScale.z <= Size[0])
            {
                myScale.z = Size[0];
                decreaseH = false;
            }
        }


        if (increaseW)
        {
            myScale.x += speedW * Time.deltaTime;
            if (myScale.x >= Size[1])
            {
                myScale.x = Size[1];
                increaseW = false;
            }
        }
        else if (decreaseW)
        {
            myScale.x -= speedW * Time.deltaTime;
            if (myScale.x <= Size[1])
            {
                myScale.x = Size[1];
                decreaseW = false;
            }
        }
		
		gameObject.transform.localScale=myScale;
    }


    public void ChangeSize()
    {
        if (Size[0] > gameObject.transform.localScale.z)
        {
            increaseH = true;
			// Speed is the remaining distance divided by conversionTime, so each axis arrives in
			// about 0.5 s however far it has to go; e.g. z going from 1 to 3 gives speedH 4 per
			// second.
			speedH = (Size[0] - gameObject.transform.localScale.z)/conversionTime;


        }
        else if (Size[0] < gameObject.transform.localScale.z)
        {
            decreaseH = true;
			speedH = (gameObject.transform.localScale.z - Size[0])/conversionTime;
        }

        if (Size[1] > gameObject.transform.localScale.x)
        {
            increaseW = true;
			speedW = (Size[1] - gameObject.transform.localScale.x)/conversionTime;
        }
        else if (Size[1] < gameObject.transform.localScale.x)
        {
            decreaseW = true;
			speedW = (gameObject.transform.localScale.x - Size[1])/conversionTime;
        }

    }
}
