/*
 * Counts entities of entityType whose z is strictly positive and compares the count with
 * numberOfEntities, where zero means none may be there.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityScript.Lang;

[System.Serializable]
public class EntityInSouthZone : GambitCondition
{
	public string entityType;
	public int numberOfEntities;
	public EntityInSouthZone( string type )
	{
		entityType = type;
		numberOfEntities = 1;
	}
	public EntityInSouthZone( string type, int numEntities )
	{
		entityType = type;
		numberOfEntities = numEntities;
	}
	public override  bool Check( string tag )
	{
		object side = MotherBrain.GetSideFromTag( tag );
		List<GameObject> entities = null;
		// Plural and singular names share a list. An unknown name is logged and gives a count of
		// zero.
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
		foreach ( GameObject entity  in entities ?? new List<GameObject>() )
		{
			// A z of 0 is not counted, so an entity on that line falls to the north test instead.
			if ( !(entity.transform.position.z <= 0 ))
			{
				numWith++;
			}
		}
		if ( numberOfEntities == 0 )
		{
			return numWith == 0;
		}
		// Example: with numberOfEntities 1 and entities at z 0 and 2, the count is 1, so the check
		// passes.
		return numWith >= numberOfEntities;
	}
	public override  string GetString()
	{
		return "EntityInSouthZone(\"" + entityType + "\", " + numberOfEntities + ")";
	}
}
