/*
 * Shows the timer's whole seconds once at Start, or a dash when that value is zero or less.
 */
using System;
using UnityEngine;

[Serializable]
public class displayTime : MonoBehaviour
{
	public virtual void Start()
	{
		TextMesh textMesh = (TextMesh)gameObject.GetComponent(typeof(TextMesh));
		int num = Mathf.FloorToInt(timerScript.myTime);
		textMesh.text = ((num <= 0) ? "-" : num.ToString());
	}
}
