/*
 * Records the local position, rotation and scale at Awake and restores them on each OnEnable, so a
 * reused object starts from its original layout.
 */
using UnityEngine;

public class TransformReset : MonoBehaviour {
	
	private Vector3 resetPosition;
	private Quaternion resetRotation;
	private Vector3 resetScale;
	
	// Use this for initialization
	public virtual void Awake () {
		resetPosition = transform.localPosition;
		resetRotation = transform.localRotation;
		resetScale = transform.localScale;
	}
	
	public virtual void OnEnable()
	{
		// reset transforms
		transform.localPosition = resetPosition;
		transform.localRotation = resetRotation;
		transform.localScale = resetScale;
	}
}
