/*
 * Destroys its own game object on Awake while gu is true, which is its default.
 */
using System;
using UnityEngine;

[Serializable]
public class deleteOnAwake : MonoBehaviour
{
	public bool gu;

	public deleteOnAwake()
	{
		gu = true;
	}

	public virtual void Awake()
	{
		if (gu)
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void Update()
	{
	}
}
