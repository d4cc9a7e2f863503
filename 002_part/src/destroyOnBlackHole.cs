/*
 * Destroys its own game object when it collides with an object tagged blackHole.
 */
using System;
using UnityEngine;

[Serializable]
public class destroyOnBlackHole : MonoBehaviour
{
	public virtual void Update()
	{
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "blackHole")
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}
}
