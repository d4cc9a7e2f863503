/*
 * Counts opponents of the tagged caller that lie within distance along x of the goal picked by the
 * caller's side, and passes when the count reaches numberOfOpponents.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[System.Serializable]
public class OpponentNearOpponentGoal : GambitCondition
{
	public float distance;
	public int numberOfOpponents;
	public OpponentNearOpponentGoal( float withinDistance )
	{
		distance = withinDistance;
		numberOfOpponents = 1;
	}
	public OpponentNearOpponentGoal( float withinDistance , int numOpponents )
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
			// A true side counts x < -goalXPos + distance and a false side counts x > goalXPos -
			// distance. For example, goalXPos 10 and distance 2 give x < -8 or x > 8.
			if ( ( RuntimeServices.ToBool( side ) && opponent.transform.position.x < ( -goalXPos + distance ) ) || ( ! ( RuntimeServices.ToBool( side ) ) )
				&& opponent.transform.position.x > ( goalXPos - distance ) )
			{
				numWith++;
			}
		}
		// A null opponent list counts as empty.
		return numWith >= numberOfOpponents;
	}
	public override  string GetString()
	{
		return "OpponentNearOpponentGoal(" + distance + ", " + numberOfOpponents + ")";
	}
}
