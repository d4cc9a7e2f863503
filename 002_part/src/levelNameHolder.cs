/*
 * Publishes itself through the static Instance field in both Awake and Start, and holds an array
 * of level names.
 */
using System;
using UnityEngine;

[System.Serializable]
public class levelNameHolder : MonoBehaviour
{
   [NonSerialized]
   [ExecuteInEditMode]
   public static levelNameHolder Instance;
   public string[] levels;
   public virtual void Awake()
   { 
	Instance = this;
   }
   public virtual void Start  ()
   { 
		Instance = this; 
   }    
}
