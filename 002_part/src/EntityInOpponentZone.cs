/*
 * Counts entities of entityType beyond the field line on the opposite side from EntityInHomeZone,
 * using the side from MotherBrain.GetSideFromTag, and compares the count with numberOfEntities,
 * where zero demands none.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[System.Serializable]
public class EntityInOpponentZone : GambitCondition
{
	public string entityType;
	public int numberOfEntities;
	public EntityInOpponentZone( string type )
	{
		entityType = type;
		numberOfEntities = 1;
	}
	public EntityInOpponentZone( string type, int numEntities )
	{
		entityType = type;
		numberOfEntities = numEntities;
	}
	public override  bool Check( string tag )
	{
		object side = MotherBrain.GetSideFromTag( tag );
		List<GameObject> entities = null;
		// An unknown type is logged and leaves the list null, which counts as empty.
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
			// A true side counts x < -FieldLineDistance and a false side counts x >
			// FieldLineDistance, the reverse of the home-zone test. Points exactly on the line are
			// excluded.
			if ( ( RuntimeServices.ToBool( side ) && entity.transform.position.x < ( -Globals.FieldLineDistance ) ) || ( ! ( RuntimeServices.ToBool( side ) ) )
				&& entity.transform.position.x > ( Globals.FieldLineDistance ) )
			{
				numWith++;
			}
		}
		// Zero asks for absence, so the check passes only when no entity matched.
		if ( numberOfEntities == 0 )
		{
			return numWith == 0;
		}
		return numWith >= numberOfEntities;
	}
	public override  string GetString()
	{
		return "EntityInOpponentZone(\"" + entityType + "\", " + numberOfEntities + ")";
	}
}
