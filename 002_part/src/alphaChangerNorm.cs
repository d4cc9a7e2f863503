/*
 * Moves the alpha override on a colorScript by fadeSpeed per second, down toward downFloor or up
 * toward upCeiling; with upAndDown set, the direction flips when the alpha passes downMax or
 * upMax, so it pulses.
 */
using UnityEngine;

[System.Serializable]
public class alphaChangerNorm : MonoBehaviour
{
	public  colorScript myColorScript  ;
	public  float fadeSpeed = 1 ;
	public  bool fadeOut = true ;
	public  bool upAndDown ;
	public  float upCeiling = 1 ;
	public  float downFloor ;
	
	public  float upMax = 1 ;
	public  float downMax ;
	
	public  void  Start (){}
	public virtual void  Update (){
		// A step is taken whenever the alpha is still above downFloor, so the last step can end
		// slightly below it.
		if ( fadeOut  && myColorScript.myAlphaOverride > downFloor  )
			myColorScript.myAlphaOverride -= fadeSpeed *Time.deltaTime ;
		
		if ( !fadeOut  && myColorScript.myAlphaOverride < upCeiling  )
			myColorScript.myAlphaOverride += fadeSpeed *Time.deltaTime ;
		
		if ( myColorScript.myAlphaOverride < downMax  && upAndDown )
			fadeOut = false ;
		
		if ( myColorScript.myAlphaOverride > upMax  && upAndDown )
			fadeOut = true ;
	}
}
