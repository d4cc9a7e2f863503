/*
 * Returns its object to ObjectPool under objectType once timeToDestruct seconds have passed. Each
 * OnEnable restarts the timer, which can count in unscaled time.
 */
using UnityEngine;

public class TimedPoolObjectDeactivator : MonoBehaviour {
	
	public float timeToDestruct;
	private float timer;
	public string objectType;
	
	public bool useMyDeltaTime;
	
	public virtual void OnEnable () {
		timer = timeToDestruct;
	}
	
	public virtual void Update() {
		if (useMyDeltaTime) timer -= Time.unscaledDeltaTime;
		else timer -= Time.deltaTime;

		if (timer <= 0) ObjectPool.current.DeactivatePoolObj (gameObject, objectType);
	}
}
