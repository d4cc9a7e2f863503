using System;
using UnityEngine;

/// <summary>
/// In tutorial mode, overrides killScript's timeOut with newTime at start.
/// </summary>
[Serializable]
public class chargeTutKiller : MonoBehaviour
{
    public timedObjectdestructorDiff killScript;

    public float newTime;

    public virtual void Start()
    {
        if (Globals.TutorialMode)
        {
            killScript.timeOut = newTime;
        }
    }
}
