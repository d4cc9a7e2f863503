/*
 * Moves the object straight along its own facing at 140 units per second.
 */
using System;
using UnityEngine;

[Serializable]
public class bulletPreTrail : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        transform.position += transform.forward * 140 * Time.deltaTime;
    }
}
