/*
 * Runs a chain of asteroidFollow objects one at a time: after a short wait the first gets its
 * increaser set to the slam trail speed, and when the current one comes within 0.4 of its target
 * the next is started the same way. The holder destroys itself when the array ends or reaches an
 * empty slot.
 */
using UnityEngine;

[System.Serializable]
public class slamsHolder : MonoBehaviour {
	
	public Transform[] slamObjs = new Transform[3];
	
	private asteroidFollow slamObjScript;
	
	private int currentNum;
	
	private float waitCount;
	private bool waited;
	
	private bool didFirst;
	
	void Start () {
		slamObjScript = slamObjs[currentNum].GetComponent(typeof(asteroidFollow)) as asteroidFollow;
		
	}

	
	void Update () {
		
		waitCount += 1 * Time.deltaTime;
		if (waitCount > 0.01f)
		{
			waitCount = 0;
			waited = true;
			
		}
		
		if (waited && !didFirst && slamObjs[currentNum] != null)
		{
				(slamObjs[currentNum].GetComponent(typeof(asteroidFollow)) as asteroidFollow).increaser = SetVariables.SlamTrailSpeed;
			didFirst = true;
		}
		
		// Which distance counts depends on followObj: dist while following an object, dist2
		// otherwise.
		if ((slamObjScript.dist2 < 0.4f && waited && !slamObjScript.followObj) || (slamObjScript.dist < 0.4f && waited && slamObjScript.followObj))
		{
			currentNum ++;
			if (currentNum >= slamObjs.Length || slamObjs[currentNum] == null)
			Destroy(gameObject);
			if (currentNum < slamObjs.Length && slamObjs[currentNum] != null)
			{
				slamObjScript = slamObjs[currentNum].GetComponent(typeof(asteroidFollow)) as asteroidFollow;
				slamObjScript.increaser = SetVariables.SlamTrailSpeed;
			}
		}
	
	}
}
