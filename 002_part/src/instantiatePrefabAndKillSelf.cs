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
	(((GameObject)vallarioBg)).transform.parent = null;
	// Both components must exist on the background, or these lines throw.
	var temp2  = (timedObjectDestructorPaused)vallarioBg.GetComponent(typeof(timedObjectDestructorPaused)); temp2.enabled = true;
	var temp3  = (alphaChanger)vallarioBg.GetComponent(typeof(alphaChanger)); temp3.enabled = true;
	temp3.fadeOut = true;
	}
	
	Destroy (gameObject);
    }
}
