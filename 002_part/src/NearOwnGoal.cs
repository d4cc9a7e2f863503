/*
 * Tests the tagged object's x against the goal band for its own side, which is NearOpponentGoal
 * with the side test swapped.
 */
using System;
using UnityEngine;
using UnityEngine.Networking;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[System.Serializable]
public class NearOwnGoal : GambitCondition
{
	public float distance;
	public NearOwnGoal( float withinDistance )
	{
		distance = withinDistance;
	}
	public override  bool Check( string tag )
	{
		Vector3 myPos = GameObject.FindGameObjectWithTag( tag ).transform.position;
		object side = MotherBrain.GetSideFromTag( tag );
		var goalXPos = Globals.LeftGoalPos.x;
		// A false side needs x < -goalXPos + distance and a true side needs x > goalXPos -
		// distance.
		return ( ( ( ! ( RuntimeServices.ToBool( side ) ) && myPos.x < ( -goalXPos + distance ) ) || ( RuntimeServices.ToBool( side )
			&& ! ( myPos.x <= ( goalXPos - distance ) ) ) ) ? 1 : 0 ) != 0;
	}
	public override  string GetString()
	{
		return "NearOwnGoal(" + distance + ")";
	}
}
