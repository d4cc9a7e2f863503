/*
 * Sets game time to zero about 0.01 real seconds after starting, then after one real second sets
 * it back to normal speed and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class scoreEnhancer : MonoBehaviour {

	private float myCounter;
	private bool canFirstFreeze = true;

	void Update () {
		
		myCounter += Time.unscaledDeltaTime;
		
		if (myCounter > 0.01f && canFirstFreeze)
		{
			Time.timeScale = 0;
			canFirstFreeze = false;
		}
if (myCounter > 1)
		{
			Time.timeScale = 1;
			Destroy(gameObject);
		}
		
		
	
	}
}
