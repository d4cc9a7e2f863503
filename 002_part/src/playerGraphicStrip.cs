/*
 * Each LateUpdate keeps this object's z no lower than the top-edge z plus 5.6 and lets it follow
 * posHoldObj when that sits higher in z. It then parks bottomStrip just below or above the
 * bottom-edge z, depending on whether this object has passed it.
 */
using System;
using UnityEngine;

[Serializable]
public class playerGraphicStrip : MonoBehaviour
{
  public Transform posHoldObj;
  public Transform bottomStrip;
  float dist;
  float leftBorder;
  float rightBorder;
  float topBorder;
  float bottomBorder;
  Vector3 originalPos;
  float topPos;

  public virtual void Start()
  {
    // Makes posHoldObj a sibling of this object while keeping its world position, so moving this
    // object does not drag it along.
    posHoldObj.transform.parent = null;
    posHoldObj.transform.parent = transform.parent;
  }

  public virtual void LateUpdate()
  {
    dist = (transform.position - Camera.main.transform.position).y;
    leftBorder = Camera.main.ViewportToWorldPoint(new Vector3(0.0f, dist, 0.0f)).x;
    rightBorder = Camera.main.ViewportToWorldPoint(new Vector3(1f, dist, 0.0f)).x;
    // Viewport y of 1 and 0 at depth dist give the world z of the top and bottom screen edges.
    topBorder = Camera.main.ViewportToWorldPoint(new Vector3(0.0f, 1f, dist)).z;
    bottomBorder = Camera.main.ViewportToWorldPoint(new Vector3(0.0f, 0.0f, dist)).z;
    float num2;
    Vector3 position;
    if (transform.position.z < topBorder + 5.6f)
    {
      var num3 = topBorder + 5.6f;
      position = transform.position;
      float num4;
      position.z = num4 = num3;
      Vector3 vector2;
      transform.position = vector2 = position;
    }

    float num5;
    // Runs after the clamp. If posHoldObj is below the clamped z, this object is pulled back to
    // the limit; if above, it follows posHoldObj. Example: topBorder 10 and posHoldObj at 20 give
    // 15.6, then 20.
    if (posHoldObj.transform.position.z < transform.position.z)
    {
      var num6 = topBorder + 5.6f;
      position = transform.position;
      float num7;
      position.z = num7 = num6;
      Vector3 vector4;
      transform.position = vector4 = position;
    }

    float num8;
    if (posHoldObj.transform.position.z > transform.position.z)
    {
      var num9 = posHoldObj.transform.position.z;
      position = transform.position;
      float num10;
      position.z = num10 = num9;
      Vector3 vector6;
      transform.position = vector6 = position;
    }

    float num11;
    Vector3 vector8;
    if (transform.position.z < bottomBorder)
    {
      var num12 = bottomBorder - 2.48f;
      Vector3 localPosition = bottomStrip.transform.position;
      float num13;
      localPosition.z = num13 = num12;
      Vector3 vector7;
      bottomStrip.transform.position = vector7 = localPosition;
    }
    else
    {
      var num14 = bottomBorder + 10f;
      Vector3 localPosition = bottomStrip.transform.position;
      float num15;
      localPosition.z = num15 = num14;
      Vector3 vector9;
      bottomStrip.transform.position = vector9 = localPosition;
    }
  }

  public virtual void Main()
  {
  }
}
