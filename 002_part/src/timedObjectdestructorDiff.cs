/*
 * Destroys its object once timeOut seconds of scaled game time have built up, detaching its
 * children first when detachChildren is set so they stay in the scene.
 */
using System;
using Boo;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript;
using UnityScript.Lang;

[Serializable]
public class timedObjectdestructorDiff : UnityEngine.MonoBehaviour
{
	public float timeOut;

	public bool detachChildren;

	private float counter;

	public timedObjectdestructorDiff()
	{
		this.timeOut = 1f;
	}

	public virtual void Update()
	{
		this.counter += 1 * UnityEngine.Time.deltaTime;
		if (this.counter > this.timeOut)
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
