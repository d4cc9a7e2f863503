/*
 * Each frame pulls this object 5×deltaTime of the remaining way toward its parent.
 */
using System;
using UnityEngine;

[Serializable]
public class particleCharge : MonoBehaviour
{
  public virtual void Update() =>
     transform.position = Vector3.Lerp(transform.position, transform.parent.position, Time.deltaTime * 5);

  public virtual void Main()
  {
  }
}
