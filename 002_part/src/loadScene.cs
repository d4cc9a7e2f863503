/*
 * Loads sceneName as soon as the component starts, replacing the current scene.
 */
using System;
using UnityEngine;

[Serializable]
public class loadScene : MonoBehaviour
{
    public string sceneName;
    public virtual void Start()
    {
        Application.LoadLevel(sceneName);
    }

    public virtual void Update()
    {
    }
}
