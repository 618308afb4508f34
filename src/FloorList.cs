/*
 * Records the vertical extent of each child of this object as whole numbers in Borders, keyed by
 * the child. It then hides the children so they act as invisible markers.
 */
using UnityEngine;
using System.Collections.Generic;

public class FloorList : MonoBehaviour {
	public Dictionary<GameObject,List<int>> Borders = new Dictionary<GameObject,List<int>>();// dictionary format => (gameobject,[y_max,y_min])
	// Use this for initialization
	void Start () {
		for (int i = 0; i < this.transform.GetChildCount(); i++) {
						// The extent is the centre y plus and minus half the lossy y scale,
						// truncated toward zero: y 3.6 with scale 2 gives [4, 2].
						AddBorder (this.transform.GetChild (i).gameObject, 
					           (int) (this.transform.GetChild (i).position.y + (this.transform.GetChild (i).lossyScale.y / 2)),
						           (int) (this.transform.GetChild (i).position.y - (this.transform.GetChild (i).lossyScale.y / 2)));
						this.transform.GetChild (i).renderer.enabled = false;
				}
	}
	
	// Update is called once per frame
	void Update () {

	}
	public void AddBorder (GameObject item)
	{
				Borders.Add (item, new List<int> ());
				Borders [item].Add ((int)(item.transform.position.y + (item.transform.lossyScale.y / 2)));
				Borders [item].Add ((int)(item.transform.position.y - (item.transform.lossyScale.y / 2)));
	}
	
	/// <summary>
	/// Dictionary.Add throws if the object is already registered.
	/// </summary>
	public void AddBorder (GameObject item, int maxY, int minY)
	{
				Borders.Add (item, new List<int> ());
				Borders [item].Add (maxY);
				Borders [item].Add (minY);
	}

	
	public void RemoveBorder (GameObject item)
	{
				Borders.Remove (item);
	}

}
