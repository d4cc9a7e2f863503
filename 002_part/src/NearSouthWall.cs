/*
 * Passes when the tagged object's z is above the south wall position, 20, minus distance.
 */
using System;
using UnityEngine;
using UnityEngine.Networking;
using UnityScript.Lang;

[System.Serializable]
public class NearSouthWall : GambitCondition
{
	public float distance;
	public NearSouthWall( float withinDistance )
	{
		distance = withinDistance;
	}
	public override  bool Check( string tag )
	{
		Vector3 myPos = GameObject.FindGameObjectWithTag( tag ).transform.position;
		float southWallZPos = 20;
		// Distance 3 gives z > 17, so z = 17 fails.
		return (  ( ( ! ( myPos.z <= ( southWallZPos - distance ) ) ) ? 1 : 0 ) ) != 0;
	}
	public override  string GetString()
	{
		return "NearSouthWall(" + distance + ")";
	}
}
