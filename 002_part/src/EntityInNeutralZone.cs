/*
 * Counts entities of entityType that lie strictly between the two field lines in x, whatever the
 * side, and compares the count with numberOfEntities, where zero means the zone must be empty.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityScript.Lang;

[System.Serializable]
public class EntityInNeutralZone : GambitCondition
{
	public string entityType;
	public int numberOfEntities;
	public EntityInNeutralZone( string type )
	{
		entityType = type;
		numberOfEntities = 1;
	}
	public EntityInNeutralZone( string type, int numEntities )
	{
		entityType = type;
		numberOfEntities = numEntities;
	}
	public override  bool Check( string tag )
	{
		List<GameObject> entities = null;
		// An unrecognized type is logged and yields a null list, which is treated as empty, so
		// with numberOfEntities zero the check passes.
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
			// Entities exactly at ±FieldLineDistance count as outside. With FieldLineDistance 5, x
			// = 4.9 counts and x = 5 does not.
			if (!(entity.transform.position.x <= ( -Globals.FieldLineDistance ) 
				|| entity.transform.position.x >= ( Globals.FieldLineDistance )))
			{ 
				numWith++;
			}
		}
		if ( numberOfEntities == 0 )
		{
			return numWith == 0;
		}
		return numWith >= numberOfEntities;
	}
	public override  string GetString()
	{
		return "EntityInNeutralZone(\"" + entityType + "\", " + numberOfEntities + ")";
	}
}
