/*
 * Records the z and y extents of each child of this object as whole numbers in Borders, keyed by
 * the child, and hides the children so they serve as invisible markers. The public AddBorder
 * overloads and RemoveBorder can also register or drop objects after Start.
 */
using UnityEngine;
using System.Collections.Generic;

public class HoleList : MonoBehaviour {
	public Dictionary<GameObject,List<int>> Borders = new Dictionary<GameObject,List<int>>();// dictionary format => (gameobject,[z_max,z_min,y_max,y_min])

	void Start () {
				// Each extent is the centre plus and minus half the lossy scale on that axis,
				// truncated toward zero: z 10.5 with scale 3 gives a z_max of 12 and a z_min of 9.
				for (int i = 0; i < this.transform.GetChildCount(); i++) {
						AddBorder (this.transform.GetChild (i).gameObject, 
					           (int) (this.transform.GetChild (i).position.z + (this.transform.GetChild (i).lossyScale.z / 2)),
						           (int) (this.transform.GetChild (i).position.z - (this.transform.GetChild (i).lossyScale.z / 2)),
						          (int)( this.transform.GetChild (i).position.y + (this.transform.GetChild (i).lossyScale.y / 2)),
						           (int) (this.transform.GetChild (i).transform.position.y - (this.transform.GetChild (i).lossyScale.y / 2)));
						this.transform.GetChild (i).renderer.enabled = false;
				}
		}
	
	void Update () {
	
	}


	/// <summary>
	/// Adding an object already in Borders throws, so remove it first.
	/// </summary>
	public void AddBorder (GameObject item)
	{
				Borders.Add (item, new List<int> ());
				Borders [item].Add ((int)(item.transform.position.z + (item.transform.lossyScale.z / 2)));
				Borders [item].Add ((int)(item.transform.position.z - (item.transform.lossyScale.z / 2)));
				Borders [item].Add ((int)(item.transform.position.y + (item.transform.lossyScale.y / 2)));
				Borders [item].Add ((int)(item.transform.position.y - (item.transform.lossyScale.y / 2)));

		}
	
	/// <summary>
	/// Arguments must come in the stored order z_max, z_min, y_max, y_min. Adding an existing key
	/// throws.
	/// </summary>
	public void AddBorder (GameObject item, int maxZ, int minZ, int maxY, int minY)
	{
				Borders.Add (item, new List<int> ());
				Borders [item].Add (maxZ); //z_max
				Borders [item].Add (minZ); // z_min
				Borders [item].Add (maxY); //y_max
				Borders [item].Add (minY); // y_min
	}

	
	/// <summary>
	/// Removing an unregistered object does nothing.
	/// </summary>
	public void RemoveBorder (GameObject item)
	{
				Borders.Remove (item);
	}

	

}
