/*
 * Counts barriers from MotherBrain.GetBarriers that lie within distance along x of one goal line,
 * and passes when the count reaches numberOfBarriers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[System.Serializable]
public class BarrierNearOpponentGoal : GambitCondition
{
	public float distance;
	public int numberOfBarriers;
	public BarrierNearOpponentGoal( float withinDistance )
	{
		distance = withinDistance;
		numberOfBarriers = 1;
	}
	public BarrierNearOpponentGoal( float withinDistance , int numBarriers )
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
			// A true side counts x < -goalXPos + distance and a false side counts x > goalXPos -
			// distance. With goalXPos 10 and distance 3, that is x < -7 or x > 7.
			if ( ( RuntimeServices.ToBool( side ) && barrier.transform.position.x < ( -goalXPos + distance ) ) || ( ! ( RuntimeServices.ToBool( side ) ) )
				&& barrier.transform.position.x > ( goalXPos - distance ) )
			{
				numWith++;
			}
		}
		// A null list counts as empty, so the check then passes only if numberOfBarriers is at
		// most zero.
		return numWith >= numberOfBarriers;
	}
	public override  string GetString()
	{
		return "BarrierNearOpponentGoal(" + distance + ", " + numberOfBarriers + ")";
	}
}
