/*
 * Eases this object toward the highlight of the cursor's current item, or back to its start
 * position when any link is missing.
 */
using System;
using UnityEngine;

[System.Serializable]
public class menuHighlight : MonoBehaviour
{
    public menuCursor targetCursor;
    Vector3 startPos;
    public virtual void Awake() 
    { 
	startPos = transform.position;
    }
    public virtual void Update() { 
	Vector3 targetPos = new Vector3();
	if ( targetCursor && targetCursor.targetItem && targetCursor.targetItem.highlight ) { 
	    targetPos = targetCursor.targetItem.highlight.transform.position;
	}
	else { 
	    targetPos = startPos;
	}
	// Unscaled delta time keeps it moving even when Time.timeScale is zero.
	transform.position = Vector3.Lerp(transform.position, targetPos, 15 * Time.unscaledDeltaTime);
    }
}
