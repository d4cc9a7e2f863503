/*
 * Records the Rigidbody velocity every frame, if there is a Rigidbody, and zeroes it on enable.
 */
using System;
using UnityEngine;

[Serializable]
public class VelocityTracker : MonoBehaviour
{
	public Vector3 lastVelocity;

	public virtual void OnEnable()
	{
		lastVelocity = Vector3.zero;
	}

	public virtual void Update()
	{
		if (GetComponent<Rigidbody>() != null)
		{
			lastVelocity = GetComponent<Rigidbody>().velocity;
		}
	}

	public virtual void Main()
	{
	}
}
