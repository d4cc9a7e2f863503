/*
 * Spawns totalParticles copies of the left or right prefab, evenly spaced on the line from this
 * object to receiverObj and faded to alpha .07. Each frame every particle advances along that line
 * and wraps back to the start after passing the end.
 */
using System;
using UnityEngine;

[System.Serializable]
public class goalParticleMaker : MonoBehaviour {

	public bool right;
	
	public int totalParticles;
	
	public float movementSpeed;
	
	public Transform goalParticleRight;
	public Transform goalParticleLeft;
	
	public Transform receiverObj;
	
	public bool forHighlight;
	
	
	
	
	private Transform particle;
	
	private float movementAmount;
	
	private Transform[] particles;
	
	private float[] movementAmounts;
	
	private colorScript[] colorScripts;
	
	private float totalParticlesFloat;
	
	private Transform levelParent;
	
	
	
	public goalParticleMaker ()
	{
		right = true;
		totalParticles = 10;
		movementSpeed = .1f;
	}
	
	public virtual void Start ()
	{
	
		
		// In highlight mode the levelObj lookup is skipped and particles stay unparented.
		if (!forHighlight)
		levelParent = GameObject.Find("levelObj").transform;
		
		// The float copy makes 1 / totalParticlesFloat a real division; integer 1 / 10 would be 0
		// and stack every particle at the start.
		totalParticlesFloat = totalParticles;
		
		particles = (Transform[])(new Transform[totalParticles]);
		
		movementAmounts = new float[totalParticles];
		
		
		
		for (int i = 0; i < totalParticles; i++)
		{
			if (right)
			{
				particles[i] = (Transform)Instantiate(goalParticleRight, Vector3.Lerp(transform.position, receiverObj.transform.position, i * (1 / totalParticlesFloat)), Quaternion.identity);
				particles[i].transform.localScale = new Vector3(5.5f,1,.2f);
				
				colorScript pgr2Script = (colorScript)particles[i].transform.Find("parallelogram").GetComponent(typeof(colorScript));
				
				pgr2Script.alphaOverride = true;
				pgr2Script.myAlphaOverride = .07f;
			}
			else
			{
				particles[i] = (Transform)Instantiate(goalParticleLeft, Vector3.Lerp(transform.position, receiverObj.transform.position, i * (1 / totalParticlesFloat)), Quaternion.identity);
				particles[i].transform.localScale = new Vector3(5.5f,1,.2f);
				
				colorScript pgrScript = (colorScript)particles[i].transform.Find("parallelogram").GetComponent(typeof(colorScript));
				
				pgrScript.alphaOverride = true;
				pgrScript.myAlphaOverride = .07f;
			}
			
			if (!forHighlight)
				particles[i].parent = levelParent;
				
			// The facing is set once, so it only stays correct while both endpoints keep their
			// positions.
			particles[i].transform.LookAt(receiverObj);
			
			// Starting fractions are spread evenly: 10 particles start at 0, .1, up to .9.
			movementAmounts[i] = i * (1 / totalParticlesFloat);
		}
	}
	public virtual void Update ()
	{
		for (int i = 0; i < totalParticles; i++)
		{
			// Highlight mode uses unscaled time so particles keep moving while the game is paused.
			if (!forHighlight)
				movementAmounts[i] = movementAmounts[i] + movementSpeed * Time.deltaTime;
			else
				movementAmounts[i] = movementAmounts[i] + movementSpeed * Time.unscaledDeltaTime;
			
			// Positions come from the current endpoints each frame, so the stream follows either
			// end if it moves.
			particles[i].transform.position = Vector3.Lerp(transform.position, receiverObj.transform.position, movementAmounts[i]);
			
			
			// Wrapping resets to 0 and drops the overshoot.
			if (movementAmounts[i] > 1)
				movementAmounts[i] = 0;
			
		}
	}
}
