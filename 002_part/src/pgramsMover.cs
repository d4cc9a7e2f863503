/*
 * Slides this object along local x with Lerp easing. moveRight heads for originalPos + posRight
 * and moveLeft for originalPos − posRight. With neither flag set, it returns to originalPos at
 * triple speed.
 */
using System;
using UnityEngine;

[Serializable]
public class pgramsMover : MonoBehaviour
{
  public float originalPos;
  public bool moveLeft;
  public bool moveRight;
  public float posRight;
  public float mySpeed;

  public pgramsMover()
  {
    posRight = -30f;
    mySpeed = 10f;
  }

  /// <summary>
  /// Replaces any inspector value, so the rest position is local x 0.
  /// </summary>
  public virtual void Start() => originalPos = 0;

  public virtual void Update()
  {
    float num2;
    Vector3 localPosition;
    if (moveRight)
    {
      // With the default posRight of −30 this target is −30 and moveLeft's is +30. If both flags
      // are set, both Lerps run each frame.
      num2 = Mathf.Lerp(transform.localPosition.x,
        originalPos + posRight, mySpeed * Time.deltaTime);
      localPosition = transform.localPosition;
      float num3;
      localPosition.x = num3 = num2;
      Vector3 vector2;
      transform.localPosition = vector2 = localPosition;
    }

    if (moveLeft)
    {
      var num4 = Mathf.Lerp(transform.localPosition.x,
        originalPos - posRight, mySpeed * Time.deltaTime);
      localPosition = transform.localPosition;
      float num5;
      localPosition.x = num5 = num4;
      Vector3 vector4;
      transform.localPosition = vector4 = localPosition;
    }

    if (moveRight || moveLeft)
      return;
    var num6 = Mathf.Lerp(transform.localPosition.x, originalPos, mySpeed * 3f * Time.deltaTime);
    localPosition = transform.localPosition;
    float num7;
    localPosition.x = num7 = num6;
    Vector3 vector6;
    transform.localPosition = vector6 = localPosition;
  }

  public virtual void Main()
  {
  }
}
