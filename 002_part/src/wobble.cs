using UnityEngine;

[System.Serializable]
public class wobble : MonoBehaviour {

public float WaveLength = 20;
public float Amplitude = 30;

public void Update () {
 // The input is the frame delta, not the elapsed time, so the offset follows frame time and does
 // not oscillate in a steady way.
 var zPos = Mathf.Sin(Time.unscaledDeltaTime * WaveLength) * Amplitude;
 var tempV3 = transform.position;
 tempV3.x = zPos;
 transform.position = tempV3;
 	
}
}
