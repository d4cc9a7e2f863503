/*
 * Counts the caller's opponents within distance along x of the goal on the other side from
 * OpponentNearOpponentGoal, and passes when the count reaches numberOfOpponents.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[System.Serializable]
public class OpponentNearOwnGoal : GambitCondition
{
	public float distance;
	public int numberOfOpponents;
	public OpponentNearOwnGoal( float withinDistance )
	{
		distance = withinDistance;
		numberOfOpponents = 1;
	}
	public OpponentNearOwnGoal( float withinDistance , int numOpponents )
	{
		distance = withinDistance;
		numberOfOpponents = numOpponents;
	}
	public override  bool Check( string tag )
	{
		object side = MotherBrain.GetSideFromTag( tag );
		List<GameObject> opponents = MotherBrain.GetOpponents( tag );
		var goalXPos = Globals.LeftGoalPos.x;
		int numWith = 0;
		foreach ( GameObject opponent  in opponents ?? new List<GameObject>() )
		{
			// Here && binds before ||, so a false side tests x < -goalXPos + distance and a true
			// side tests x > goalXPos - distance. With goalXPos 10 and distance 2, a true side
			// needs x > 8.
			if ( ( ! ( RuntimeServices.ToBool( side ) ) ) && opponent.transform.position.x < ( -goalXPos + distance ) || ( RuntimeServices.ToBool( side ) ) 
				&& opponent.transform.position.x > ( goalXPos - distance ) )
			{
				numWith ++;
			}
		}
		return numWith >= numberOfOpponents;
	}
	public override  string GetString()
	{
		return "OpponentNearOwnGoal(" + distance + ", " + numberOfOpponents + ")";
	}
}
