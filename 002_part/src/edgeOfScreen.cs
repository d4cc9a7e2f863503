/*
 * Each frame sets the object's x to the world x of the main camera's right viewport edge.
 */
using System;
using UnityEngine;

[Serializable]
public class edgeOfScreen : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// The height offset from the camera is used as the viewport y.
		float num = (transform.position - Camera.main.transform.position).y;
		float num2 = Camera.main.ViewportToWorldPoint(new Vector3(0, num, 0)).x;
		float num3 = Camera.main.ViewportToWorldPoint(new Vector3(1, num, 0)).x;
		Vector3 position = transform.position;
		position.x = num3;
		transform.position = position;
	}
}
