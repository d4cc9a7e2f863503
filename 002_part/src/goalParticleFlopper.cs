/*
 * Kicks a graphic sideways when a goalFlopper-tagged collider leaves the trigger, taking intensity
 * from that collider's goalFlopperPower. Update then times a push on the graphic's local x: speed
 * builds for 0.1 s, falls until 0.5 s, and from 0.3 s is added back while intensity decays toward
 * 0.1. After 0.55 s, once x is above 0, the graphic snaps to 0 and the state resets.
 */
using UnityEngine;

[System.Serializable]
public class goalParticleFlopper : MonoBehaviour {

	public Transform graphic;
	
	public float intensity;
	
	private bool gotTriggered;
	
	private float originalX;
	
	private float moveAmount;
	
	public float counter;
	
	private float spot2;
	
	public goalParticleFlopper (){
		intensity = 1;
	}
	
	public virtual void Start ()
	{
		spot2 = transform.localPosition.x + intensity;
	}
	
	public virtual void Update ()
	{
	
		if (gotTriggered)
		{
			counter += 1 * Time.deltaTime;
		
			if (counter < .1f)
				moveAmount += 80 * intensity * Time.deltaTime;
			
			if (counter >= .1f && counter < .5f)
				moveAmount -= 60 * intensity * Time.deltaTime;
			
			Vector3 sc = graphic.transform.localPosition;
			sc.x += moveAmount * Time.deltaTime;
			graphic.transform.localPosition = sc;
			
			if (counter >= .3f)
			{
				moveAmount += 60 * intensity * Time.deltaTime;
				
				intensity -= .5f * Time.deltaTime;
				
				if (intensity < .1f)
					intensity = .1f;
			}
			if (counter >= .55f)
			if (graphic.transform.localPosition.x > 0)
			{
				moveAmount = 0;
				counter = 0;
				gotTriggered = false;
				Vector3 sc2 = graphic.transform.localPosition;
				sc2.x = 0;
				graphic.transform.localPosition = sc2;
					
			}
		}
	}
	
	public virtual void OnTriggerExit (Collider other)
	{
		if (other.gameObject.tag == "goalFlopper")
		{
			goalFlopperPower goalFlopper = (goalFlopperPower)other.GetComponent(typeof(goalFlopperPower));
			// Intensity is replaced on every exit, but only the first exit starts the sequence
			// while one is already running.
			intensity = goalFlopper.myPower;
			
			
			if (gotTriggered == false)
			{
				gotTriggered = true;
				originalX = transform.localPosition.x;
			}
		}
	}
}
