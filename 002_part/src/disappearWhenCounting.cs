/*
 * While a countdownHandler is counting down, hides the child objects, renderers and colliders, and
 * restores them afterwards, switching only when the counting state changes.
 */
using System;
using UnityEngine;

[System.Serializable]
public class disappearWhenCounting : MonoBehaviour
{
   public countdownHandler countdownScript;   
   private bool hidden;
   public virtual void Awake()
    { 
		// With nothing assigned, uses the first countdownHandler found in the scene.
		if ( !countdownScript) countdownScript = (countdownHandler) FindObjectOfType(typeof(countdownHandler));
    }   
    public virtual void Update() 
    { 
		if(countdownScript.countingDown && !hidden ) SetShown (false);
		else if(!countdownScript.countingDown && hidden ) SetShown (true);
    }
    private void SetShown(bool shown)
    {
		hidden = !shown;
		foreach (Transform child in transform) child.gameObject.SetActiveRecursively (shown);
		foreach (Renderer r in GetComponents<Renderer>()) r.enabled = shown;
		foreach (Collider c in GetComponents<Collider>()) c.enabled = shown;
    }
}
