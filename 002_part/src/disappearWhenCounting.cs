using System;
using UnityEngine;

[System.Serializable]
public class disappearWhenCounting : MonoBehaviour
{
   public countdownHandler countdownScript;   
   public virtual void Awake()
    { 
		// Falls back to the first countdownHandler in the scene; if there is none, Update throws.
		if ( !countdownScript) countdownScript = (countdownHandler) FindObjectOfType(typeof(countdownHandler));
    }   
    public virtual void Update() 
    { 
		if(countdownScript.countingDown && gameObject.active ) gameObject.SetActiveRecursively (false);
		else if(!countdownScript.countingDown && !gameObject.active ) gameObject.SetActiveRecursively (true);
    }
}
