/*
 * Starts the count on the countdownHandler assigned in countDownScript when called.
 */
using UnityEngine;
using System;

[Serializable]
public class countdownBegin : MonoBehaviour
{
	public countdownHandler countDownScript;
	
	public virtual void startCountdown(menuCursor cusor)
	{
		countDownScript.beginCount();
	}
}
