using System;
using UnityEngine;

/// <summary>
/// Parent of the loading segments (loadingCirlceChild): segment n shows once alphaAmount passes n - 0.1.
/// Callers reset alphaAmount to 0 to restart it.
/// </summary>
[Serializable]
public class loadingCircle : MonoBehaviour
{
    public float alphaAmount;
    public float speed = 1;

    public virtual void Update()
    {
        alphaAmount += speed * Time.unscaledDeltaTime;
    }
}
