/*
 * Destroys its own game object in the first Update where Globals.DestroyExtraLevels is true.
 */
using System;
using UnityEngine;

[Serializable]
public class extraLevelDestroy : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (Globals.DestroyExtraLevels)
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}
}
