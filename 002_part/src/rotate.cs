using System;
using UnityEngine;

/// <summary>
/// Spins its object while enabled; unscaled time, so it also turns while the game is paused.
/// </summary>
[Serializable]
public class rotate : MonoBehaviour
{
    public Vector3 degreesPerSecond = new Vector3(0, 360, 0);

    public virtual void Update()
    {
        transform.Rotate(degreesPerSecond * Time.unscaledDeltaTime);
    }
}
