/*
 * Looks up the caller by tag and passes when at least numberOfBalls balls lie closer than distance
 * in 3D.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityScript.Lang;

[System.Serializable]
public class NearBall : GambitCondition
{
	public float distance;
	public int numberOfBalls;
	public NearBall( float withinDistance )
	{
		distance = withinDistance;
		numberOfBalls = 1;
	}
	public NearBall( float withinDistance,int numBalls )
	{
		distance = withinDistance;
		numberOfBalls = numBalls;
	}
	public override  bool Check( string tag )
	{
		Vector3 myPos = GameObject.FindGameObjectWithTag( tag ).transform.position;
		List<GameObject> balls = MotherBrain.GetBalls();
		// A null ball list is logged and the check fails, even if numberOfBalls is zero.
		if ( balls == null )
		{
			Debug.Log( "null ball list (GambitCondition NearBall)" );
			return false;
		}
		int numNear = 0;
		if ( balls.Count != 0 )
		{
			foreach ( GameObject ball  in balls )
			{
				Vector3 dist = ball.transform.position - myPos;
				float mag = dist.magnitude;
				// The test is strictly closer. At distance 5, a ball offset (3, 0, 4) has
				// magnitude 5 and is not counted.
				if ( ! ( mag >= distance ) )
				{
					numNear ++;
				}
			}
		}
		return numNear >= numberOfBalls;
	}
	public override  string GetString()
	{
		return "NearBall(" + distance + ", " + numberOfBalls + ")";
	}
}
