/*
 * When this object collides with anything tagged Asteroid, bullet2, bullet3 or bullet5, or with an
 * object on the Player layer, it restarts wobbleScript's wobble at wobbleAmount. It can switch the
 * script's axis locks on but never switches them off.
 */
using UnityEngine;

[System.Serializable]
public class wobbleWhenHit : MonoBehaviour {
public float wobbleAmount = .22f;
public wobbleGeneral wobbleScript;
public bool lockX = false;
public bool lockZ = false;

public void OnCollisionEnter(Collision collision) {
		if (collision.gameObject.tag == "Asteroid" || collision.gameObject.tag == "bullet2" || collision.gameObject.tag == "bullet3" || collision.gameObject.tag == "bullet5" || collision.gameObject.layer == LayerMask.NameToLayer("Player")){
		wobbleScript.amountTemp = wobbleAmount;
		if (lockX)
		wobbleScript.lockX = true;
		if (lockZ)
		wobbleScript.lockZ = true;
		}
	}
}
