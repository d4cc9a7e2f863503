/*
 * Test hook that loads the "SfxManager" prefab from Resources and instantiates a new copy each
 * time test is called.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class testAnnouncer : MonoBehaviour
{
    public virtual void test() => InstantiateNewSFXManager();

    public virtual void InstantiateNewSFXManager()
    {
        UnityEngine.Object sfxManagerPrefab = Resources.Load("SfxManager");
        Instantiate(sfxManagerPrefab);
    }

    public virtual void Main() {}
}
