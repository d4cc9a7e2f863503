/*
 * A condition whose Check returns true for any tag, so it always matches.
 */
using System;
using UnityEngine;
using UnityEngine.Networking;
using UnityScript.Lang;

[System.Serializable]
public class DefaultAction : GambitCondition
{
	public DefaultAction()
	{
	}
	public override  bool Check( string tag )
	{
		return true;
	}
	public override  string GetString()
	{
		return "DefaultAction()";
	}
}
