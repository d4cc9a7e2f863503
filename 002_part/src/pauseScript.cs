/*
 * Only prints a fixed console message when started; it has no other behavior.
 */
using System;
using UnityEngine;

[Serializable]
public class pauseScript : MonoBehaviour
{
  public virtual void Start() => print("oops maybe shouldn't have deleted pauseScript.js lol");

  public virtual void Main()
  {
  }
}
