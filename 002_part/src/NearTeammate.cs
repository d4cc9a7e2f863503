/*
 * Passes when at least numberOfTeammates teammates from MotherBrain lie closer than distance to
 * the object found by tag.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityScript.Lang;

[System.Serializable]
public class NearTeammate : GambitCondition
{
	public float distance;
	public int numberOfTeammates;
	public NearTeammate( float withinDistance )
	{
		distance = withinDistance;
		numberOfTeammates = 1;
	}
	public NearTeammate( float withinDistance,int numTeammates )
	{
		distance = withinDistance;
		numberOfTeammates = numTeammates;
	}
	public override  bool Check( string tag )
	{
		Vector3 myPos = GameObject.FindGameObjectWithTag( tag ).transform.position;
		List<GameObject> teammates = MotherBrain.GetTeammates( tag );
		// A null teammate list is logged and the check fails, even for a zero count.
		if ( teammates == null )
		{
			Debug.Log( "null teammates list (GambitCondition NearTeammate)" );
			return false;
		}
		int numNear = 0;
		if ( teammates.Count != 0 )
		{
			foreach ( GameObject teammate  in teammates )
			{
				// Skipping the caller's own tag keeps it from counting itself if the list includes
				// it.
				if (teammate.tag == tag) continue;
				Vector3 dist = teammate.transform.position - myPos;
				float mag = dist.magnitude;
				if ( ! ( mag >= distance ) )
				{
					numNear ++;
				}
			}
		}
		// With numberOfTeammates zero, the check passes whenever the list is non-null.
		return numNear >= numberOfTeammates;
	}
	public override  string GetString()
	{
		return "NearTeammate(" + distance + ", " + numberOfTeammates + ")";
	}
}
