/*
 * Keeps this object's renderer in step with its parent's renderer. Visibility follows the parent
 * unless overrideEnable is set. Color and alpha come from the parent or, with useParentObj2, from
 * parentObj. Start does the copy once and asks the attached colorScript to refresh. Update repeats
 * it each frame, then alphaOverride can force full opacity and useParentObj mirrors the alpha
 * override of parentObj's colorScript.
 */
using System;
using UnityEngine;

[Serializable]
public class parentRender : MonoBehaviour
{
  public bool overrideEnable;
  public bool alphaOverride;
  public bool colorOverride;
  public Transform parentObj;
  public bool useParentObj;
  public bool useParentObj2;
  public colorScript myColorScript;

  public virtual void Start()
  {
    // Starts hidden unless overrideEnable is set; Update shows it again once the parent renderer
    // is enabled.
    if (!overrideEnable)
      GetComponent<Renderer>().enabled = false;
    GetComponent<Renderer>().material.color = transform.parent.GetComponent<Renderer>().material.color;
    var num = transform.parent.GetComponent<Renderer>().material.color.a;
    Color color = GetComponent<Renderer>().material.color;
    float num2;
    color.a = num2 = num;
    Color color3;
    GetComponent<Renderer>().material.color = color3 = color;
    // Runs after the parent copy, so parentObj's color and alpha replace the parent's.
    if (useParentObj2)
    {
      GetComponent<Renderer>().material.color = parentObj.GetComponent<Renderer>().material.color;
      num = parentObj.GetComponent<Renderer>().material.color.a;
      Color color2 = GetComponent<Renderer>().material.color;
      float num3;
      color2.a = num3 = num;
      Color color4;
      GetComponent<Renderer>().material.color = color4 = color2;
    }
    if (!(myColorScript != null))
      return;
    myColorScript.colorRefresh = true;
  }

  public virtual void Update()
  {
    bool flag = true;
    if (transform.parent != null)
    {
      // While overrideEnable is set, this method never changes the renderer's enabled state.
      if (!transform.parent.GetComponent<Renderer>().enabled && !overrideEnable)
        GetComponent<Renderer>().enabled = false;
      if (transform.parent.GetComponent<Renderer>().enabled == flag)
      {
        if (!overrideEnable)
          GetComponent<Renderer>().enabled = true;
        if (!colorOverride)
          GetComponent<Renderer>().material.color = transform.parent.GetComponent<Renderer>().material.color;
        // Alpha is taken from the parent even when colorOverride keeps this renderer's own RGB.
        var num = transform.parent.GetComponent<Renderer>().material.color.a;
        Color color = GetComponent<Renderer>().material.color;
        float num2;
        color.a = num2 = num;
        Color color3;
        GetComponent<Renderer>().material.color = color3 = color;
        if (useParentObj2)
        {
          GetComponent<Renderer>().material.color = parentObj.GetComponent<Renderer>().material.color;
          var num3 = parentObj.GetComponent<Renderer>().material.color.a;
          Color color2 = GetComponent<Renderer>().material.color;
          float num4;
          color2.a = num4 = num3;
          Color color4;
          GetComponent<Renderer>().material.color = color4 = color2;
        }
      }

      // Applied last, so alpha ends at 1 whatever the parent or parentObj supplied.
      if (alphaOverride)
      {
        var num5 = 1;
        Color color5 = GetComponent<Renderer>().material.color;
        float num6;
        color5.a = num6 = num5;
        Color color6;
        GetComponent<Renderer>().material.color = color6 = color5;
      }
    }
    // Runs even when there is no parent transform, and needs parentObj to carry a colorScript.
    if (useParentObj && !alphaOverride)
    {
      var colorScriptInstance = (colorScript)parentObj.GetComponent(typeof(colorScript));
      myColorScript.myAlphaOverride = colorScriptInstance.myAlphaOverride;
    }
  }

  public virtual void Main()
  {
  }
}
