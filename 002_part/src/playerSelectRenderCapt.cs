/*
 * Each frame, shows only the captain graphic that matches this slider's player, on the side the
 * slider is on, and shrinks the other side's whole group to zero scale. Start saves the left
 * group's scale as the shown scale for both groups and reads the player number from the slider.
 */
using UnityEngine;

[System.Serializable]
public class playerSelectRenderCapt : MonoBehaviour
{
	public sliderTeamPickB mySliderScript;
	
	public Transform graphicsLeft;
	public Transform graphicsRight;

	public Transform graphicLeft1;
	public Transform graphicLeft2;
	public Transform graphicLeft3;
	
	public Transform graphicRight1;
	public Transform graphicRight2;
	public Transform graphicRight3;
	
	private bool leftSide = true;
	
	public virtual void Start() 
	{
		firstScale = graphicsLeft.transform.localScale;
		myWhichPlayer = (int)mySliderScript.whichPlayer;
	}
	
	private Vector3 firstScale;
	private int myWhichPlayer = 1;
	
	public virtual void Update() 
	{
		
		// Takes whichever of the two captain-list IndexOf results is larger and adds 1 to make it
		// count from 1. Any value other than 1 to 3 leaves all six graphics hidden.
		int bestCaptain = 
		Mathf.Max(controllerSlider.IndexOf(Globals.captainListLeft, myWhichPlayer), 
		controllerSlider.IndexOf(Globals.captainListRight, myWhichPlayer)) + 1;
		
		leftSide = mySliderScript.leftSide;
		
		// Every graphic is hidden first, so at most one is enabled after the checks below.
		graphicLeft1.GetComponent<Renderer>().enabled = false;
		graphicLeft2.GetComponent<Renderer>().enabled = false;
		graphicLeft3.GetComponent<Renderer>().enabled = false;
		
		graphicRight1.GetComponent<Renderer>().enabled = false;
		graphicRight2.GetComponent<Renderer>().enabled = false;
		graphicRight3.GetComponent<Renderer>().enabled = false;
		
		if(leftSide)
		{
			if(bestCaptain == 1)
				graphicLeft1.GetComponent<Renderer>().enabled = true;
			else if(bestCaptain == 2)
				graphicLeft2.GetComponent<Renderer>().enabled = true;
			else if(bestCaptain == 3)
				graphicLeft3.GetComponent<Renderer>().enabled = true;
		}
		
		if(!leftSide)
		{
			if(bestCaptain == 1)
				graphicRight1.GetComponent<Renderer>().enabled = true;
			else if(bestCaptain == 2)
				graphicRight2.GetComponent<Renderer>().enabled = true;
			else if(bestCaptain == 3)
				graphicRight3.GetComponent<Renderer>().enabled = true;			
		}
		
		if(leftSide)
		{
			graphicsLeft.transform.localScale = firstScale;
			graphicsRight.transform.localScale = Vector3.zero;
		}
		
		if(!leftSide)
		{
			graphicsLeft.transform.localScale = Vector3.zero;
			graphicsRight.transform.localScale = firstScale;
		}
		
	}
}
