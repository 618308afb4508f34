/*
 * Holds per-picture data for the frames under this object: a picture material, a number material,
 * and a height and width, all keyed by picture number. PictureFrameActions reads these back when
 * switching pictures. On its first Update it also records this object's world bounds on z and y,
 * exposed as checkingSize.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainPictureController : MonoBehaviour {
	
	public Material Portrait;
	public Material Landscape;
	
	private Material[] pictureTextures;
	private Material[] pictureNumberTextures;
	
	public Material[] NumberTextures = new Material[10];
	
	Dictionary<int, List<float>> sizeList = new Dictionary<int, List<float>>();
	
	public List<int> PictureCorrectOrder = new List<int>();
	
	//For registration of size
	float[] size = new float[4];		//Order: maxZ, minZ, maxY, minY
	bool _firstTime = true;
	
	
	//Props
	public float[] checkingSize {
		get { return size; }
	}
	public List<int> myPictureCorrectOrder {
		get { return PictureCorrectOrder; }
	}
	
	
	// Use this for initialization
	void Start () {
		// One slot more than the child count, so picture numbers from 1 up to the count index
		// directly. Example: 3 children give length 4, which holds numbers 1 to 3.
		pictureTextures = new Material[transform.gameObject.transform.GetChildCount() + 1];
		pictureNumberTextures = new Material[transform.gameObject.transform.GetChildCount() + 1];
	}
	
	// Update is called once per frame
	void Update () {
		
		// Each bound is half the world scale either side of the position. Example: z 10 with scale
		// z 4 gives maxZ 12 and minZ 8.
		if(_firstTime) {
			size[0] = gameObject.transform.position.z + gameObject.transform.lossyScale.z/2;
			size[1] = gameObject.transform.position.z - gameObject.transform.lossyScale.z/2;
			size[2] = gameObject.transform.position.y + gameObject.transform.lossyScale.y/2;
			size[3] = gameObject.transform.position.y - gameObject.transform.lossyScale.y/2;
			_firstTime = false;
		}
	
	}
	
	public void ChangePictureMaterial(int pictureNumber, Material pictureMaterial) {
		pictureTextures[pictureNumber] = pictureMaterial;	
	}
	
	public Material GetPictureMaterial(int pictureNumber) {
		return(pictureTextures[pictureNumber]);
	}
	
	public void ChangePictureNumberMaterial(int pictureNumber, Material pictureMaterial) {
		pictureNumberTextures[pictureNumber] = pictureMaterial;	
	}
	
	public Material GetPictureNumberMaterial(int pictureNumber) {
		return(pictureNumberTextures[pictureNumber]);
	}
	
	
	/// <summary>
	/// Throws if the number already has a size, since Dictionary.Add rejects duplicate keys.
	/// </summary>
	public void AddShapeSize(int pictureNumber, float height, float width) {
		sizeList.Add(pictureNumber, new List<float>());
		sizeList[pictureNumber].Add(height);
		sizeList[pictureNumber].Add(width);
	}
	
	/// <summary>
	/// Returns a new two-element list [height, width], so callers can change it without touching
	/// the stored entry. An unknown number throws KeyNotFoundException.
	/// </summary>
	public List<float> GetShapeSize(int pictureNumber) {
		List<float> returnSize = new List<float>();
		returnSize.Add(sizeList[pictureNumber][0]);
		returnSize.Add(sizeList[pictureNumber][1]);
		return(returnSize);
	}
	
}
