/*
 * Passes when at least numberOfTeammates teammates of the tagged side stand within distance along
 * x of their own goal, mirroring TeammateNearOpponentGoal with the sides swapped.
 */
using UnityEngine;

[System.Serializable]
public class TeammateNearOwnGoal : GambitCondition
{
	public float distance;
	public int numberOfTeammates;

	public TeammateNearOwnGoal(float withinDistance)
	{
		distance = withinDistance;
		numberOfTeammates = 1;
	}

	public TeammateNearOwnGoal(float withinDistance, int numTeammates)
	{
		distance = withinDistance;
		numberOfTeammates = numTeammates;
	}

	public override bool Check(string tag)
	{
		bool isLeft = System.Convert.ToBoolean(MotherBrain.GetSideFromTag(tag));
		var teammates = MotherBrain.GetTeammates (tag);

		float goalX = Globals.LeftGoalPos.x;
		int numClose = 0;
		foreach(GameObject go in teammates)
		{
			// With goalX 20 and distance 5, the left side counts x > 15 and the right side x <
			// -15.
			if(!isLeft && go.transform.position.x < -goalX + distance || isLeft && go.transform.position.x > goalX - distance)
				numClose++;
		}

		return numClose >= numberOfTeammates;
	}


	public override string GetString ()
	{
		return "TeammateNearOwnGoal(" + distance + ", " + numberOfTeammates + ")";
	}
}
