/*
 * Moves the wall 10 units away along z at start, eases it back to its placed position, and after
 * timeToSwitch seconds of unscaled time eases it out again. Objects at z ≥ 0 shift toward +z and
 * the rest toward −z. For example, z 4 starts at 14, settles at 4, then returns to 14.
 */
using System;
using UnityEngine;

[Serializable]
public class pgramsWallMover : MonoBehaviour
{
  public bool top;
  Vector3 firstPos;
  Vector3 secondPos;
  public float timeToSwitch;
  float counter;
  bool goDown;

  public pgramsWallMover()
  {
    top = true;
    timeToSwitch = 1.5f;
  }

  public virtual void Start()
  {
    if (transform.position.z >= 0.0)
      top = false;
    else
      top = true;
    firstPos = transform.position;
    float num2;
    Vector3 position;
    if (top)
    {
      var num3 = transform.position.z - 10f;
      position = transform.position;
      float num4;
      position.z = num4 = num3;
      Vector3 vector2;
      transform.position = vector2 = position;
    }
    else
    {
      var num5 = transform.position.z + 10f;
      position = transform.position;
      float num6;
      position.z = num6 = num5;
      Vector3 vector4;
      transform.position = vector4 = position;
    }

    secondPos = transform.position;
  }

  public virtual void Update()
  {
    var num = Time.unscaledDeltaTime;
    counter += num;
    // goDown is never cleared, so the switch happens once.
    if (counter > timeToSwitch)
      goDown = true;
    if (!goDown)
      transform.position = Vector3.Lerp(transform.position, firstPos, 13 * num);
    else
      transform.position = Vector3.Lerp(transform.position, secondPos, 6 * num);
  }

  public virtual void Main()
  {
  }
}
