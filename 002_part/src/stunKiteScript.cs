/*
 * Flies a pooled object along its right axis while widening and flattening it, until it returns
 * itself to the pool.
 */
using UnityEngine;

[System.Serializable]
public class stunKiteScript : MonoBehaviour {

	private Vector3 originalScale;

	public void Awake () {
		
		originalScale = transform.localScale;
	}
	
	public void OnEnable () {
		
		transform.localScale = originalScale;
	}
	
	public void Update () {
		
		float delta = Time.unscaledDeltaTime;
		transform.position += transform.right*55*delta;
		transform.localScale += new Vector3(10*delta, -5*delta, 0);
		// With a starting y scale of 1, shrinking 5 per second, the object lasts about 0.2
		// seconds.
		if(transform.localScale.y < 0)
			ObjectPool.current.DeactivatePoolObj(gameObject, "Kite");
	}
}
