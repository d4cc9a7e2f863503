/*
 * Saves VideoballPrefs before loading the scene named in sceneToLoad, so pending preference
 * changes are written first.
 */
using System;
using UnityEngine;

[Serializable]
public class saveAndLoad : MonoBehaviour
{
    public string sceneToLoad;

    public virtual void LoadScene()
    {
        VideoballPrefs.Save();
        Application.LoadLevel(sceneToLoad);
    }

    public virtual void Main() {}
}
