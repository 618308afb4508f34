/*
 * Each frame, tests whether this object's position lies inside any ground picture's stored border
 * box. On a hit, it hides that picture's first child and tells every frame under
 * "PictureFrameList" with a matching number that its picture was collected. It then drops that
 * border from the list. The border list is built and owned by GrounPictureList and is fetched
 * once, on the first Update. foundMyPicture reports whether the most recent check hit anything.
 */
using UnityEngine;
using System.Collections.Generic;

public class CollectPictures : MonoBehaviour {
	
	
	GrounPictureList _grounPictureList;
	private bool _firstTime = true;
	
	bool canDelete = false;
	GameObject whatTodelete;
	
	public enum FondPicture
	{ yes, no };
	
	FondPicture foundPicture = FondPicture.no;
	
	//Props
	public FondPicture foundMyPicture{
		get { return foundPicture; }
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if(_firstTime) {
			// Fetched in Update rather than Start, only once, as gated by _firstTime.
			_grounPictureList = GameObject.Find("GroundPictures").GetComponent(typeof(GrounPictureList)) as GrounPictureList;
			_firstTime = false;
		}
		
		GroundPictureCheck(gameObject.transform.position);
		
	}
	
	private void GroundPictureCheck(Vector3 newPos) {
		
		int grab = 0;
		GameObject pictureFrames = null;
		// Reset at the start of every check, so foundMyPicture is yes only for a frame that found
		// a picture.
		foundPicture =  FondPicture.no;
		
		// Values are read as maxY, minY, maxZ, minZ, the order GrounPictureList stores them in. x
		// is never tested, so the box is a y–z rectangle with strict bounds. Example: border {15,
		// 5, 20, 10} hits when 5 < y < 15 and 10 < z < 20.
		foreach(KeyValuePair<GameObject, List<int>> item in _grounPictureList.Borders)	{
			if(gameObject.transform.position.y < item.Value[0]) {
				if(gameObject.transform.position.y > item.Value[1]) {
					if(gameObject.transform.position.z > item.Value[3]) {
						
						if(gameObject.transform.position.z < item.Value[2]) {
							
							//Skjul de originale på picture fondet
							item.Key.transform.GetChild(0).renderer.enabled = false;
							
							
							//find billednummeret på picturefondet
							grab = (item.Key.GetComponent(typeof(GroundPictureNumber)) as GroundPictureNumber).pictureNumber;
							pictureFrames = GameObject.Find("PictureFrameList");
							
							
							//Samle det i frame controlleren
							for(int i = 0; i < pictureFrames.transform.GetChildCount(); i++) {
								PicureFrameController _pictureController = pictureFrames.transform.GetChild(i).GetComponent(typeof(PicureFrameController)) as PicureFrameController;
								if(_pictureController.pictureNumber == grab) {
									_pictureController.PictureCollected();
								}
							}
							
							// Removal waits until after the loop, because removing from a
							// Dictionary while a foreach enumerates it throws.
							whatTodelete = item.Key;
							canDelete = true;
							foundPicture = FondPicture.yes;
						}
					}
				}
			}
		}
		
		
		//Slet det fra banen på Ground
		if(canDelete) {
			_grounPictureList.RemoveBorder(whatTodelete);
		}

	}
}
