/*
 * Spawns a copy of myPrefab when called with a menu cursor, placing it at targetPosition unless
 * defaultPosition is set.
 */
using System;
using UnityEngine;

[System.Serializable]
public class instantiatePrefab : MonoBehaviour
{
    public GameObject myPrefab;
    public Vector3 targetPosition;
    public bool defaultPosition = true;

    public virtual void instantiateThing(menuCursor cursor) 
    { 
	
	GameObject prefab = (GameObject) Instantiate(myPrefab);
	
	if(!defaultPosition) prefab.transform.position = targetPosition;

	
    }
}
