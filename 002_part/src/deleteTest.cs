/*
 * Each frame sets PlayerOne false and PlayerTwo true on the linked color script and raises its
 * colorRefresh flag.
 */
using System;
using UnityEngine;

[Serializable]
public class deleteTest : MonoBehaviour
{
	public colorScript myColorScript;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		myColorScript.PlayerOne = false;
		myColorScript.PlayerTwo = true;
		myColorScript.colorRefresh = true;
	}
}
