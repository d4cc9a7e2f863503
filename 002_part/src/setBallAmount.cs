using UnityEngine;

[System.Serializable]
public class setBallAmount : MonoBehaviour {
	
	public int minuteOneBalls = 1;
	public int minuteTwoBalls = 2;
	public int minuteThreeBalls = 3;
	
	
	void Start () {
	
	}

	void Update () {
	
		// Ball count goes up as the clock runs down; myTime is taken to count down in seconds.
		if (timerScript.myTime > 120)
		SetVariables.TotalAsteroids = minuteOneBalls;
		
		// Values in the gaps between 119 and 120, and between 89 and 90, match no range and keep
		// the previous count.
		if (timerScript.myTime > 90 && timerScript.myTime <= 119)
		SetVariables.TotalAsteroids = minuteTwoBalls;
		
		if (timerScript.myTime > 0 && timerScript.myTime <= 89)
		SetVariables.TotalAsteroids = minuteThreeBalls;
		
		
	}
}
