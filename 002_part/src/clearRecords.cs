using System;
using UnityEngine;

/// <summary>
/// Deletes each saved name from initialsSelector.GetInitialsList through deleteName.DeleteName,
/// passing entries cast as strings, then clears both stats displays.
/// </summary>
[Serializable]
public class clearRecords : MonoBehaviour
{
    public savedPlayerStatsDisplay stats1;

    public savedPlayerStatsDisplay stats2;

    public virtual void ClearAllRecords()
    {
        UnityScript.Lang.Array initialsList;
        int i;
        initialsList = initialsSelector.GetInitialsList();
        for (i = 0; i < initialsList.Count; i++)
        {
            deleteName.DeleteName(initialsList[i] as string);
        }
        stats1.ClearDisplay();
        stats2.ClearDisplay();
    }
}
