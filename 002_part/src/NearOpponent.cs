/*
 * Passes when at least numberOfOpponents objects in MotherBrain's opponent list for this tag lie
 * closer than distance to the tagged object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityScript.Lang;

[System.Serializable]
public class NearOpponent : GambitCondition
{
	public float distance;
	public int numberOfOpponents;
	public NearOpponent( float withinDistance )
	{
		distance = withinDistance;
		numberOfOpponents = 1;
	}
	public NearOpponent( float withinDistance,int numOpponents )
	{
		distance = withinDistance;
		numberOfOpponents = numOpponents;
	}
	public override  bool Check( string tag )
	{
		Vector3 myPos = GameObject.FindGameObjectWithTag( tag ).transform.position;
		List<GameObject> opponents = MotherBrain.GetOpponents( tag );
		// A null opponent list is logged and the check fails.
		if ( opponents == null )
		{
			Debug.Log( "null opponents list (GambitCondition NearOpponent)" );
			return false;
		}
		int numNear = 0;
		if ( opponents.Count != 0 )
		{
			foreach ( GameObject opponent  in opponents )
			{
				// Entries that share the caller's tag are skipped, so the caller never counts
				// itself.
				if (opponent.tag == tag) continue;
				Vector3 dist = opponent.transform.position - myPos;
				float mag = dist.magnitude;
				// The test is strict: with distance 4, an opponent 3.9 away counts but one 4 away
				// does not.
				if ( ! ( mag >= distance ) )
				{
					numNear ++;
				}
			}
		}
		return numNear >= numberOfOpponents;
	}
	public override  string GetString()
	{
		return "NearOpponent(" + distance + ", " + numberOfOpponents + ")";
	}
}
