/*
 * Moves the object toward newPosition and scales it toward newScale, either easing from its
 * current place or, with styleStraight, along a straight line from its start.
 */
using System;
using UnityEngine;

[Serializable]
public class lerpToPosGiven : MonoBehaviour
{
    public Vector3 newPosition;
    public float mySpeed = 1;
    public Vector3 newScale;
    public bool styleStraight;
	private Vector3 firstPos;
	private float straightAmount = 0;
    public virtual void Start()
    {
		firstPos = this.transform.position;
    }

    public virtual void Update()
    {
        // A frame longer than 0.05 s of unscaled time moves nothing, so a hitch causes no jump.
        if (Time.unscaledDeltaTime <= 0.05f)
        {
			if (!styleStraight)
			{
			    this.transform.position = Vector3.Lerp(this.transform.position, newPosition, mySpeed * Time.unscaledDeltaTime);
			} else {
				// straightAmount is not capped, but Vector3.Lerp clamps it to 1, so the object
				// stops at newPosition after 1 / mySpeed seconds.
				straightAmount += mySpeed * Time.unscaledDeltaTime;
			    this.transform.position = Vector3.Lerp(firstPos, newPosition, straightAmount);
			}
            this.transform.localScale = Vector3.Lerp(this.transform.localScale, newScale, mySpeed * Time.unscaledDeltaTime);
        }
    }
}
