/*
 * Loads sceneToLoad, replacing the current scene, when LoadScene is called.
 */
using System;
using UnityEngine;

[Serializable]
public class loadSceneCall : MonoBehaviour
{
    public string sceneToLoad;
    public virtual void LoadScene()
    {
        Application.LoadLevel(sceneToLoad);
    }
}
