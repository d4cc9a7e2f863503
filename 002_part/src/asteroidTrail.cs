/*
 * Gives the object a fixed random drift. Start picks one speed per axis, and Update moves the
 * object by that velocity every frame.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class asteroidTrail : MonoBehaviour
{
	private float random1;

	private float random2;

	private float random3;

	public asteroidTrail()
	{
	}

	public virtual void Start()
	{
		// Integer arguments select the int overload, whose upper bound is excluded, so each speed
		// is a whole number from -7 to 6.
		this.random1 = UnityEngine.Random.Range(-7, 7);
		this.random2 = UnityEngine.Random.Range(-7, 7);
		this.random3 = UnityEngine.Random.Range(-7, 7);
	}

	public virtual void Update()
	{
		this.transform.position = this.transform.position + new Vector3(this.random1, this.random2, this.random3) * Time.deltaTime;
	}

	public virtual void Main()
	{
	}
}
