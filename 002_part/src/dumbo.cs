/*
 * At Start, calls GetDumb, which calls GetHat, which calls the empty GetFeather.
 */
using System;
using UnityEngine;

[Serializable]
public class dumbo : MonoBehaviour
{
	public virtual void Start()
	{
		GetDumb();
	}

	public virtual void GetDumb()
	{
		GetHat();
	}

	public virtual void GetFeather()
	{
	}

	public virtual void GetHat()
	{
		GetFeather();
	}
}
