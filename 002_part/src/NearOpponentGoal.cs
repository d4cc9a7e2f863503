/*
 * Tests the tagged object's own x against the same side-dependent goal band used by the
 * opponent-goal counting conditions.
 */
using System;
using UnityEngine;
using UnityEngine.Networking;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[System.Serializable]
public class NearOpponentGoal : GambitCondition
{
	public float distance;
	public NearOpponentGoal( float withinDistance )
	{
		distance = withinDistance;
	}
	public override  bool Check( string tag )
	{
		Vector3 myPos = GameObject.FindGameObjectWithTag( tag ).transform.position;
		object side = MotherBrain.GetSideFromTag( tag );
		var goalXPos = Globals.LeftGoalPos.x;
		// A true side needs x < -goalXPos + distance and a false side needs x > goalXPos -
		// distance, written as "not <=".
		return ( ( ( RuntimeServices.ToBool( side ) && myPos.x < ( -goalXPos + distance ) ) || ( ! ( RuntimeServices.ToBool( side ) )
			&& ! ( myPos.x <= ( goalXPos - distance ) ) ) ) ? 1 : 0 ) != 0;
	}
	public override  string GetString()
	{
		return "NearOpponentGoal(" + distance + ")";
	}
}
