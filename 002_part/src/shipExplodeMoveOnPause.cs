/*
 * Drifts the object along a random fixed direction only while scaled time is stopped, stepping by
 * real time.
 */
using UnityEngine;

[System.Serializable]
public class shipExplodeMoveOnPause : MonoBehaviour {
	
	private float counter;
	public float randomNum;
	public float randomNum2;
	public float randomNum3;
	private int speed = 3;
	
	void Start () {
		// Integer arguments, so each value is one of -2, -1, 0 or 1.
		randomNum = Random.Range(-2, 2);
		randomNum2 = Random.Range(-2, 2);
		randomNum3 = Random.Range(-2, 2);
		
	}

	void Update () {
		
		float myDT = Time.unscaledDeltaTime;
		
		if (Time.deltaTime == 0)
		transform.position += new Vector3(randomNum * speed*myDT, randomNum2 * speed*myDT, randomNum3 * speed*myDT);
		
	}
}
