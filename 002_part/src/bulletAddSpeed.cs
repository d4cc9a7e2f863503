/*
 * Keeps a bullet flying along its launch direction. One physics step after enabling, it records
 * the velocity; after that, each step turns the current speed onto that direction, caps it at
 * maxSpeed and pushes it back toward the launch speed.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class bulletAddSpeed : MonoBehaviour {
	
	public int whichBullet = 1;
	public float maxSpeed;
	private Vector3 originalVelocity;
	
	/// <summary>
	/// Bullet types 2, 3 and 5 get fixed caps; any other type keeps the inspector value.
	/// </summary>
	public virtual void Start () {
		if(whichBullet == 2)
			maxSpeed = 40;
		
		if(whichBullet == 3)
			maxSpeed = 60;
		
		if(whichBullet == 5)
			maxSpeed = 45;
	}//end start
	
	public virtual void OnEnable () {
		StartCoroutine(GetOriginalVelocity());
	}//end OnEnable
	
	// Update is called once per frame
	public virtual void FixedUpdate () {
		// Zero until the coroutine has captured a velocity, or again after Reset, so no steering
		// happens then.
		if(originalVelocity == Vector3.zero)
			return;
		
		this.GetComponent<Rigidbody>().velocity = this.GetComponent<Rigidbody>().velocity.magnitude * originalVelocity.normalized;
		
		if(this.GetComponent<Rigidbody>().velocity.magnitude > maxSpeed)
			this.GetComponent<Rigidbody>().velocity = this.GetComponent<Rigidbody>().velocity.normalized*maxSpeed;
		
		if(this.GetComponent<Rigidbody>().velocity.magnitude < originalVelocity.magnitude)
			this.GetComponent<Rigidbody>().AddForce(originalVelocity.normalized*100);
	}//end 
	
	public virtual IEnumerator GetOriginalVelocity () {
		yield return new WaitForFixedUpdate();
		originalVelocity = GetComponent<Rigidbody>().velocity;
	}//end
	
	public virtual void Reset () {
		originalVelocity = Vector3.zero;
	}//end
}//end Class
