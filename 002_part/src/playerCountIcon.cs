/*
 * Shows one of three team-size dots. A dot is visible when the team count from Globals, left or
 * right as chosen by sideLeft, is at least whichDot. Start sets the state once, hiding every dot
 * when the count is 0, and Update keeps it current as the count changes.
 */
using System;
using UnityEngine;

[Serializable]
public class playerCountIcon : MonoBehaviour
{
  public bool sideLeft;
  public int whichDot;

  public playerCountIcon()
  {
    sideLeft = true;
    whichDot = 1;
  }

  public virtual void Start()
  {
    // With ShipSelectRightTeam at 2, dots 1 and 2 show and dot 3 stays hidden. A whichDot outside
    // 1 to 3 is never shown.
    if (!sideLeft)
    {
      // Hidden first, so the checks below only need to turn the dot on.
      GetComponent<Renderer>().enabled = false;
      if (Globals.ShipSelectRightTeam >= 1 && whichDot == 1)
        GetComponent<Renderer>().enabled = true;
      if (Globals.ShipSelectRightTeam >= 2 && whichDot == 2)
        GetComponent<Renderer>().enabled = true;
      if (Globals.ShipSelectRightTeam >= 3 && whichDot == 3)
        GetComponent<Renderer>().enabled = true;
    }

    // The left side applies the same rule with ShipSelectLeftTeam.
    if (!sideLeft)
      return;
    GetComponent<Renderer>().enabled = false;
    if (Globals.ShipSelectLeftTeam >= 1 && whichDot == 1)
      GetComponent<Renderer>().enabled = true;
    if (Globals.ShipSelectLeftTeam >= 2 && whichDot == 2)
      GetComponent<Renderer>().enabled = true;
    if (Globals.ShipSelectLeftTeam >= 3 && whichDot == 3)
      GetComponent<Renderer>().enabled = true;
  }

  public virtual void Update()
  {
    // Updates are skipped while a side's team count is 0, leaving its dots as last set.
    if (!sideLeft && Globals.ShipSelectRightTeam != 0)
    {
      GetComponent<Renderer>().enabled = false;
      if (Globals.ShipSelectRightTeam >= 1 && whichDot == 1)
        GetComponent<Renderer>().enabled = true;
      if (Globals.ShipSelectRightTeam >= 2 && whichDot == 2)
        GetComponent<Renderer>().enabled = true;
      if (Globals.ShipSelectRightTeam >= 3 && whichDot == 3)
        GetComponent<Renderer>().enabled = true;
    }

    // Returns for right-side dots, so only left-side dots reach the checks below.
    if (!sideLeft || Globals.ShipSelectLeftTeam == 0)
      return;
    GetComponent<Renderer>().enabled = false;
    if (Globals.ShipSelectLeftTeam >= 1 && whichDot == 1)
      GetComponent<Renderer>().enabled = true;
    if (Globals.ShipSelectLeftTeam >= 2 && whichDot == 2)
      GetComponent<Renderer>().enabled = true;
    if (Globals.ShipSelectLeftTeam >= 3 && whichDot == 3)
      GetComponent<Renderer>().enabled = true;
  }

  public virtual void Main()
  {
  }
}
