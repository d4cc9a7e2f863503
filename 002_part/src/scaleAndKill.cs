/*
 * Shrinks a pooled object evenly at a random rate chosen each time it is enabled, then returns it
 * to the "BallShrink" pool once its x scale drops below zero.
 */
using UnityEngine;

[System.Serializable]
public class scaleAndKill : MonoBehaviour {
	public float random1;
	public float random2;

	float randomNum;
	Vector3 originalScale;

	public scaleAndKill() {
		this.random1 = 1;
		this.random2 = 4;
	}
	
	public virtual void Awake () {
		// The scale is saved once, so each reuse from the pool starts from the same size.
		this.originalScale = this.transform.localScale;
	}
	
	public virtual void OnEnable () {
		this.transform.localScale = this.originalScale;
		// The rate is in scale units per second; for example, a rate of 2 shrinks a scale of 1 to
		// zero in about half a second.
		this.randomNum = Random.Range(this.random1, this.random2);
	}
	
	public virtual void Update () {
		Vector3 scale = this.transform.localScale;
		scale.x = (scale.x - (this.randomNum * Time.deltaTime));
		scale.y = (scale.y - (this.randomNum * Time.deltaTime));
		scale.z = (scale.z - (this.randomNum * Time.deltaTime));
		this.transform.localScale = scale;
		if ((this.transform.localScale.x < 0)) {
			ObjectPool.current.DeactivatePoolObj(this.gameObject, "BallShrink");
		}
	}
}
