/*
 * Allocates a width-by-height two-dimensional menuItem array in Awake with every slot null; Start
 * and Update do nothing.
 */
using System;
using UnityEngine;

[System.Serializable]
public class menuGrid : MonoBehaviour
{
    	
    public int width;
    public int height;
    public menuItem[,] grid;
    public float repeatSpeed;    
    public virtual void Awake() 
    { 
	grid = (menuItem[,]) Array.CreateInstance(typeof(menuItem), new int[] { width, height }); 
    }
    public virtual void Start() 
    { 
    }
    public virtual void Update() 
    { 
    }
}
