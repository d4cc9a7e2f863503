/*
 * Drives one link of a slam trail. The link detaches from its parent, jumps to firstPos on its
 * first frame, then slides in x and z toward the followed object's position held at its own
 * height, with a cube stretched across the gap. A link takes SetVariables.SlamTrailSpeed as its
 * rate when it has no prevSlamObj or that link is within 1.25 units. On arrival it shrinks and
 * then destroys itself, its graphic and its cube.
 */
using UnityEngine;

[System.Serializable]
public class asteroidFollow : MonoBehaviour
{
	public Transform followObj; //object to follow
	public Transform followGraphic; //the actual graphic that follows it
	public Transform cubeFollow; //the cube that follows
	
	public float followSpeed = 5;
		
	private float initialScaleFollowObj; 
	private float initialScaleCube;
	
	public Vector3 followObjPosHold;
	public bool updateFollow = true;
	
	public bool didFirstPos;
	public Vector3 firstPos;
	
	private Vector3 tempScale;
	
	public	float dist;
	
	public float dist2;
	
	public float increaser;
	private float lerpAmount;
	
	public Transform nextSlamObj;
	
	public Transform prevSlamObj;
	public asteroidFollow prevSlamObjScript;
	
		public virtual void Start (){
		transform.parent = null;
		
		initialScaleFollowObj = followObj.transform.localScale.x;
		initialScaleCube = cubeFollow.transform.localScale.x;
		
		if(prevSlamObj != null)
			prevSlamObjScript = (asteroidFollow)prevSlamObj.GetComponent(typeof(asteroidFollow));
	}
	
	public virtual void Update (){
		
		if(!didFirstPos){
			didFirstPos = true;
			transform.position = firstPos;
		}
		
		// When followObj is gone, the last held position stays the target, so the link still
		// finishes its trip.
		if (!followObj)
			updateFollow = false;
			
		// lerpAmount is never reset, so each frame covers a larger share of the remaining gap.
		// Once it reaches 1, the link sits on the target; for example, increaser 2 gets there in
		// half a second.
		lerpAmount += increaser*Time.deltaTime;
		
		if (updateFollow){
			followObjPosHold = followObj.transform.position;
			followObjPosHold.y = transform.position.y;
		
			followGraphic.transform.position = followObj.transform.position;
			
			Vector3 graphicPos = followGraphic.transform.position;
			graphicPos.y = transform.position.y;
			followGraphic.transform.position = graphicPos;
		}
		else{
			followGraphic.transform.position = followObjPosHold;
			
			Vector3 graphicPos = followGraphic.transform.position;
			graphicPos.y = transform.position.y;
			followGraphic.transform.position = graphicPos;
		}
		
		dist = Vector3.Distance(transform.position,followObjPosHold);
		
		if (dist < .1f){
			Vector3 shrunkScale = transform.localScale;
			shrunkScale.x -= 4 * Time.deltaTime;
			shrunkScale.y -= 4 * Time.deltaTime;
			// A link with no nextSlamObj drops x straight to 0.02, so the check below destroys it
			// in this same frame.
			if (nextSlamObj == null)
				shrunkScale.x = .02f;
			transform.localScale = shrunkScale;
		}
		
		if (prevSlamObj == null || prevSlamObjScript.dist < 1.25f)
			increaser = SetVariables.SlamTrailSpeed;
			
		if (transform.localScale.x < .1f){
			Destroy(followGraphic.gameObject);
			
			Destroy(cubeFollow.gameObject);
			Destroy(gameObject);
		}
			
		cubeFollow.transform.position = 0.5f*(transform.position + followObjPosHold) + new Vector3(0,-0.05f,0);
		
		cubeFollow.transform.LookAt(followObjPosHold + new Vector3(0,-0.1f,0));
		
		// Dividing by this object's x scale turns dist into the cube's z length; for example, dist
		// 2 at scale 0.5 gives 4.
		dist2 = dist*1/transform.localScale.x; 
		
		Vector3 cubeScale = cubeFollow.localScale;
		cubeScale.z = dist2;
		cubeFollow.localScale = cubeScale;
		
		Vector3 newPos = transform.position;
		newPos.x = Mathf.Lerp(newPos.x,followObjPosHold.x, lerpAmount);
		newPos.z = Mathf.Lerp(newPos.z,followObjPosHold.z, lerpAmount);
		transform.position = newPos;
	}
}
