/*
 * Joins conditions with one action: Check asks every condition about the tag and passes only if
 * all do, Execute hands the BotBrain to the action, and Output lists both. AddAction must run
 * before Execute or Output.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class Gambit
{
	public Array conditionList;
	public GambitAction action;

	public Gambit()
	{
		conditionList = new Array ();
	}

	public virtual bool Check(string tag)
	{
		// Starts true, so an empty list passes; a failing condition doesn't stop later conditions
		// from being checked.
		bool truth = true;

		foreach(GambitCondition gambitCondition in conditionList)
		{
			if (!gambitCondition.Check(tag))
				truth = false;
		}

		return truth;
	}

	public virtual void Execute(BotBrain botBrain)
	{
		action.Execute (botBrain);	
	}

	public virtual void AddCondition(GambitCondition gambitCondition)
	{
		conditionList.Add (gambitCondition);
	}

	public virtual void AddAction(GambitAction gambitAction)
	{
		action = gambitAction;
	}

	public virtual string Output(string name)
	{
		string outputStr = null;

		outputStr = name 
			+ ": " + action.GetString ()
			+ "\n(";
		foreach (GambitCondition gambitCondition in conditionList)
			outputStr += " " + gambitCondition.GetString ();
		outputStr += " )";

		return outputStr;
	}
}
