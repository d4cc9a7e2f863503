/*
 * Every frame, sets the x position to a sine of real time. Amplitude sets how far it swings, and a
 * larger WaveLength makes it swing faster.
 */
using UnityEngine;

[System.Serializable]
public class wobble : MonoBehaviour {

public float WaveLength = 20;
public float Amplitude = 30;

public void Update () {
 var zPos = Mathf.Sin(Time.realtimeSinceStartup * WaveLength) * Amplitude;
 var tempV3 = transform.position;
 tempV3.x = zPos;
 transform.position = tempV3;
 	
}
}
