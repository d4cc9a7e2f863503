/*
 * Moves the highlight toward the slot or the back object chosen by the sibling teamzHighlight,
 * using Lerp, and adds a horizontal shake that decays from jiggleAmount.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class teamzHighlightPosition
	: MonoBehaviour
{
	public Transform graphicPlane;
	public Transform numbersObj;
	public Transform backObj;
	
	public float jiggleAmount;
	float jiggleTemp;
	public float jiggleReduceSpeed;
	private float jiggleMod = 1;

	
	private teamzHighlight teamz;
	public virtual void  Awake ()
	{
		teamz = (teamzHighlight)GetComponent(typeof(teamzHighlight));	
	}
	
	// Update is called once per frame
	public virtual void  Update ()
	{
		// Leaves the off-screen parking done by teamzHighlight alone until the player appears.
		if (!teamz.HasAppeared()) return;

		// The sign of jiggleMod flips every frame, so the offset alternates sides. With
		// jiggleReduceSpeed 4, the 2 set by Jiggle reaches zero in half a second.
		if (jiggleAmount != 0)
		{
			jiggleAmount -= jiggleReduceSpeed*Time.deltaTime;

			if (jiggleAmount < 0)
			{
				jiggleAmount = 0;
			}
			
			jiggleMod *= -1;
		}
		
		jiggleTemp = jiggleAmount*jiggleMod;
		
		if (teamz.currentSlotVert==0)
		{
			// A factor of 20*deltaTime closes about a third of the gap per frame at 60 fps.
			transform.position = Vector3.Lerp(transform.position,Globals.PgramsPositions[teamz.currentSlot] + new Vector3(0,-1,0), 20*Time.deltaTime);
			
			graphicPlane.GetComponent<Renderer>().enabled = true;
			
			if (!numbersObj.gameObject.activeInHierarchy)
			{
				numbersObj.gameObject.SetActive(true);
			}
		}
		
		if (teamz.currentSlotVert==1)
		{
			transform.position = Vector3.Lerp(transform.position, backObj.transform.position + new Vector3(.36f,-1,-10), 20*Time.deltaTime);
			graphicPlane.GetComponent<Renderer>().enabled = false;
			
			if (numbersObj.gameObject.activeInHierarchy)
			{
				numbersObj.gameObject.SetActive(false);
			}
		}
		
		// The shake is added after the lerp, so the next frame's lerp starts from the shaken
		// position.
		transform.position = new Vector3(transform.position.x + jiggleTemp,transform.position.y,transform.position.z);
	}
	
	public virtual void  Main ()
	{
	}
}
