/*
 * Moves this object's local x scale toward a stored height and its y scale toward a stored width
 * at a fixed speed per second. ChangeSize records the targets and raises an increase or decrease
 * flag for each axis. Update steps each flagged axis by speed times the frame time, clamps it at
 * the target and clears the flag.
 */
using UnityEngine;

public class PlaneShape : MonoBehaviour
{

    private bool increaseW = false;
    private bool increaseH = false;
    private bool decreaseW = false;
    private bool decreaseH = false;

    public float speed = 2.0f;

    private float height;
    private float width;

    
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

        Vector3 myScale = gameObject.transform.localScale;
        if (increaseW)
        {
            myScale.x += speed * Time.deltaTime;
            if (myScale.x >= height)
            {
                myScale.x = height;
                increaseW = false;
            }
        }
        if (decreaseW)
        {
            myScale.x -= speed * Time.deltaTime;
            if (myScale.x <= height)
            {
                myScale.x = height;
                decreaseW = false;
            }
        }

        if (increaseH)
        {
            myScale.y += speed * Time.deltaTime;
            if (myScale.y >= width)
            {
                myScale.y = width;
                increaseH = false;
            }
        }
        if (decreaseH)
        {
            myScale.y -= speed * Time.deltaTime;
            if (myScale.y <= width)
            {
                myScale.y = width;
                decreaseH = false;
            }

        }

        gameObject.transform.localScale = myScale;
    }

    /// <summary>
    /// An axis already equal to its target raises no flag, so Update leaves it alone; e.g. x at 1
    /// with h of 2 and the default speed of 2 reaches 2 in about half a second.
    /// </summary>
    public void ChangeSize(float h, float w)
    {
        height = h;
        width = w;
        if (gameObject.transform.localScale.x < height)
        {
            increaseW = true;
        }
        else if (gameObject.transform.localScale.x > height)
        {
            decreaseW = true;
        }

        if (gameObject.transform.localScale.y < width)
        {
            increaseH = true;
        }
        else if (gameObject.transform.localScale.y > width)
        {
            decreaseH = true;
        }
    }

}
