/*
 * Counts barriers within distance along x of one goal line, with the sides swapped relative to
 * BarrierNearOpponentGoal, and passes when the count reaches numberOfBarriers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[System.Serializable]
public class BarrierNearOwnGoal : GambitCondition
{
	public float distance;
	public int numberOfBarriers;
	public BarrierNearOwnGoal( float withinDistance )
	{
		distance = withinDistance;
		numberOfBarriers = 1;
	}
	public BarrierNearOwnGoal( float withinDistance , int numBarriers )
	{
		distance = withinDistance;
		numberOfBarriers = numBarriers;
	}
	public override  bool Check( string tag )
	{
		object side = MotherBrain.GetSideFromTag( tag );
		List<GameObject> barriers = MotherBrain.GetBarriers();
		var goalXPos = Globals.LeftGoalPos.x;
		int numWith = 0;
		foreach ( GameObject barrier  in barriers ?? new List<GameObject>() )
		{
			// A false side counts x < -goalXPos + distance and a true side counts x > goalXPos -
			// distance. With goalXPos 10 and distance 3, a false side counts x < -7.
			if ( ( ( ! ( RuntimeServices.ToBool( side ) ) ) && barrier.transform.position.x < ( -goalXPos + distance ) ) || ( RuntimeServices.ToBool( side ) ) 
				&& barrier.transform.position.x > ( goalXPos - distance ) )
			{
				numWith++;
			}
		}
		// With a null barrier list the count stays zero.
		return numWith >= numberOfBarriers;
	}
	public override  string GetString()
	{
		return "BarrierNearOwnGoal(" + distance + ", " + numberOfBarriers + ")";
	}
}
