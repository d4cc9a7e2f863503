/*
 * Serializable holder for a start, end and current color plus a speed.
 */
using System;
using UnityEngine;

[Serializable]
public class colorTransition
{
	public Color startColor, endColor, currentColor;
	
	public object colorChangeSpeed;
	
	public virtual void moveColor()
	{
	}
}
