/*
 * On each frame the 6 key is held, deletes all PlayerPrefs entries and logs it.
 */
using System;
using UnityEngine;

[Serializable]
public class deletePlayerPrefs : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (Input.GetKey("6"))
		{
			PlayerPrefs.DeleteAll();
			print("deleted player prefs");
		}
	}
}
