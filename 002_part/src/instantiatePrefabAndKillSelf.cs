using System;
using UnityEngine;

[System.Serializable]
public class instantiatePrefabAndKillSelf : MonoBehaviour
{
    public GameObject myPrefab;
    public Vector3 targetPosition;
    public bool defaultPosition = true;

    /// <summary>
    /// Spawns the prefab, lets "vallarioBg" fade out and destroy itself on a timer, then removes
    /// this object.
    /// </summary>
    public virtual void instantiateThing(menuCursor cursor) 
    { 
	
	GameObject prefab = (GameObject) Instantiate(myPrefab);
	if(!defaultPosition) prefab.transform.position = targetPosition;
	
	GameObject vallarioBg = GameObject.Find("vallarioBg");
	if(vallarioBg != null){
	vallarioBg.transform.parent = null;
	// Both components must exist on the background, or these lines throw.
	((timedObjectDestructorPaused)vallarioBg.GetComponent(typeof(timedObjectDestructorPaused))).enabled = true;
	var fader  = (alphaChanger)vallarioBg.GetComponent(typeof(alphaChanger)); fader.enabled = true;
	fader.fadeOut = true;
	}
	
	Destroy (gameObject);
    }
}
