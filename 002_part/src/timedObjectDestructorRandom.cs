/*
 * Destroys its object either by chance each frame or after timeOutRandom seconds of scaled time,
 * optionally detaching its children first so they survive.
 */
using System;
using Boo;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript;
using UnityScript.Lang;

[Serializable]
public class timedObjectDestructorRandom : UnityEngine.MonoBehaviour
{
	public float timeOutRandom;

	public bool detachChildren;

	private float counter;

	public int chanceOfDeath;

	private float randomKill;

	public timedObjectDestructorRandom()
	{
		this.timeOutRandom = 10f;
		this.chanceOfDeath = 20;
	}

	// Update is called once per frame
	public virtual void Update()
	{
		// The int Range excludes its maximum, so values run from 0 to chanceOfDeath. A match
		// therefore has odds of 1 in chanceOfDeath + 1 per frame, which is 1 in 21 at the default
		// of 20.
		this.randomKill = UnityEngine.Random.Range(0, this.chanceOfDeath + 1);
		if (this.randomKill == this.chanceOfDeath)
		{
			this.DestroyNow();
		}
		this.counter += 1 * UnityEngine.Time.deltaTime;
		if (this.counter > this.timeOutRandom)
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
