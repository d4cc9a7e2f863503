/*
 * Animates a pooled wall blob every frame. One scale axis grows while the other shrinks, both at
 * scaleSpeed per second. The blob drifts at moveSpeed along x when horizontal is set and along z
 * otherwise, and right and top choose the direction.
 */
using UnityEngine;

//scale

[System.Serializable]
public class wallBlobScaleChanger : MonoBehaviour {

public float scaleSpeed = 1;
public float moveSpeed = 1;


public bool horizontal = true;
public bool right = true;
public bool top = true;


public void Update () {
if (horizontal){
float tempScale = transform.localScale.x + scaleSpeed*Time.deltaTime;

Vector3 tempVect3 = transform.localScale;
tempVect3.x = tempScale;
transform.localScale = tempVect3;

tempScale = transform.localScale.y - scaleSpeed*Time.deltaTime;

tempVect3 = transform.localScale;
tempVect3.y = tempScale;
transform.localScale = tempVect3;
}else{
float tempScale = transform.localScale.y + scaleSpeed*Time.deltaTime;

Vector3 tempVect3 = transform.localScale;
tempVect3.y = tempScale;
transform.localScale = tempVect3;

tempScale = transform.localScale.x - scaleSpeed*Time.deltaTime;

tempVect3 = transform.localScale;
tempVect3.x = tempScale;
transform.localScale = tempVect3;
}

// For example, with a starting scale of 1 and scaleSpeed 1, the shrinking axis reaches 0 after
// about one second. The movement below still runs in the frame in which the blob goes back to the
// pool.
if (transform.localScale.y <= 0 || transform.localScale.x <= 0) ObjectPool.current.DeactivatePoolObj(gameObject, "WallBlob");




// The inner if/else already has its own else, so the following else if (top) belongs to if
// (horizontal). Vertical blobs therefore move on z.
if (horizontal)
	if (right){

float tempNum = transform.position.x + moveSpeed*Time.deltaTime;

Vector3 tempPos = transform.position;
tempPos.x = tempNum;
transform.position = tempPos;



}else{

float tempNum = transform.position.x - moveSpeed*Time.deltaTime;

Vector3 tempPos = transform.position;
tempPos.x = tempNum;
transform.position = tempPos;

	}			
	else if (top){

 float tempNum = transform.position.z + moveSpeed*Time.deltaTime;

 Vector3 tempPos = transform.position;
tempPos.z = tempNum;
transform.position = tempPos;



}else{

float tempNum = transform.position.z - moveSpeed*Time.deltaTime;

Vector3 tempPos = transform.position;
tempPos.z = tempNum;
transform.position = tempPos;

	}
}
}
