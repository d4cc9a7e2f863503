/*
 * Base condition that logs a warning and fails Check; subclasses override Check and GetString.
 */
using UnityEngine;

[System.Serializable]
public class GambitCondition{

	public GambitCondition()
	{
	}

	public virtual bool Check(string tag)
	{
		Debug.Log("SHOULD NOT BE IN GAMBITCONDITION.CHECK");
		return false;
	}

	public virtual string GetString()
	{
		return "mystery condition";
	}
}
