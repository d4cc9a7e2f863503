/*
 * Maps a world position to a field zone using the line x values from fieldLinePosition, then turns
 * that zone into one relative to a team.
 */
using System;
using UnityEngine;

[Serializable]
public class fieldZone : MonoBehaviour
{
	public static FieldZone PositionToZone(Vector3 position)
	{
		// Below rightFieldLineX is Right, above leftFieldLineX is Left, and between them, ends
		// included, is Middle.
		FieldZone result = (position.x >= fieldLinePosition.rightFieldLineX) ? ((!(position.x <= fieldLinePosition.leftFieldLineX)) ? FieldZone.Left : FieldZone.Middle) : FieldZone.Right;
		return result;
	}

	public static RelativeFieldZone AbsoluteZoneToRelativeZone(int team, FieldZone absoluteFieldZone)
	{
		RelativeFieldZone result;
		// Team 0 defends Left and attacks Right, and team 1 the reverse; any other team gets
		// Middle.
		if (team == 0)
		{
			switch (absoluteFieldZone)
			{
			case FieldZone.Left:
				result = RelativeFieldZone.Defensive;
				break;
			case FieldZone.Right:
				result = RelativeFieldZone.Offensive;
				break;
			default:
				result = RelativeFieldZone.Middle;
				break;
			}
		}
		else if (team == 1)
		{
			switch (absoluteFieldZone)
			{
			case FieldZone.Right:
				result = RelativeFieldZone.Defensive;
				break;
			case FieldZone.Left:
				result = RelativeFieldZone.Offensive;
				break;
			default:
				result = RelativeFieldZone.Middle;
				break;
			}
		}
		else
		{
			result = RelativeFieldZone.Middle;
		}
		return result;
	}
}
