/*
 * Passes when the tagged object's z is below the north wall position, -20, plus distance.
 */
using System;
using UnityEngine;
using UnityEngine.Networking;
using UnityScript.Lang;

[System.Serializable]
public class NearNorthWall : GambitCondition
{
	public float distance;
	public NearNorthWall( float withinDistance )
	{
		distance = withinDistance;
	}
	public override  bool Check( string tag )
	{
		Vector3 myPos = GameObject.FindGameObjectWithTag( tag ).transform.position;
		float northWallZPos = -20;
		// Distance 2 gives z < -18, so z = -18 fails.
		return (  ( ! ( myPos.z >= ( northWallZPos + distance ) ) ) ? 1 : 0 ) != 0;
	}
	public override  string GetString()
	{
		return "NearNorthWall(" + distance + ")";
	}
}
