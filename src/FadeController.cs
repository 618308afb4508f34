/*
 * Looks up six FadeInOut hint overlays by object name at start and shows the main controls hint.
 * Any arrow key or Space press starts fading that hint out. Each public Show or Hide method sets
 * Activate or FadeOut on one overlay, for other code to call.
 */
using UnityEngine;

public class FadeController : MonoBehaviour
{
	FadeInOut controls;
	FadeInOut grabStairs;
	FadeInOut upDown;
	FadeInOut leftRight;
	FadeInOut actOrgan;
	FadeInOut organControls;

	void Start ()
	{
		// Each named object must exist and carry a FadeInOut, because the result of Find is used
		// without a null check.
		controls = 			(FadeInOut)GameObject.Find("MainControls").GetComponent(typeof(FadeInOut));
		grabStairs = 		(FadeInOut)GameObject.Find("GrabStairsControl").GetComponent(typeof(FadeInOut));
		upDown = 			(FadeInOut)GameObject.Find("ClimbControl").GetComponent(typeof(FadeInOut));
		leftRight = 		(FadeInOut)GameObject.Find("MoveStairsControl").GetComponent(typeof(FadeInOut));
		actOrgan = 			(FadeInOut)GameObject.Find("ActivateOrganControl").GetComponent(typeof(FadeInOut));
		organControls = 	(FadeInOut)GameObject.Find("OrganControl").GetComponent(typeof(FadeInOut));

		controls.Activate = true;
	}
	
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.DownArrow) || Input.GetKeyDown(KeyCode.Space)) {
			// FadeOut only has an effect on an active overlay, since FadeInOut.Update reads it
			// only while active.
			controls.FadeOut = true;
		}
	}
	
	public void ShowUpDown()
	{
		upDown.Activate = true;
	}
	
	public void HideUpDown()
	{
		upDown.FadeOut = true;
	}
	
	public void ShowGrabStairs()
	{
		grabStairs.Activate = true;
	}
	
	public void HideGrabStairs()
	{
		grabStairs.FadeOut = true;
	}
	
	public void ShowLeftRight()
	{
		leftRight.Activate = true;
	}
	
	public void HideLeftRight()
	{
		leftRight.FadeOut = true;
	}
	
	public void ShowOrganActivation()
	{
		actOrgan.Activate = true;
	}
	
	public void HideOrganActivation()
	{
		actOrgan.FadeOut = true;
	}
	
	public void ShowOrganControls()
	{
		organControls.Activate = true;
	}
	
	public void HideOrganControls()
	{
		organControls.FadeOut = true;
	}
}
