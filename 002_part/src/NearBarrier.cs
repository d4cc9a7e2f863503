/*
 * Finds the caller's object by tag and passes when at least numberOfBarriers barriers from
 * MotherBrain lie closer than distance to it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityScript.Lang;

[System.Serializable]
public class NearBarrier : GambitCondition
{
	public float distance;
	public int numberOfBarriers;
	public NearBarrier( float withinDistance )
	{
		distance = withinDistance;
		numberOfBarriers = 1;
	}
	public NearBarrier( float withinDistance,int numBarriers )
	{
		distance = withinDistance;
		numberOfBarriers = numBarriers;
	}
	public override  bool Check( string tag )
	{
		Vector3 myPos = GameObject.FindGameObjectWithTag( tag ).transform.position;
		List<GameObject> barriers = MotherBrain.GetBarriers();
		// With a null list the check logs and returns false, whatever numberOfBarriers is.
		if ( barriers == null )
		{
			Debug.Log( "null barriers list (GambitCondition NearBarriers)" );
			return false;
		}
		int numNear = 0;
		if ( barriers.Count != 0 )
		{
			foreach ( GameObject barrier  in barriers )
			{
				Vector3 dist = barrier.transform.position - myPos;
				float mag = dist.magnitude;
				// Uses full 3D distance, so height differences count. A barrier exactly at
				// distance is excluded.
				if ( ! ( mag >= distance ) )
				{
					numNear ++;
				}
			}
		}
		// With numberOfBarriers zero, an empty list still passes.
		return numNear >= numberOfBarriers;
	}
	public override  string GetString()
	{
		return "NearBarrier(" + distance + ", " + numberOfBarriers + ")";
	}
}
