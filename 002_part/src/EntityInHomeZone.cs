/*
 * Resolves entityType to a list from MotherBrain, counts those entities past the field line on the
 * caller's own side, and compares the count with numberOfEntities. A numberOfEntities of zero
 * turns the test into "no such entity is there".
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[System.Serializable]
public class EntityInHomeZone : GambitCondition
{
	public string entityType;
	public int numberOfEntities;
	public EntityInHomeZone( string type )
	{
		entityType = type;
		numberOfEntities = 1;
	}
	public EntityInHomeZone( string type, int numEntities )
	{
		entityType = type;
		numberOfEntities = numEntities;
	}
	public override  bool Check( string tag )
	{
		object side = MotherBrain.GetSideFromTag( tag );
		List<GameObject> entities = null;
		// Singular and plural names map to the same list. An unknown name is only logged, which
		// leaves entities null, so the count is zero.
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
			// A false side counts x < -FieldLineDistance and a true side counts x >
			// FieldLineDistance. An entity exactly on the line is not counted.
			if ( ( ( ! ( RuntimeServices.ToBool( side ) ) ) && entity.transform.position.x < ( -Globals.FieldLineDistance ) ) || ( RuntimeServices.ToBool( side ) )
				&& entity.transform.position.x > ( Globals.FieldLineDistance ) )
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
		return "EntityInHomeZone(\"" + entityType + "\", " + numberOfEntities + ")";
	}
}
