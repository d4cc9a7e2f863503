/*
 * Each time the object is enabled, copies the parent's colorScript palette (player, background,
 * wall, floor and stripe colors) into this object's colorScript and forces it to reapply.
 */
using System;
using UnityEngine;

[Serializable]
public class parentRenderNew : MonoBehaviour
{
  public colorScript myColorScript;
  public colorScript myParentColorScript;

  public virtual void OnEnable()
  {
    // References set in the inspector are kept. Only missing ones are looked up on this object and
    // its direct parent.
    if ((bool)!myColorScript)
      myColorScript = (colorScript)transform.GetComponent(typeof(colorScript));
    if ((bool)!myParentColorScript)
      myParentColorScript = (colorScript)transform.parent.GetComponent(typeof(colorScript));
    myColorScript.PlayerOne = myParentColorScript.PlayerOne;
    myColorScript.PlayerTwo = myParentColorScript.PlayerTwo;
    myColorScript.PlayerThree = myParentColorScript.PlayerThree;
    myColorScript.PlayerFour = myParentColorScript.PlayerFour;
    myColorScript.Background = myParentColorScript.Background;
    myColorScript.Walls = myParentColorScript.Walls;
    myColorScript.P1OverFloor = myParentColorScript.P1OverFloor;
    myColorScript.P2OverFloor = myParentColorScript.P2OverFloor;
    myColorScript.Stripes = myParentColorScript.Stripes;
    myColorScript.forceColorChange = true;
  }

  public virtual void Main()
  {
  }
}
