/*
 * Start keeps this GameObject active only while SetVariables.PaxMode is set, and deactivates it
 * otherwise.
 */
using System;
using UnityEngine;

[Serializable]
public class paxMode : MonoBehaviour
{
  public virtual void Start()
  {
    if (!SetVariables.PaxMode)
      gameObject.active = false;
    else
      gameObject.active = true;
  }

  public virtual void Update()
  {
  }

  public virtual void Main()
  {
  }
}
