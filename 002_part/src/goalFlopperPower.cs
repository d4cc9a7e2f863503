/*
 * Moves its object along its own right axis at 80 units per second, or backward when goUp is set;
 * myPower supplies the push strength.
 */
using UnityEngine;

[System.Serializable]
public class goalFlopperPower : MonoBehaviour {

	public float myPower;
	
	public bool goUp;
	
	public goalFlopperPower (){
		myPower = 1;
	}
	
	public virtual void Update ()
	{
		if (!goUp)
			this.transform.position = this.transform.position + this.transform.right * 80 * Time.deltaTime;
		else
			this.transform.position = this.transform.position + this.transform.right * -80 * Time.deltaTime;
	}
}
