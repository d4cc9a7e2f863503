/*
 * LoadSceneOne sets Globals.MakeLevelSelectOnStart before loading sceneOne, so the flag is already
 * set when that scene starts.
 */
using System;
using UnityEngine;

[Serializable]
public class loadSceneOne : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void LoadSceneOne()
    {
        Globals.MakeLevelSelectOnStart = true;
        Application.LoadLevel("sceneOne");
    }
}
