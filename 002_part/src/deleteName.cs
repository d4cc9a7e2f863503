/*
 * Deletes the saved entries for the names shown in two stats displays, then clears both displays.
 */
using System;
using UnityEngine;

[Serializable]
public class deleteName : MonoBehaviour
{
	public savedPlayerStatsDisplay stats1;

	public savedPlayerStatsDisplay stats2;

	public virtual void DeleteNames()
	{
		string aName = stats1.initialMesh.text;
		string aName2 = stats2.initialMesh.text;
		DeleteName(aName);
		DeleteName(aName2);
		stats1.ClearDisplay();
		stats2.ClearDisplay();
	}

	public static void DeleteName(string aName)
	{
		UnityScript.Lang.Array initialsList = initialsSelector.GetInitialsList();
		for (int i = 0; i < initialsList.Count; i++)
		{
			// One key is deleted per initials entry, pairing that entry with the name, before the
			// name itself is removed from the initials list.
			VideoballPrefs.DeleteKey(savedTeamStats.CreateTeamName(aName, ((object)initialsList[i]).ToString()));
		}
		initialsSelector.RemoveInitials(aName);
	}
}
