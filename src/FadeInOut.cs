/*
 * Draws a texture, looked up through Translator by keyName, in OnGUI. Its alpha rises toward 1 at
 * fadeSpeed per second while active and falls toward 0 once FadeOut is set. Reaching 0 disables
 * the object and its children. Without a SwitchLevel object, it disables itself at start.
 */
using UnityEngine;

public class FadeInOut : MonoBehaviour
{
	public float fadeSpeed = 1.0F;
	
	bool fadeOut;
	bool isActive;
	Texture texture;
	Color fadeColor = Color.white;

	public int[] position = new int[2];
	
	public string keyName;
	
	void Start()
	{
		if(!GameObject.Find("SwitchLevel")) DisableSelf();
		
		fadeColor.a = 0.0F;
		
		if(GameObject.Find("SwitchLevel"))
			texture = Translator.getimage(keyName);
	}
	
	void Update()
	{
		if(isActive) 
		{
			if(!fadeOut) 
			{
				if(fadeColor.a < 1.0F) 
				{
					fadeColor.a += fadeSpeed * Time.deltaTime;
				}
				else
				{
					fadeColor.a = 1.0F;
				}
			}
			else 
			{
				if(fadeColor.a > 0.0F) 
				{
					fadeColor.a -= fadeSpeed * Time.deltaTime;
				}
				else
				{
					fadeColor.a = 0.0F;
					DisableSelf();
				}
			}
		}
	}
	
	public bool Activate
	{
		get {return isActive;}
		set {this.isActive = value;}
	}
	
	public bool FadeOut
	{
		set {fadeOut = value;}
	}
	
	void DisableSelf()
	{
		this.gameObject.SetActiveRecursively(false);
	}
	
	void OnGUI()
	{
		// position is given in a 1024 by 576 layout and scaled to the screen, while the texture
		// size is drawn unscaled.
		Vector2 scale = new Vector2((float)Screen.width/1024, (float)Screen.height/576);
		GUI.color = fadeColor;
		Rect rect = new Rect(
			position[0]*scale.x,
			position[1]*scale.y,
			texture.width,
			texture.height);
		
		GUI.DrawTexture(rect, texture);
	}
}
