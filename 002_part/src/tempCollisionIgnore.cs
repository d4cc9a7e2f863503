/*
 * Makes an object pass through a shooter for a while. setCollider turns off collisions between
 * every collider on this object and its children and every collider on the shooter. Update counts
 * ignoreLength down in seconds and destroys the component at zero. OnDisable, which also runs when
 * the component is destroyed, turns those collisions back on.
 */
using UnityEngine;

[System.Serializable]
public class tempCollisionIgnore : MonoBehaviour {
	public float ignoreLength;
	private Collider[] ignoreColliders;

	public virtual void setCollider(GameObject shooter) {
		ignoreColliders = shooter.GetComponentsInChildren<Collider>(); //get all of the childrens colliders, including itself

		for (var i = 0; i < gameObject.GetComponentsInChildren<Collider>().Length; i++) {
			if (!gameObject.GetComponentsInChildren<Collider>()[i]) {
				continue;	
			}

			for (var j = 0; j < ignoreColliders.Length; j++) {
				if (!ignoreColliders[j]) {
					continue;
				}
				
				Physics.IgnoreCollision(gameObject.GetComponentsInChildren<Collider>()[i], ignoreColliders[j]);
			}
		}
	}

	public virtual void Update () {
		ignoreLength -= Time.deltaTime;
		
		if (ignoreLength <= 0) {
			Destroy(this);
		}
	}

	private void StopIgnoringColliders() {
		for (var i = 0; i < gameObject.GetComponentsInChildren<Collider>().Length; i++) {
			if (!gameObject.GetComponentsInChildren<Collider>()[i]) {
				continue;	
			}

			for (var j = 0; j < ignoreColliders.Length; j++) {
				if (!ignoreColliders[j]) {
					continue;
				}
				
				// A pair is restored only when both colliders are enabled, and never in tutorial
				// mode.
				if (ignoreColliders[j].enabled && gameObject.GetComponentsInChildren<Collider>()[i].enabled && !Globals.TutorialMode) {
					Physics.IgnoreCollision(gameObject.GetComponentsInChildren<Collider>()[i], ignoreColliders[j], false);
				}
			}
		}
	}

	public virtual void OnDisable () {
		StopIgnoringColliders();
		Destroy(this);
	}
}
