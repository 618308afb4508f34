/*
 * On its first Update, records this object's z and y extent from its position and half its
 * lossyScale. It exposes them through checkingSize as max z, min z, max y and min y, then hides
 * its renderer.
 */
using UnityEngine;

public class OrganInGamePosition : MonoBehaviour {
	float[] size = new float[4];
	bool _firstTime = true;
	public float[] checkingSize
	{
		get {return size;}
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (_firstTime == true)
		{
			size[0] = gameObject.transform.position.z + gameObject.transform.lossyScale.z/2;
			size[1] = gameObject.transform.position.z - gameObject.transform.lossyScale.z/2;
			size[2] = gameObject.transform.position.y + gameObject.transform.lossyScale.y/2;
			size[3] = gameObject.transform.position.y - gameObject.transform.lossyScale.y/2;
			_firstTime = false;
			gameObject.transform.renderer.enabled = false;
		}
	
	}
}
