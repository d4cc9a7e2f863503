/*
 * Hides the object by turning off its renderer once, at Start.
 */
using System;
using UnityEngine;

[Serializable]
public class disableRenderer : MonoBehaviour
{
	public virtual void Start()
	{
		GetComponent<Renderer>().enabled = false;
	}

	public virtual void Update()
	{
	}
}
