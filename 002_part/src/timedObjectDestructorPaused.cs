/*
 * Destroys its object once timeOut seconds of unscaled time have passed, so it still counts while
 * the game is paused at timeScale 0. Children can be detached first so they survive.
 */
using System;
using Boo;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript;
using UnityScript.Lang;

[Serializable]
public class timedObjectDestructorPaused : UnityEngine.MonoBehaviour
{
	public float timeOut;

	public bool detachChildren;

	private float myCounter;

	public timedObjectDestructorPaused()
	{
		this.timeOut = 1f;
	}

	public virtual void Enable()
	{
		this.enabled = true;
	}

	public virtual void Update()
	{
		this.myCounter += UnityEngine.Time.unscaledDeltaTime;
		if (this.myCounter > this.timeOut)
		{
			this.DestroyNow();
		}
	}

	public virtual void DestroyNow()
	{
		if (this.detachChildren)
		{
			this.transform.DetachChildren();
		}
		UnityEngine.Object.DestroyObject(this.gameObject);
	}
}
