/*
 * Sets this object's colorScript alpha from its distance to centerObj, capped by a fade-in ramp
 * and a later fade-out ramp. When the fade-out ends it destroys centerObj. Both ramps advance on
 * unscaled time, so they keep running when Time.timeScale is 0.
 */
using System;
using UnityEngine;

[Serializable]
public class pgramsFade : MonoBehaviour
{
  public Transform centerObj;
  public colorScript myColorScript;
  public float dist;
  public float fadeInOutSpeed;
  float initialDist;
  bool starting;
  bool ending;
  float counterFadeIn;
  float counter;
  float counterFadeOut;

  public pgramsFade()
  {
    fadeInOutSpeed = 1f;
    starting = true;
    ending = true;
    counterFadeOut = 1f;
  }

  public virtual void Start()
  {
    myColorScript = (colorScript)GetComponent(typeof(colorScript));
    myColorScript.myAlphaOverride = 0.0f;
    initialDist = Vector3.Distance(transform.position, centerObj.transform.position);
  }

  public virtual void Update()
  {
    var num = Time.unscaledDeltaTime;
    if (starting)
    {
      counterFadeIn += fadeInOutSpeed * num;
      if (counterFadeIn > 1f)
      {
        starting = false;
        ending = true;
      }
    }

    // ending starts true, so with fadeInOutSpeed 1 the fade-out begins after about one second and
    // centerObj is destroyed after about two.
    if (ending)
    {
      counter += fadeInOutSpeed * num;
      if (counter > 1f)
      {
        counterFadeOut -= fadeInOutSpeed * num;
        if (counterFadeOut < 0f)
          Destroy(centerObj.gameObject);
      }
    }

    dist = Vector3.Distance(transform.position, centerObj.transform.position);
    // A dist of 10 gives 0.75; beyond 40 the value goes negative.
    myColorScript.myAlphaOverride = (40f - dist) / 40f;
    if (starting && myColorScript.myAlphaOverride > counterFadeIn)
      myColorScript.myAlphaOverride = counterFadeIn;
    if (ending && myColorScript.myAlphaOverride > counterFadeOut)
      myColorScript.myAlphaOverride = counterFadeOut;
  }

  public virtual void Main()
  {
  }
}
