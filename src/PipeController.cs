using UnityEngine;

public class PipeController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Every child must carry a SinglePipeController.
	/// </summary>
	public void Change()
	{
		for (int i=0; i<transform.GetChildCount(); i++)
		{
			((SinglePipeController)transform.GetChild(i).gameObject.GetComponent(typeof (SinglePipeController))).Change();
		}
	}

}
