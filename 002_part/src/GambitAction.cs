/*
 * Base action whose Execute only logs a warning; subclasses override Execute and GetString.
 */
using UnityEngine;

[System.Serializable]
public class GambitAction {

	// Use this for initialization
	public GambitAction() 
	{
	
	}

	public virtual void Execute(BotBrain botBrain)
	{
		Debug.Log ("SHOULD NOT BE IN GAMBITACTION.EXECUTE");
	}

	public virtual string GetString()
	{
		return "mystery action";
	}
}
