/*
 * Spawns totalParticles copies of particleObj as children, spaced along the line to receiverObj,
 * and loops them along it in unscaled time. Each particle's alpha is 0.05 times its distance to
 * the nearer end, capped at alphaMax, so particles fade in near the start and out near the
 * receiver; 10 units from the nearer end gives .5.
 */
using System;
using UnityEngine;

[System.Serializable]
public class highlightParticleMaker : MonoBehaviour {

	
	public int totalParticles;
	
	public float movementSpeed;
	
	public Transform particleObj;
	
	public Transform receiverObj;
	
	public float alphaMax;
	
	public Vector3 changeScale;
	
	
	
	
	private Transform particle;
	
	private float movementAmount;
	
	private Transform[] particles;
	
	private float[] movementAmounts;
	
	private colorScript[] colorScripts;
	
	private float totalParticlesFloat;
	
	
	
	public highlightParticleMaker ()
	{
		totalParticles = 10;
		movementSpeed = .1f;
		alphaMax = 1;
		changeScale = Vector3.zero;
	}
	
	public virtual void Start ()
	{
	
		totalParticlesFloat = totalParticles;
		
		particles = (Transform[])(new Transform[totalParticles]);
		
		movementAmounts = new float[totalParticles];
		
		for (int i = 0; i < totalParticles; i++)
		{
			particles[i] = (Transform)Instantiate(particleObj, Vector3.Lerp(transform.position, receiverObj.transform.position, i * (1 / totalParticlesFloat)), Quaternion.Euler(-90,-90,0));
			
			particles[i].transform.LookAt(receiverObj);
			// Adds a -90/-90 turn on top of facing the receiver.
			particles[i].transform.Rotate(-90,-90,0);
			
			movementAmounts[i] = i * (1 / totalParticlesFloat);
			// Parenting makes the particles belong to this object, though their world positions
			// are still set directly in Update.
			particles[i].parent = transform;
			
			// Only a nonzero x applies changeScale, so the default zero vector keeps the prefab's
			// scale.
			if (changeScale.x != 0)
			{
				Vector3 pScale = particles[i].transform.localScale;
				
				particles[i].transform.localScale = changeScale;
			}
				
		}
	}
	public virtual void Update ()
	{
		for (int i = 0; i < totalParticles; i++)
		{
			// Distances are measured before this frame's move, so alpha trails position by one
			// frame.
			float distThroughPath = Vector3.Distance(particles[i].transform.position, transform.position);
			
			float distUntilPath = Vector3.Distance(particles[i].transform.position, receiverObj.transform.position);
			
			movementAmounts[i] = movementAmounts[i] + movementSpeed * Time.unscaledDeltaTime;
			
			colorScript colorScriptHolder = (colorScript)particles[i].GetComponent(typeof(colorScript));
			
			if (distThroughPath < distUntilPath)
			{
				colorScriptHolder.myAlphaOverride = distThroughPath * .05f;
				
				if (colorScriptHolder.myAlphaOverride > alphaMax)
					colorScriptHolder.myAlphaOverride = alphaMax;
			}
			else
			{
				colorScriptHolder.myAlphaOverride = distUntilPath * .05f;
				
				if (colorScriptHolder.myAlphaOverride > alphaMax)
					colorScriptHolder.myAlphaOverride = alphaMax;
				
			}
			
			particles[i].transform.position = Vector3.Lerp(transform.position, receiverObj.transform.position, movementAmounts[i]);
			
			
			// Wraps to 0 and drops the overshoot, like goalParticleMaker.
			if (movementAmounts[i] > 1)
				movementAmounts[i] = 0;
			
		}
	}
}
