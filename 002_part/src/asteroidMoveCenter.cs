/*
 * Each frame this nudges the object toward the world origin on the X and Z axes by speed times
 * frame time, and leaves Y alone. The two axes are stepped independently, so an object off both
 * axes moves about 1.41 times faster overall than one on an axis.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class asteroidMoveCenter : MonoBehaviour
{
	public float speed;

	public asteroidMoveCenter()
	{
		this.speed = 1;
	}

	public virtual void Update()
	{
		float num;
		Vector3 vector;
		float num2;
		Vector3 vector2;
		float num3;
		Vector3 vector3;
		float num4;
		Vector3 vector4;
		// Each check reads the position the previous branch just wrote, so a step that overshoots
		// zero is undone in the same frame: x = 0.01 with a step of 0.02 becomes -0.01, then the
		// next branch returns it to 0.01.
		if (this.transform.position.x > 0)
		{
			num = this.transform.position.x - this.speed * Time.deltaTime;
			vector = this.transform.position;
			vector.x = num;
			this.transform.position = vector;
		}
		if (this.transform.position.x < 0)
		{
			num2 = this.transform.position.x + this.speed * Time.deltaTime;
			vector2 = this.transform.position;
			vector2.x = num2;
			this.transform.position = vector2;
		}
		if (this.transform.position.z < 0)
		{
			num3 = this.transform.position.z + this.speed * Time.deltaTime;
			vector3 = this.transform.position;
			vector3.z = num3;
			this.transform.position = vector3;
		}
		if (this.transform.position.z > 0)
		{
			num4 = this.transform.position.z - this.speed * Time.deltaTime;
			vector4 = this.transform.position;
			vector4.z = num4;
			this.transform.position = vector4;
		}
	}

	public virtual void Main()
	{
	}
}
