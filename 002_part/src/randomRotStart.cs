/*
 * Gives the object a random heading around the y axis each time it is enabled.
 */
using UnityEngine;

[System.Serializable]
public class randomRotStart : MonoBehaviour {
	
	
	// Use this for initialization
	public virtual void  OnEnable () {
		// Integer Random.Range excludes 361, so the angle is a whole number from 0 to 360.
		transform.eulerAngles = new Vector3(0,Random.Range(0,361),0);
	}
	
	
}
