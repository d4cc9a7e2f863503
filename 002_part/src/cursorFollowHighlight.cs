/*
 * Eases this object each frame toward the followed cursor plus offset, but only while the cursor's
 * item is allowed; otherwise, or with no cursor, it eases back toward firstPosition plus offset.
 */
using System;
using UnityEngine;

[System.Serializable]
public class cursorFollowHighlight : MonoBehaviour
{
    public menuCursor cursorToFollow;
    public float moveSpeed;
    public Vector3 offset;
    public Vector3 firstPosition;
    public menuItem[] menuItems;
    public virtual void Start() 
    { 
		firstPosition = transform.position;
    } 
    public virtual void Update() 
    { 
	
	if(cursorToFollow != null){
		if(cursorToFollow.targetItem != null)
		if(menuItems.Length == 0 || ItemArrayContains(cursorToFollow.targetItem) ) //only for specific ones		
		transform.position = Vector3.Lerp(transform.position, cursorToFollow.transform.position + offset  , Time.deltaTime * moveSpeed); else
		transform.position = Vector3.Lerp(transform.position, firstPosition + offset , Time.deltaTime * moveSpeed);
    	} else {
		transform.position = Vector3.Lerp(transform.position, firstPosition + offset , Time.deltaTime * moveSpeed); 
	}
    }
    public virtual bool ItemArrayContains (menuItem itemToCheck){
        for(var i = 0; i < menuItems.Length; i ++ ) 
        { 	
			if(itemToCheck == menuItems [i]) return true;
        }
		//if not return false
		return false;
	} 
	
	
	
	
	 /// <summary>
	 /// Changes the resting point that Update eases back to when not following.
	 /// </summary>
	 public virtual void SetReturnPosition(Vector3 position) 
     { 	
		firstPosition = position;
    } 
}
