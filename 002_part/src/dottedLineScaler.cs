/*
 * Pulses the object's scale each time it is enabled: it grows toward 2.3 times the scale saved in
 * Awake, snaps there, then shrinks back and disables itself.
 */
using System;
using UnityEngine;

[Serializable]
public class dottedLineScaler : MonoBehaviour
{
	public Vector3 startingScale;

	public Vector3 endingScale;

	public bool scaleUp;

	public dottedLineScaler()
	{
		scaleUp = true;
	}

	public virtual void Awake()
	{
		startingScale = transform.localScale;
		endingScale = startingScale * 2.3f;
	}

	public virtual void OnEnable()
	{
		transform.localScale = startingScale;
		scaleUp = true;
	}

	public virtual void Update()
	{
		if (scaleUp)
		{
			transform.localScale = Vector3.Lerp(transform.localScale, endingScale, 9 * Time.deltaTime);
			// Lerp only approaches its target, so growth ends once x is within 0.1 of the end; a
			// start x of 1 ends growth above 2.2.
			if (!(transform.localScale.x <= endingScale.x - 0.1f))
			{
				transform.localScale = endingScale;
				scaleUp = false;
			}
		}
		// This is not an else, so shrinking starts in the same frame that growth ends.
		if (!scaleUp)
		{
			transform.localScale = Vector3.Lerp(transform.localScale, startingScale, 9 * Time.deltaTime);
			// Shrinking ends when x comes within 0.1 of the start scale; it then snaps and the
			// script disables itself.
			if (!(transform.localScale.x >= startingScale.x + 0.1f))
			{
				transform.localScale = startingScale;
				enabled = false;
			}
		}
	}
}
