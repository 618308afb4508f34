using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Four-value bounds per child: max z, min z, max y, min y, in that index order.
/// </summary>
public class WallList : MonoBehaviour {

	public Dictionary<GameObject,List<int>> Borders = new Dictionary<GameObject,List<int>>();
	
	// Use this for initialization
	void Start () {
		for (int i=0; i< transform.GetChildCount (); i++) {
			// Both this loop and AddBorder(item) take the z extent from scale z.
			AddBorder(transform.GetChild(i).gameObject,(int)(transform.GetChild(i).position.z + transform.GetChild(i).lossyScale.z/2 ),		// maximum z
			          (int)(transform.GetChild(i).position.z - transform.GetChild(i).lossyScale.z/2), 																// minimum z
			          (int)(transform.GetChild(i).position.y + (transform.GetChild(i).lossyScale.y/2)), 															// maximum y
			          (int)(transform.GetChild(i).transform.position.y - transform.GetChild(i).lossyScale.y/2));												// minimum y
			transform.GetChild(i).renderer.enabled = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void AddBorder(GameObject item)
	{
		Borders.Add(item, new List<int>());
		
		// maximum z
		Borders[item].Add((int)(item.transform.position.z + item.transform.lossyScale.z/2));
		
		// minimum z
		Borders[item].Add((int)(item.transform.position.z - item.transform.lossyScale.z/2));
		
		// maximum y
		
		Borders[item].Add((int)(item.transform.position.y + (item.transform.lossyScale.y/2)));
		
		// minimum y
		
		Borders[item].Add((int)(item.transform.position.y - item.transform.lossyScale.y/2));

	}
	
	public void AddBorder(GameObject item, int maxZ, int minZ, int maxY, int minY)
	{
		Borders.Add(item, new List<int>());
		
		// maximum z
		Borders[item].Add(maxZ);
		
		// minimum z
		Borders[item].Add(minZ);
		
		// maximum y
		Borders[item].Add(maxY);
		
		// minimum y
		Borders[item].Add(minY);

	}

	public void RemoveBorder(GameObject item)
	{
		Borders.Remove(item);
	}
}
