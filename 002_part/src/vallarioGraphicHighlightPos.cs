/*
 * Pulses a highlight bar whenever the highlight's destination moves. Both colour scripts go back
 * to full alpha and the bar stretches to 1.2 times its starting width, then shrinks back each
 * frame. The bar follows the destination's z, and also its x when forControlSelect is set.
 */
using UnityEngine;

[System.Serializable]
public class vallarioGraphicHighlightPos : MonoBehaviour {
	
	public vallarioHighlight vallarioHighlight;
	public colorScript gradientColorScript;
	public colorScript circleColorScript;
	
	public bool selected = false;
	private Vector3 prevPos;
	private Vector3 firstScale;
	
	public bool forControlSelect = false;
	
	// Use this for initialization

	public virtual void Start () {
		firstScale = this.transform.localScale;
	}//end function
	
	// Update is called once per frame
	public virtual void Update () {
		if(this.vallarioHighlight.destination != prevPos){
			gradientColorScript.myAlphaOverride = 1;
			circleColorScript.myAlphaOverride = 1;
			float a = firstScale.x * 1.2f;
			this.transform.localScale = new Vector3(a, this.transform.localScale.y, this.transform.localScale.z);			
		}//end if
		
		// Shrinks by 4.55 units per second of unscaled time; from a starting width of 1, the 1.2
		// pulse is gone in about 0.044 seconds.
		float b = this.transform.localScale.x - 4.55f*Time.unscaledDeltaTime;
		this.transform.localScale = new Vector3(b, this.transform.localScale.y, this.transform.localScale.z);
			
		if(this.transform.localScale.x < firstScale.x){
			float c = firstScale.x;
			this.transform.localScale = new Vector3(c, this.transform.localScale.y, this.transform.localScale.z);
		}//end if
		
		this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, this.vallarioHighlight.destination.z);
		
		if(forControlSelect){
			this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, this.vallarioHighlight.destination.z);
			this.transform.position = new Vector3(this.vallarioHighlight.destination.x, this.transform.position.y, this.transform.position.z);
		}//end if
		
		// prevPos starts at zero, so a nonzero destination also triggers a pulse on the first
		// frame.
		prevPos = this.vallarioHighlight.destination;
	
	}//end update
}//end Class
