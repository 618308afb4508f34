/*
 * Builds and holds a border box for each child object, keyed by the child. CollectPictures reads
 * these boxes and removes entries once they are collected. Each entry is four integers in the
 * order maxY, minY, maxZ, minZ: the child's world extent padded by 5 on each side.
 */
using UnityEngine;
using System.Collections.Generic;

public class GrounPictureList : MonoBehaviour {
	
	public Dictionary<GameObject, List<int>> Borders = new Dictionary<GameObject, List<int>>();   
	
	// Use this for initialization
	void Start () {
		// Each box is the position plus or minus half the world scale, padded by 5, then cast to
		// int, which truncates toward zero. Example: y 10 and scale 4 give maxY 17 and minY 3.
		// Every child is hidden afterwards.
		for(int i = 0; i < transform.GetChildCount(); i++) {
			AddBorder(	transform.GetChild(i).gameObject,
				(int)(transform.GetChild(i).position.y + transform.GetChild(i).lossyScale.y/2 + 5),
				(int)(transform.GetChild(i).position.y - transform.GetChild(i).lossyScale.y/2 - 5),
				(int)(transform.GetChild(i).position.z + transform.GetChild(i).lossyScale.z/2 + 5),
				(int)(transform.GetChild(i).position.z - transform.GetChild(i).lossyScale.z/2 - 5)	);
			transform.GetChild(i).renderer.enabled = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Truncates before adding 5, whereas Start truncates after, so results can differ. Example: y
	/// −0.5 with scale 0 gives (int)(−0.5) + 5 = 5 here, but (int)(4.5) = 4 in Start.
	/// </summary>
	public void AddBorder(GameObject item) {
			
			// Dictionary.Add throws if the object already has a border, so each object can be
			// added only once.
			Borders.Add( item, new List<int>() );
			Borders[item].Add( (int)(item.transform.position.y + item.transform.lossyScale.y/2) + 5  );
			Borders[item].Add( (int)(item.transform.position.y - item.transform.lossyScale.y/2) - 5  );
			Borders[item].Add( (int)(item.transform.position.z + item.transform.lossyScale.z/2) + 5  );
			Borders[item].Add( (int)(item.transform.position.z - item.transform.lossyScale.z/2) - 5  );
		
	}
	
	public void AddBorder(GameObject item, int maxY, int minY, int maxZ, int minZ) {
			
			Borders.Add( item, new List<int>() );
			Borders[item].Add(maxY);
			Borders[item].Add(minY);
			Borders[item].Add(maxZ);
			Borders[item].Add(minZ);  
		
	}
	
	public void RemoveBorder(GameObject item) {
		Borders.Remove(item);
	}
}
