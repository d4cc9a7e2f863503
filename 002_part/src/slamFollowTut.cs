/*
 * Trail that follows a TutorialBallB: trailBallObj eases toward the ball on x and z, underBallObj
 * snaps to it, and cubeObj is stretched and turned to join the two. Speed follows the ball's
 * mySpeed against smackSpeed, the goaled state and the timer. A trail that stays short past 0.2 s
 * removes itself, and DestroySelfNextUpdate lets callers hide it at once and delete it on the
 * following frame.
 */
using UnityEngine;

[System.Serializable]
public class slamFollowTut : MonoBehaviour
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
		
		private TutorialBallB objToFollowScript;
		
		void Start ()
		{

				lerpSpeed = SetVariables.SlamTrailSpeed;
				Instantiate (impactWhite, transform.position + new Vector3 (0, 0.3f, 0), transform.rotation);
				// Detaching leaves the trail in world space so the parent no longer carries it.
				transform.parent = null;
				
				if (objToFollow != null)
				{
				objToFollowPos = objToFollow.transform.position;
				objToFollowScript = objToFollow.GetComponent (typeof(TutorialBallB)) as TutorialBallB;
				}
		}
		
		/// <summary>
		/// Disables every MeshRenderer under the object so it vanishes at once; the flag makes the
		/// next Update destroy it and return before doing anything else.
		/// </summary>
		public void DestroySelfNextUpdate()
		{
		destroySelfNextUpdate = true;
        var uw = (gameObject.GetComponentsInChildren<MeshRenderer>() as MeshRenderer[]);
		foreach( var v in uw)
		v.enabled = false;
		}
		
		private bool destroySelfNextUpdate;
		void Update ()
		{
				 
				if (Globals.RestartKillStuff || destroySelfNextUpdate)
				{
				Destroy(gameObject);
				return;
				}
				

				
				if (objToFollow == null)
				{
					if (!changedSpeed)
					{
							changedSpeed = true;
							lerpSpeed = SetVariables.SlamTrailSpeedGoaled;
							// The goaled time gates trail easing below, which resumes only 0.1 s
							// after the target is lost.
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
					// The slow speed applies when mySpeed is at or below smackSpeed, the normal
					// speed when it is above.
					if (objToFollowScript.mySpeed <= objToFollowScript.smackSpeed)
					lerpSpeed = SetVariables.SlamTrailSpeedSlowBall;
				}
				if (objToFollow != null)
				{
					if (objToFollowScript.mySpeed > objToFollowScript.smackSpeed)
					lerpSpeed = SetVariables.SlamTrailSpeed;
				}
				
				// When the timer is forced to end, or runs out while not counting up, lerpSpeed 0
				// freezes the trail ball in place.
				if (timerScript.forceEnd || (timerScript.myTime <= 0 && !timerScript.countUpCopy))
				lerpSpeed = 0;

						
				if (prevSlamObj == null) {
						updateTrail = true;
						updateCube = true;
				}
				// Uses last frame's dist, which is only recomputed in the cube update at the end
				// of Update.
				if (firstTrail)
				if (dist < 1)
				distTimer += 1 * Time.deltaTime;
				else
				distTimer = 0;
				
				if (!firstTrail)
				{
				// A short leading link that still has a successor is removed at once.
				if (dist < 1 && prevSlamObj == null && nextSlamObj != null)
				Destroy(gameObject);
				
				// 0.3 is above the 0.2 limit, so a lone short trail goes straight to the removal
				// branch.
				if (dist < 1 && prevSlamObj == null && nextSlamObj == null)
				distTimer = 0.3f;
				}
				
				float tempDT;
				tempDT = 0.2f;
				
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



								// At 3 units per second a ball of scale 1 falls under 0.1 in about
								// 0.3 s, which ends the object.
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
				// t = lerpSpeed * deltaTime; at speed 5 and 60 fps about 8% of the gap closes each
				// frame.
				float myX = Mathf.Lerp (trailBallObj.transform.position.x, objToFollowPos.x, lerpSpeed * Time.deltaTime);
				trailBallObj.transform.position = new Vector3 (myX, trailBallObj.transform.position.y, trailBallObj.transform.position.z);
				float myZ = Mathf.Lerp (trailBallObj.transform.position.z, objToFollowPos.z, lerpSpeed * Time.deltaTime);
				trailBallObj.transform.position = new Vector3 (trailBallObj.transform.position.x, trailBallObj.transform.position.y, myZ);
				}
				underBallObj.transform.position = new Vector3 (objToFollowPos.x, underBallObj.transform.position.y, underBallObj.transform.position.z);
				underBallObj.transform.position = new Vector3 (underBallObj.transform.position.x, underBallObj.transform.position.y, objToFollowPos.z);
				
				
				
				Vector3 cubeObjShootPos;
				cubeObjShootPos = underBallObj.transform.position; 
				// Same height as the cube, so LookAt turns the beam only around the vertical axis.
				cubeObjShootPos.y = cubeObj.transform.position.y;
				
				if (updateCube)
				{
				dist = Vector3.Distance (underBallObj.transform.position, trailBallObj.transform.position);

				tempCubePos = 0.5f * (trailBallObj.transform.position + objToFollowPos);




				cubeObj.transform.position = new Vector3 (tempCubePos.x, cubeObj.transform.position.y, cubeObj.transform.position.z);
				cubeObj.transform.position = new Vector3 (cubeObj.transform.position.x, cubeObj.transform.position.y, tempCubePos.z);
				

				
				cubeObj.transform.LookAt (cubeObjShootPos);
				
				// Example: dist 2 with this object's x scale at 0.5 gives a beam z scale of 4.
				float myScaleZ = dist * 1 / transform.localScale.x;
				cubeObj.transform.localScale = new Vector3 (cubeObj.transform.localScale.x, cubeObj.transform.localScale.y, myScaleZ);
				}
		}
}
