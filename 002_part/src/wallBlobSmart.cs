/*
 * Moves the object sideways at moveSpeed, along +right when goLeft is set and along -right
 * otherwise, and drifts it slowly backward. It then steers with raycasts against objects tagged
 * wall. A ray cast backward from the leading front corner flags a wall within 0.6 units of that
 * corner. If that flag is not set, a ray from the leading rear corner toward modPos turns forward
 * to the normal of the wall it hits. A final ray toward modPos pushes the object 0.3 units back
 * when modPos is between 0.6 and 2 units away.
 */
using UnityEngine;

[System.Serializable]
public class wallBlobSmart : MonoBehaviour {

public bool goLeft = true;


public float moveSpeed = 1;

public Vector3 hitPos;

public Vector3 modPos;

private bool onRight = false;

private bool onLeft = false;

private RaycastHit hit;


public void Update(){
if (goLeft)
transform.position = transform.position + (transform.right * moveSpeed) * Time.deltaTime;
else
transform.position = transform.position - (transform.right * moveSpeed) * Time.deltaTime;

// The backward drift is 7 percent of moveSpeed; for example, moveSpeed 1 gives 0.07 units per
// second.
transform.position = transform.position + (transform.forward * (-moveSpeed*.07f)) * Time.deltaTime;



					//ROTATION

			float rayLength = Vector3.Distance(modPos, transform.position);
			var straightD = (modPos - transform.position).normalized * rayLength;
			
			var dirva = (modPos - (transform.position + transform.right*.5f + transform.forward*-1));
			var dirvb = (modPos - (transform.position + transform.right*-.5f + transform.forward*-1));

// Both flags are reset every frame, so they reflect only this frame's corner ray. The rays have no
// length limit, and the 0.6 distance test limits them instead.
onRight = false;
onLeft = false;

if (goLeft &&	Physics.Raycast(transform.position + transform.right*.5f + transform.forward*.5f, -transform.forward*2, out hit))
if (hit.transform.gameObject.tag == "wall"){
float distFromCornerA = Vector3.Distance(transform.position + transform.right*.5f + transform.forward*.5f, hit.point);

		if (distFromCornerA < .6f)
			   onLeft = true;
}
if (!goLeft &&	Physics.Raycast(transform.position + transform.right*-.5f + transform.forward*.5f, -transform.forward*2, out hit))
if (hit.transform.gameObject.tag == "wall"){
float distFromCornerB = Vector3.Distance(transform.position + transform.right*-.5f + transform.forward*.5f, hit.point);

		if (distFromCornerB < .6f)
			   onRight = true;
}



if (goLeft && Physics.Raycast(transform.position + transform.right*.5f + transform.forward*-1, dirva, out hit))
if (hit.transform.gameObject.tag == "wall"){
		if (onLeft == false)
			transform.forward = hit.normal;
		
	
}
		
if (!goLeft && Physics.Raycast(transform.position + transform.right*-.5f + transform.forward*-1, dirvb, out hit))
if (hit.transform.gameObject.tag == "wall"){
		if (onRight == false)
			transform.forward = hit.normal;
		
}

			
		//LOGIC 		

			if(Physics.Raycast (transform.position, straightD, out hit)){
				if (hit.transform.gameObject.tag == "wall"){
					if ((rayLength > .6f) && (rayLength < 2) && !onLeft && goLeft)
					transform.position = transform.position + transform.forward * -.3f;
					if ((rayLength > .6f) && (rayLength < 2) && !onRight && !goLeft)
					transform.position = transform.position + transform.forward * -.3f;
						
	}
}


}
}
