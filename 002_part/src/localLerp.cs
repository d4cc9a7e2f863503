using System;
using UnityEngine;

/// <summary>
/// Eases localPosition toward newLocalPos on unscaled time, like lerpToPosGiven does for position.
/// </summary>
[Serializable]
public class localLerp : MonoBehaviour
{
    public Vector3 newLocalPos;
    public float mySpeed = 10;

    public virtual void Update()
    {
        // Frames longer than 0.05 s are skipped, so a hitch cannot make the motion jump.
        if (Time.unscaledDeltaTime <= 0.05f)
            this.transform.localPosition = Vector3.Lerp(this.transform.localPosition, newLocalPos, mySpeed * Time.unscaledDeltaTime);
    }
}
