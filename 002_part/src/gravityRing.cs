/*
 * Hides the ring once its scaleChanger's scaleAmountHolder drops below .01, then restores its
 * preset scale on the next frame. If more than one ring flag is set, the later assignment wins, so
 * a ring with both bigRing and secondRing set ends at .75.
 */
using UnityEngine;

[System.Serializable]
public class gravityRing : MonoBehaviour {

	public scaleChanger scaleChangerScript;
	
	public alphaChanger alphaChangerScript;
	
	public colorScript myColorScript;
	
	public bool bigRing;
	
	public bool secondRing;
	
	public bool thirdRing;
	
	private bool returnSize;
	
	public gravityRing (){bigRing = true;}
	
	public virtual void Update ()
	{
		// Runs at the start of the frame after the flag is raised, so the reset comes one frame
		// after the ring is hidden.
		if (returnSize)
		{
			if (bigRing)
				transform.localScale = new Vector3(1.5f,1.5f,1.5f);
			
			if (secondRing)
				transform.localScale = new Vector3(.75f,.75f,.75f);
			
			if (thirdRing)
				transform.localScale = new Vector3(.75f,.75f,.75f);
			
			returnSize = false;
		}
		
		if (bigRing){ if (!((scaleChangerScript.scaleAmountHolder >= .01f)))
		{
			myColorScript.myAlphaOverride = 0;
			returnSize = true;
		} }
		
		if (secondRing){ if (!((scaleChangerScript.scaleAmountHolder >= .01f)))
		{
			myColorScript.myAlphaOverride = 0;
			returnSize = true;
		} }
		
		if (thirdRing){ if (!((scaleChangerScript.scaleAmountHolder >= .01f)))
		{
			myColorScript.myAlphaOverride = 0;
			returnSize = true;
		} }
	}
}
