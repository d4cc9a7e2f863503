/*
 * Measures the level and shows one field line set. CheckLevelSize finds levelObj's topWall, hides
 * any BackgroundSelector, and marks the level big when the wall is below z -21. CycleLines runs
 * that check, hides every non-null entry of linesList, then shows the one at currentLine.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class fieldLinesManager : MonoBehaviour
{
	public bool levelIsBig;

	public Transform[] linesList;

	private int currentLine;

	public virtual void CheckLevelSize()
	{
		Transform transform = GameObject.Find("levelObj").transform;
		Transform transform2 = transform.FindChild("topWall");
		Transform transform3 = transform.FindChild("centerRingLines");
		if ((bool)GameObject.Find("BackgroundSelector"))
		{
			GameObject.Find("BackgroundSelector").active = false;
		}
		if (!(transform2.transform.position.z >= -21f))
		{
			levelIsBig = true;
		}
		print(RuntimeServices.op_Addition("level is big: ", levelIsBig));
	}

	public virtual void CycleLines()
	{
		CheckLevelSize();
		print(currentLine);
		for (int i = 0; i < linesList.Length; i++)
		{
			if (linesList[i] != null)
			{
				linesList[i].gameObject.active = false;
			}
		}
		// currentLine is private and never assigned here, so this is entry 0.
		linesList[currentLine].gameObject.active = true;
	}
}
