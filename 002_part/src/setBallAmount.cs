/*
 * Sets SetVariables.TotalAsteroids from timerScript.myTime each frame: above 120, from 90 to 120,
 * and above zero to 90 pick the three fields in turn; at zero or below nothing is assigned, so the
 * last value stays.
 */
using UnityEngine;

[System.Serializable]
public class setBallAmount : MonoBehaviour {
	
	public int minuteOneBalls = 1;
	public int minuteTwoBalls = 2;
	public int minuteThreeBalls = 3;
	
	
	void Start () {
	
	}

	void Update () {
	
		if (timerScript.myTime > 120)
		SetVariables.TotalAsteroids = minuteOneBalls;
		
		if (timerScript.myTime > 90 && timerScript.myTime <= 120)
		SetVariables.TotalAsteroids = minuteTwoBalls;
		
		if (timerScript.myTime > 0 && timerScript.myTime <= 90)
		SetVariables.TotalAsteroids = minuteThreeBalls;
		
		
	}
}
