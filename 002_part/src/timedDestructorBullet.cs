/*
 * Destroys the object timeOut seconds after Awake, using Invoke. Before that it spawns a pooled
 * explosion placed centerOffset along the object's forward axis.
 */
using System;
using Boo;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript;
using UnityScript.Lang;

[Serializable]
public class timedDestructorBullet : UnityEngine.MonoBehaviour
{
	public float timeOut;

	public bool detachChildren;

	public float centerOffset;

	public float scale;

	public Transform myTrailRenderer;

	public timedDestructorBullet()
	{
		this.timeOut = 1f;
		this.scale = 1;
	}

	public virtual void Awake()
	{
		this.Invoke("DestroyNow", this.timeOut);
	}

	public virtual void DestroyNow()
	{
		if (this.myTrailRenderer != null)
		{
			// Unparenting the trail lets it outlive the bullet instead of being destroyed with it.
			this.myTrailRenderer.parent = null;
		}
		GameObject poolObj = ObjectPool.current.GetPoolObj("BulletExplode");
		// When the pool has no object to give, the bullet is removed without an explosion.
		if (poolObj != null)
		{
			poolObj.transform.position = this.transform.position + this.transform.forward * this.centerOffset;
			poolObj.transform.rotation = this.transform.rotation;
			poolObj.SetActiveRecursively(true);
		}
		if (this.detachChildren)
		{
			this.transform.DetachChildren();
		}
		UnityEngine.Object.DestroyObject(this.gameObject);
	}
}
