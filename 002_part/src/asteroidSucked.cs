/*
 * Applies pulling forces to this object's Rigidbody. Every frame the object is pulled toward each
 * object tagged "blackHole". Asteroids are also pushed back toward the origin once they drift past
 * distanceFromCenter. Start sets tuning by role: barriers get a longer reach and players a much
 * weaker pull. Barriers also rescale their pull each frame from a global multiplier.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class asteroidSucked : MonoBehaviour
{
	private Transform closestHole;

	private float invertDistance;

	private float invertDistanceCalc;

	private float dist;

	private float suckAmount;

	private float suckAmountHolder;

	public bool isBarrier;

	public bool isPlayer;

	public bool isAsteroid;

	public float distanceFromCenter;

	public bool noHoles;

	public asteroidSucked()
	{
		this.invertDistance = 16;
		this.invertDistanceCalc = 1;
		this.suckAmount = 0.35f;
		this.distanceFromCenter = 17;
	}

	public virtual void Start()
	{
		// The base strength is saved before the role overrides, so the barrier scaling in Update
		// always multiplies the original 0.35 and never compounds its own result.
		this.suckAmountHolder = this.suckAmount;
		if (this.isBarrier)
		{
			this.invertDistance = 20;
		}
		if (this.isPlayer)
		{
			this.suckAmount = 0.025f;
		}
		if (this.isAsteroid)
		{
		}
	}

	public virtual void Update()
	{
		if (this.isAsteroid)
		{
			this.AsteroidGeneralSuck();
		}
		if (this.isBarrier)
		{
			this.suckAmount = this.suckAmountHolder * SetVariables.BarrierSuck;
		}
		GameObject[] array = GameObject.FindGameObjectsWithTag("blackHole");
		int num = 0;
		GameObject[] array2 = array;
		int length = array2.Length;
		while (num < length)
		{
			Vector3 position = array2[num].transform.position;
			this.dist = Vector3.Distance(position, this.transform.position);
			// This closeness factor grows as a hole gets nearer. With invertDistance 16 and dist
			// 10 it is (16 - 10) * 2.5 = 15. Past 16 units it turns negative and is replaced by
			// 0.5, so distant objects still feel a weak pull.
			this.invertDistanceCalc = (this.invertDistance - this.dist) * 2.5f;
			if (this.invertDistanceCalc < 0)
			{
				this.invertDistanceCalc = 0.5f;
			}
			if (array2[num] != null)
			{
				// Asteroids are only pulled within 7 units of a hole. Other objects get the base
				// pull at any range, plus a second, much stronger pull scaled by 1000 *
				// InnerSuckMod inside 7 units. The direction vector is not normalised, so the
				// force also scales with the raw distance.
				if (this.dist < 7 && this.isAsteroid)
				{
					Vector3 vector = position - this.transform.position;
					this.GetComponent<Rigidbody>().AddForce(vector * this.suckAmount * Time.deltaTime * 55 * SetVariables.SuckMod * this.invertDistanceCalc);
				}
				if (!this.isAsteroid)
				{
					Vector3 vector2 = position - this.transform.position;
					this.GetComponent<Rigidbody>().AddForce(vector2 * this.suckAmount * Time.deltaTime * 55 * SetVariables.SuckMod * this.invertDistanceCalc);
				}
				if (!this.isAsteroid && this.dist < 7)
				{
					Vector3 vector3 = position - this.transform.position;
					this.GetComponent<Rigidbody>().AddForce(vector3 * this.suckAmount * Time.deltaTime * (1000 * SetVariables.InnerSuckMod) * SetVariables.SuckMod * this.invertDistanceCalc);
				}
			}
			num++;
		}
	}

	public virtual void AsteroidGeneralSuck()
	{
		float num = Vector3.Distance(Vector3.zero, this.transform.position);
		// A push on an axis happens only outside the 17-unit default radius and beyond a ±1 band
		// around zero on that axis, so an asteroid lying near an axis line is not pushed sideways.
		if (this.transform.position.x < -1 && num > this.distanceFromCenter)
		{
			GetComponent<Rigidbody>().AddForce(200 * SetVariables.OuterSuckMod * Time.deltaTime, 0, 0);
		}
		if (this.transform.position.x > 1 && num > this.distanceFromCenter)
		{
			GetComponent<Rigidbody>().AddForce(-200 * SetVariables.OuterSuckMod * Time.deltaTime, 0, 0);
		}
		if (this.transform.position.z > 1 && num > this.distanceFromCenter)
		{
			GetComponent<Rigidbody>().AddForce(0, 0, -200 * SetVariables.OuterSuckMod * Time.deltaTime);
		}
		if (this.transform.position.z < -1 && num > this.distanceFromCenter)
		{
			GetComponent<Rigidbody>().AddForce(0, 0, 200 * SetVariables.OuterSuckMod * Time.deltaTime);
		}
	}

	public virtual void Main()
	{
	}
}
