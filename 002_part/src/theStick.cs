/*
 * Declares two static flags; its Update method does nothing.
 */
using UnityEngine;

[System.Serializable]
public class theStick : MonoBehaviour {

[System.NonSerialized]
public static bool stickFlag;
public static bool ku;

public virtual void Update () {
}
}
