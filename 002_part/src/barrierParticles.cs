/*
 * Scatters a barrier fragment each time it is enabled. It returns to the pose captured in Awake,
 * then spins at a random rate and drifts horizontally away from its parent.
 */
using UnityEngine;

[System.Serializable]
public class barrierParticles : MonoBehaviour {
	
	private float spin;
	private Vector3 forceVec;
	private Quaternion initialRotation;
	private Vector3 initialPosition;
	
	// AWAKE called
	public virtual void Awake () {
		initialPosition = this.transform.localPosition;
		initialRotation = this.transform.localRotation;
	}
	
	// Use this for initialization
	public virtual void OnEnable () {
		this.transform.localPosition = initialPosition;
		this.transform.localRotation = initialRotation;
		spin = Random.Range(-300,301);
		// Speed scales with distance from the parent: a piece 0.4 units out moves at 2 units per
		// second.
		forceVec = -(this.transform.parent.position - this.transform.position);
		forceVec.y = 0;	
	}
	
	// Update is called once per frame
	public virtual void Update () {
		this.transform.Rotate(Vector3.forward*spin*Time.deltaTime);
		this.transform.position = this.transform.position + forceVec*5*Time.deltaTime;
	}//END function
}//end Class
