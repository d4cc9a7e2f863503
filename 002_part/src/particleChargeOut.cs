/*
 * Follows its parent at a fixed random offset, easing 6×deltaTime of the gap each frame. Start
 * picks the offset once from inside a sphere of radius 5.
 */
using System;
using UnityEngine;

[Serializable]
public class particleChargeOut : MonoBehaviour
{
  public Vector3 parentRandom;
  public Vector3 randomNum;

  public virtual void Start() => randomNum = UnityEngine.Random.insideUnitSphere * 5;

  public virtual void Update()
  {
    parentRandom = transform.parent.position + randomNum;
    transform.position = Vector3.Lerp(transform.position, parentRandom, Time.deltaTime * 6);
  }

  public virtual void Main()
  {
  }
}
