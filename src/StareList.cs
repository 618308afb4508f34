using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps an eight-value bounds list per child of this object, built once at start; each child also
/// needs a first child of its own, read as a rail.
/// </summary>
public class StareList : MonoBehaviour {

	public Dictionary<GameObject,List<int>> Borders = new Dictionary<GameObject,List<int>>();

	// Use this for initialization
	void Start () {
		CreateList ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void CreateList()
	{
		for (int i=0; i< transform.GetChildCount (); i++) {
			// Padding is lopsided: z is widened by 5 on both sides, min x by 20 and min y by 10,
			// while max x and max y have no padding. Z extent comes from scale x and x extent from
			// scale z.
			AddBorder(transform.GetChild(i).gameObject,(int)(transform.GetChild(i).position.z + transform.GetChild(i).lossyScale.x/2 +5 ),		// maximum z
			          (int)(transform.GetChild(i).position.z - transform.GetChild(i).lossyScale.x/2 -5) , 														// minimum z
			          (int)(transform.GetChild(i).position.x + (transform.GetChild(i).lossyScale.z/2)), 													// maximum x
			          (int)(transform.GetChild(i).position.x - (transform.GetChild(i).lossyScale.z/2) -20), 													// minimum x
			          (int)(transform.GetChild(i).position.y + (transform.GetChild(i).lossyScale.y/2)), 													// maximum y
			          (int)(transform.GetChild(i).position.y - transform.GetChild(i).lossyScale.y/2 -10),															// minimum y
			          (int)(transform.GetChild(i).transform.GetChild(0).transform.position.z + (transform.GetChild(i).transform.GetChild(0).transform.lossyScale.z/2)),// rail maximum z
			          (int)(transform.GetChild(i).transform.GetChild(0).transform.position.z - (transform.GetChild(i).transform.GetChild(0).transform.lossyScale.z/2)) // rail min z
			          );
			// Bounds are read before the markers are hidden, so the boxes serve only as layout and
			// never draw.
			transform.GetChild(i).renderer.enabled = false;
			transform.GetChild(i).transform.GetChild(0).renderer.enabled = false;
		}
	}

	/// <summary>
	/// Only entries keyed by current children are removed; borders added for other objects stay.
	/// </summary>
	public void ClearList()
	{
		if (Borders.Count > 0)
		{
			for (int i=0; i< transform.GetChildCount (); i++) {
				Borders.Remove(transform.GetChild(i).gameObject);
			}
		}
	}

	/// <summary>
	/// Holds the same layout as the eight-value overload but pads min y by 0 rather than 10. Add
	/// throws if the item already has an entry.
	/// </summary>
	public void AddBorder(GameObject item)
	{
		Borders.Add(item, new List<int>());

		// maximum z
		Borders[item].Add((int)(item.transform.position.z + item.transform.lossyScale.x/2)+5);

		// minimum z
		Borders[item].Add((int)(item.transform.position.z - item.transform.lossyScale.x/2)-5);

		// maximum x
		Borders[item].Add((int)(item.transform.position.x + (item.transform.lossyScale.z/2)));

		// minimum x
		Borders[item].Add((int)(item.transform.position.x - (item.transform.lossyScale.z/2)) - 20);

		// maximum y

		Borders[item].Add((int)(item.transform.position.y + (item.transform.lossyScale.y/2)));

		// minimum y

		Borders[item].Add((int)(item.transform.position.y - item.transform.lossyScale.y/2));

		// rail maximum z

		Borders[item].Add((int)(item.transform.GetChild(0).transform.position.z +  (item.transform.GetChild(0).transform.lossyScale.z/2)));

		// rail min z

		Borders[item].Add((int)(item.transform.GetChild(0).transform.position.z - (item.transform.GetChild(0).transform.lossyScale.z/2)));
	}

	public void AddBorder(GameObject item, int maxZ, int minZ, int maxX, int minX, int maxY, int minY, int railMax, int railMin)
	{
		Borders.Add(item, new List<int>());
		
		// maximum z
		Borders[item].Add(maxZ);
		
		// minimum z
		Borders[item].Add(minZ);
		
		// maximum x
		Borders[item].Add(maxX);
		
		// minimum x
		Borders[item].Add(minX);
		
		// Slots 4 and 5 are max and min y, as CreateList passes them.
		Borders[item].Add(maxY);
		
		Borders[item].Add(minY);

		// Slots 6 and 7 are the rail's max and min z.
		Borders[item].Add(railMax);
		Borders[item].Add(railMin);
	}

	public void RemoveBorder(GameObject item)
	{
		Borders.Remove(item);
	}
}
