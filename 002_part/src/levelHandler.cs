/*
 * Loads a level additively after destroying the object named levelObj, and refuses a second load
 * while one is still in progress; the no-argument overload uses firstLevel.
 */
using System;
using UnityEngine;

[Serializable]
public class levelHandler : MonoBehaviour
{
    public string firstLevel;
    public virtual void loadLevel(string newLevel)
    {
        if (!Application.isLoadingLevel)
        {
            Destroy(GameObject.Find("levelObj"));
            Application.LoadLevelAdditiveAsync(newLevel);
        }
        else
        {
            Debug.Log("(Tried to load level twice)");
        }
    }

    public virtual void loadLevel()
    {
        loadLevel(firstLevel);
    }
}
