/*
 * Passes when at least numberOfTeammates teammates of the tagged side stand within distance along
 * x of the goal opposite them, reading the side as left when true; the one-argument constructor
 * requires one teammate.
 */
using UnityEngine;

[System.Serializable]
public class TeammateNearOpponentGoal : GambitCondition
{
	public float distance;
	public int numberOfTeammates;

	public TeammateNearOpponentGoal(float withinDistance)
	{
		distance = withinDistance;
		numberOfTeammates = 1;
	}

	public TeammateNearOpponentGoal(float withinDistance, int numTeammates)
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
			// With goalX 20 and distance 5, the left side counts x < -15 and the right side x >
			// 15; && binds before ||.
			if(isLeft && go.transform.position.x < -goalX + distance || !isLeft && go.transform.position.x > goalX - distance)
				numClose++;
		}

		return numClose >= numberOfTeammates;
	}

	public override string GetString ()
	{
		return "TeammateNearOpponentGoal(" + distance + ", " + numberOfTeammates + ")";
	}
}
