/*
 * Toggles this object's renderer either on every physics step or, when everyFrame is off, each
 * time blinkSpeed times elapsed time adds up past 1.
 */
using UnityEngine;

[System.Serializable]
public class blinkOnOff : MonoBehaviour {
	
	public bool everyFrame = true;
	public float blinkSpeed = 4;
	
	private float blinkCount;
	
	public virtual void Start () {
		
	}//end start
	
	public virtual void FixedUpdate () {
		if(everyFrame == true)
			this.GetComponent<Renderer>().enabled = !this.GetComponent<Renderer>().enabled;
		
		if(everyFrame == false){
			blinkCount += blinkSpeed * Time.deltaTime;
			// With blinkSpeed 4 and 0.02 s steps, 0.08 is added per step, so the renderer toggles
			// every 13th step.
			if(blinkCount > 1){
				blinkCount = 0;
				this.GetComponent<Renderer>().enabled = !this.GetComponent<Renderer>().enabled;
			}//end if
		}//end if
	}//end fixed update

}//end Class
