/*
 * Hides the renderer once it has stayed enabled for more than timeUntilStop unscaled seconds, then
 * resets the counter for the next showing.
 */
using UnityEngine;

[System.Serializable]
public class stopRenderAfterTime : MonoBehaviour {

	public float timeUntilStop = 1;
	
	private float counter;
	public void Update () {
		if(GetComponent<Renderer>().enabled){
			counter += 1 * Time.unscaledDeltaTime;
			if(counter > timeUntilStop){
				GetComponent<Renderer>().enabled = false;
				counter = 0;
			}
		}
	}
	
}
