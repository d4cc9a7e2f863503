/*
 * Alternates two pairs of text renderers on a 5-second scaled-time loop, starting a wobble each
 * time one pair appears.
 */
using UnityEngine;

[System.Serializable]
public class toJoinBlink : MonoBehaviour
{
	public Transform text1;
	public Transform text1b;
	public Transform text2;
	public Transform text2b;
	public wobbleGeneral wobbleScript;
	private bool canWobble = true;
	private bool canWobble2 = true;
	private bool canReset = true;
	/// <summary>
	/// Cycle in seconds: pair 1 hidden at 2, pair 2 shown at 2.5, pair 2 hidden at 4.5, pair 1
	/// shown at 5, then the timer restarts.
	/// </summary>
	private float timer = 0;

	public virtual void Start ()
	{
	
	}
	
	public virtual void Update ()
	{
		timer += 1 * Time.deltaTime;
		if(timer > 2f)
		{
			text1.GetComponent<Renderer>().enabled = false;
			text1b.GetComponent<Renderer>().enabled = false;
			
			// Re-arms both one-shot wobble flags once per cycle, so each wobble triggers once
			// rather than every frame.
			if(canReset)
			{
				canWobble = true;
				canWobble2 = true;
				canReset = false;
			}
		}
		if(timer > 2.5f)
		{
			text2.GetComponent<Renderer>().enabled = true;
			text2b.GetComponent<Renderer>().enabled = true;
			
			if(canWobble)
			{
				wobbleScript.amountTemp = wobbleScript.amount;
				canWobble = false;
			}
		}
		if(timer > 4.5f)
		{
			text2.GetComponent<Renderer>().enabled = false;
			text2b.GetComponent<Renderer>().enabled = false;
		}
		if(timer > 5f)
		{
			text1.GetComponent<Renderer>().enabled = true;
			text1b.GetComponent<Renderer>().enabled = true;
			
			if(canWobble2)
			{
				wobbleScript.amountTemp = wobbleScript.amount;
				canWobble2 = false;
			}
			canReset = true;
			timer = 0;
		}
	}
}
