/*
 * Pins the object's z to just past the bottom or top edge of the main camera's view. It runs every
 * frame, or once in Start when doOnce is set.
 */
using System;
using UnityEngine;

[System.Serializable]
public class gradientPosMenus : MonoBehaviour {
	
	public float offset;

	
	private float dist;
	
	private float leftBorder;
	
	private float rightBorder;
	
	private float topBorder;
	
	private float bottomBorder;
	
	public bool doOnce;
	
	public bool bottom;
	
	public gradientPosMenus (){
		
		offset = 7.5f;
		
		bottom = true;
		
	}
	
	public virtual void Start (){
		
		if (doOnce)
		{
			Position();
		}
		
	}
	
	public virtual void Update (){
		
		if (!doOnce)
		{
			Position();
		}
		
	}
	
	
	
	public virtual void Position (){
		
		// The vertical distance from the camera is the depth at which the top and bottom viewport
		// edges are read.
		dist = (transform.position - Camera.main.transform.position).y;
        leftBorder = Camera.main.ViewportToWorldPoint(new Vector3(0,  dist, 0)).x;
        rightBorder = Camera.main.ViewportToWorldPoint(new Vector3(1,  dist, 0)).x;
        topBorder = Camera.main.ViewportToWorldPoint(new Vector3(0, 1, dist)).z;
        bottomBorder = Camera.main.ViewportToWorldPoint(new Vector3(0, 0, dist)).z;
		
		
		
		if (bottom)
		{
			Vector3 sc = transform.position;
			
			// Subtracting the offset places the object past the bottom edge; the top case adds it
			// instead.
			sc.z = bottomBorder - offset;
			
			transform.position = sc;
		}
		else
		{
			Vector3 sc = transform.position;
			
			sc.z = topBorder + offset;
			
			transform.position = sc;
		}
	}
}
