/*
 * Draws a trail behind a followed object: trailBallObj eases toward it on x and z, underBallObj
 * snaps to it, and cubeObj is stretched between them as a beam. Trail speed depends on the
 * target's speed, on whether the target is gone, and on the match timer. Once the trail has stayed
 * short long enough it removes itself, at once or, as the last link with nothing to follow, by
 * hiding the beam and shrinking the balls.
 */
using UnityEngine;
using UnityEngine.Networking;

[System.Serializable]
public class slamFollow : NetworkBehaviour
{

		public Transform objToFollow;
		public Transform cubeObj;
		public Transform trailBallObj;
		public Transform underBallObj;
		public Transform prevSlamObj;
		public Transform nextSlamObj;
		public Transform impactWhite;
		
		public float lerpSpeed = 5;
		public bool updateTrail = true;
		public bool updateUnderBall = true;
		public bool updateCube = true;
		public bool firstTrail = false;
		
		private Vector3 objToFollowPos;
		private float dist;
		private Vector3 tempCubePos;
		
		private float distTimer;
		
		private bool changedSpeed;
		
		private float goaledTime;
		
		private hitByChargedBullet2 objToFollowScript;
		
		[HideInInspector]
		public bool IsOnServer;

		void Start ()
		{

				lerpSpeed = SetVariables.SlamTrailSpeed;
				Instantiate (impactWhite, transform.position + new Vector3 (0, 0.3f, 0), transform.rotation);
				// Detaching keeps the trail fixed in world space instead of moving with its former
				// parent.
				transform.parent = null;
				
				if (objToFollow != null)
				{
				objToFollowPos = objToFollow.transform.position;
				objToFollowScript = objToFollow.GetComponent (typeof(hitByChargedBullet2)) as hitByChargedBullet2;
				}
		}

		void Update ()
		{
				if (Globals.RestartKillStuff)
				Destroy(gameObject);
				

				
				// Losing the target, whether destroyed or deactivated, switches once to the goaled
				// speed and records the time; the trail then waits 0.1 s before easing again.
				if (objToFollow == null)
				{
					if (!changedSpeed)
					{
							changedSpeed = true;
							lerpSpeed = SetVariables.SlamTrailSpeedGoaled;
							goaledTime = Time.time;
					}
				}
				else
				{
						if (!objToFollow.gameObject.activeSelf)
						objToFollow = null;
				}
				if (objToFollow != null)
				{
					if (objToFollowScript.mySpeed <= objToFollowScript.smackSpeed)
					lerpSpeed = SetVariables.SlamTrailSpeedSlowBall;
				}
				if (objToFollow != null)
				{
					if (objToFollowScript.mySpeed > objToFollowScript.smackSpeed)
					lerpSpeed = SetVariables.SlamTrailSpeed;
				}
				
				if (timerScript.forceEnd || (timerScript.myTime <= 0 && !timerScript.countUpCopy))
				lerpSpeed = 0;

						
				if (prevSlamObj == null) {
						updateTrail = true;
						updateCube = true;
				}
				// dist is last frame's beam length (zero before the first cube update), because it
				// is only recomputed at the end of Update.
				if (firstTrail)
				if (dist < 1)
				distTimer += 1 * Time.deltaTime;
				else
				distTimer = 0;
				
				if (!firstTrail)
				{
				if (dist < 1 && prevSlamObj == null && nextSlamObj != null)
				Destroy(gameObject);
				
				// Setting distTimer to 0.3 exceeds the 0.2 limit, sending a lone short trail
				// straight into the removal branch below.
				if (dist < 1 && prevSlamObj == null && nextSlamObj == null)
				distTimer = 0.3f;
				}
				
				float tempDT;
				tempDT = 0.2f;
				
				// On a client in a UNET match the first trail gets 0.5 s instead of 0.2 s before
				// removal.
				if (Globals.UnetMultiplayer && !IsOnServer && firstTrail)
				tempDT = 0.5f;
				
				if (distTimer > tempDT) {
						if (objToFollow != null)
						Destroy (gameObject);
						if (objToFollow == null && nextSlamObj != null)
						Destroy (gameObject);

						if (objToFollow == null) {
								if (cubeObj.GetComponent<Renderer>().enabled) {
										cubeObj.GetComponent<Renderer>().enabled = false;
										cubeObj.transform.Find ("underCube").GetComponent<Renderer>().enabled = false;
								}



								// Shrinks by 3 units per second; from scale 1 it drops under 0.1
								// in about 0.3 s, and then the object is destroyed.
								trailBallObj.transform.localScale -= new Vector3 (3, 3, 3) * Time.deltaTime;
								underBallObj.transform.localScale -= new Vector3 (3, 3, 3) * Time.deltaTime;
								if (trailBallObj.transform.localScale.x < 0.1f)
										Destroy (gameObject);

								
						}


				}
			
				if (objToFollow != null)
				if (updateUnderBall)
				objToFollowPos = objToFollow.transform.position;


				if (updateTrail)
				if (!changedSpeed || Time.time - goaledTime > 0.1f)
				{
				// Lerp with t = lerpSpeed * deltaTime: at speed 5 and 60 fps each frame closes
				// about 8% of the remaining gap.
				float myX = Mathf.Lerp (trailBallObj.transform.position.x, objToFollowPos.x, lerpSpeed * Time.deltaTime);
				trailBallObj.transform.position = new Vector3 (myX, trailBallObj.transform.position.y, trailBallObj.transform.position.z);
				float myZ = Mathf.Lerp (trailBallObj.transform.position.z, objToFollowPos.z, lerpSpeed * Time.deltaTime);
				trailBallObj.transform.position = new Vector3 (trailBallObj.transform.position.x, trailBallObj.transform.position.y, myZ);
				}
				underBallObj.transform.position = new Vector3 (objToFollowPos.x, underBallObj.transform.position.y, underBallObj.transform.position.z);
				underBallObj.transform.position = new Vector3 (underBallObj.transform.position.x, underBallObj.transform.position.y, objToFollowPos.z);
				
				
				
				Vector3 cubeObjShootPos;
				cubeObjShootPos = underBallObj.transform.position; 
				// Aiming at the under ball at the cube's own height keeps LookAt from tilting the
				// beam up or down.
				cubeObjShootPos.y = cubeObj.transform.position.y;
				
				if (updateCube)
				{
				dist = Vector3.Distance (underBallObj.transform.position, trailBallObj.transform.position);

				// Midpoint of the trail ball and the target position; only its x and z are used.
				tempCubePos = 0.5f * (trailBallObj.transform.position + objToFollowPos);




				cubeObj.transform.position = new Vector3 (tempCubePos.x, cubeObj.transform.position.y, cubeObj.transform.position.z);
				cubeObj.transform.position = new Vector3 (cubeObj.transform.position.x, cubeObj.transform.position.y, tempCubePos.z);
				

				
				cubeObj.transform.LookAt (cubeObjShootPos);
				
				// Divides by this object's x scale: dist 2 with scale 0.5 gives a z scale of 4.
				float myScaleZ = dist * 1 / transform.localScale.x;
				cubeObj.transform.localScale = new Vector3 (cubeObj.transform.localScale.x, cubeObj.transform.localScale.y, myScaleZ);
				}
		}
}
