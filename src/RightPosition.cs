/*
 * Keeps this object on the scene object named RightPhantom every frame. While the right arrow key
 * is held its material is 60% opaque, and alpha goes back to 0 on release.
 */
using UnityEngine;

public class RightPosition : MonoBehaviour {

    private GameObject RightPhantom;
    // Use this for initialization
    void Start()
    {
        RightPhantom = GameObject.Find("RightPhantom");

    }

    // Update is called once per frame
    void Update()
    {

        gameObject.transform.position = RightPhantom.transform.position;
        if (Input.GetKeyDown("right"))
        {
            // Only alpha changes; red, green and blue are copied from the current colour.
            var renderMaterial = transform.renderer.material;
            renderMaterial.color = new Color(renderMaterial.color.r, renderMaterial.color.g, renderMaterial.color.b, 0.6f);
            transform.renderer.material = renderMaterial;
        }
        else if (Input.GetKeyUp("right"))
        {
            var renderMaterial = transform.renderer.material;
            renderMaterial.color = new Color(renderMaterial.color.r, renderMaterial.color.g, renderMaterial.color.b, 0.0f);
            transform.renderer.material = renderMaterial;
        }
    }
}
