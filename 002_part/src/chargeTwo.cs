/*
 * Blinks the renderer like chargeOne, but `countTotal` is public, so the time between flips can be
 * set per instance in the inspector.
 */
using UnityEngine;

[System.Serializable]
public class chargeTwo : MonoBehaviour
{
	public float countdown = 0;
	public float countTotal = 0.1f;

	public bool on = true;

    public virtual void Update() 
    {
    	countdown += 1 * Time.deltaTime;

    	if(countdown > countTotal)
    	{
    		on = !on;
    		countdown = 0;
    	}

    	if(on)
    	GetComponent<Renderer>().enabled = true;

    	if(!on)
    	GetComponent<Renderer>().enabled = false;
	}
}
