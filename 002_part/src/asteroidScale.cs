/*
 * Grows the object from zero to the scale it was authored at, then enables its wobble component.
 * Awake records the target scale, Update grows all three axes by scaleSpeed per real second until
 * x passes the target, and OnEnable replays the grow-in each time the object is re-enabled.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class asteroidScale : MonoBehaviour
{
	public Vector3 firstScale;

	public float scaleSpeed;

	public wobbleGeneral myWobbleScript;

	public bool canScale;

	public asteroidScale()
	{
		this.scaleSpeed = 1;
		this.canScale = true;
	}

	public virtual void Awake()
	{
		this.myWobbleScript.enabled = false;
		// The authored scale has to be captured before it is zeroed; otherwise firstScale would be
		// zero and growth would stop on the first frame.
		this.firstScale = this.transform.localScale;
		this.transform.localScale = Vector3.zero;
	}

	public virtual void Update()
	{
		if (this.canScale)
		{
			// Unscaled delta time keeps the grow-in running when Time.timeScale is slowed or zero.
			this.transform.localScale = this.transform.localScale + new Vector3(this.scaleSpeed, this.scaleSpeed, this.scaleSpeed) * Time.unscaledDeltaTime;
		}
		// Only x is compared, so uniform scaling is assumed. Any overshoot snaps back to
		// firstScale, and the wobble is switched on once until OnEnable resets canScale.
		if (this.transform.localScale.x > this.firstScale.x && this.canScale)
		{
			this.transform.localScale = this.firstScale;
			this.canScale = false;
			this.myWobbleScript.enabled = true;
		}
	}

	public virtual void OnEnable()
	{
		this.myWobbleScript.enabled = false;
		this.transform.localScale = Vector3.zero;
		this.canScale = true;
	}

	public virtual void Main()
	{
	}
}
