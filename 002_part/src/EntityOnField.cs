/*
 * Passes when MotherBrain holds at least numberOfEntities entities of entityType, or, with
 * numberOfEntities zero, when it holds none. No position is tested.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityScript.Lang;

[System.Serializable]
public class EntityOnField : GambitCondition
{
	public string entityType;
	public int numberOfEntities;
	public EntityOnField( string type )
	{
		entityType = type;
		numberOfEntities = 1;
	}
	public EntityOnField( string type, int numEntities )
	{
		entityType = type;
		numberOfEntities = numEntities;
	}
	public override  bool Check( string tag )
	{
		object side = MotherBrain.GetSideFromTag( tag );
		List<GameObject> entities = null;
		// An unknown type is only logged, which leaves the list null and the count zero.
		switch ( entityType )
		{
			case "Ball":
			case "Balls":
				entities = MotherBrain.GetBalls();
				break;
			case "Opponent":
			case "Opponents":
				entities = MotherBrain.GetOpponents( tag );
				break;
			case "Teammate":
			case "Teammates":
				entities = MotherBrain.GetTeammates( tag );
				break;
			case "Barrier":
			case "Barriers":
				entities = MotherBrain.GetBarriers();
				break;
			default:
				Debug.Log( "Entity type '" + entityType + "' not recognized" );
				break;
		}
		int numWith = 0;
		// Every listed entity counts, so the result is just the list length compared against
		// numberOfEntities.
		foreach ( GameObject entity  in entities ?? new List<GameObject>() )
		{
			numWith ++;
		}
		// Zero means absence: an empty or null list passes, and any entity fails.
		if ( numberOfEntities == 0 )
		{
			return numWith == 0;
		}
		return numWith >= numberOfEntities;
	}
	public override  string GetString()
	{
		return "EntityOnField(\"" + entityType + "\", " + numberOfEntities + ")";
	}
}
