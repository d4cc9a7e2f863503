/*
 * Stores a field line's x in statics that fieldZone reads: objects at positive x set
 * leftFieldLineX, and the rest set rightFieldLineX.
 */
using System;
using UnityEngine;

[Serializable]
public class fieldLinePosition : MonoBehaviour
{
	[NonSerialized]
	public static float leftFieldLineX;

	[NonSerialized]
	public static float rightFieldLineX;

	public virtual void Awake()
	{
		float num = 1f;
		// Multiplies the x scales of this transform and each ancestor except the root; for
		// example, scales of 2 then 0.5 give 1.
		for (Transform transform = this.transform; transform.parent != null; transform = transform.parent)
		{
			num = num * transform.localScale.x;
		}
		if (!(this.transform.position.x <= 0f))
		{
			leftFieldLineX = this.transform.TransformPoint(Vector3.zero).x / num;
		}
		else
		{
			rightFieldLineX = this.transform.TransformPoint(Vector3.zero).x / num;
		}
	}
}
