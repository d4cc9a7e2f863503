/*
 * A component whose Start and Update both do nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class explodestroidSound : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}
}
