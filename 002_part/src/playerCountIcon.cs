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
    // Right-side dots follow ShipSelectRightTeam and left-side dots ShipSelectLeftTeam.
    if (!sideLeft)
    {
      GetComponent<Renderer>().enabled = false;
      if (Globals.ShipSelectRightTeam >= 1 && whichDot == 1)
        GetComponent<Renderer>().enabled = true;
      if (Globals.ShipSelectRightTeam >= 2 && whichDot == 2)
        GetComponent<Renderer>().enabled = true;
      if (Globals.ShipSelectRightTeam >= 3 && whichDot == 3)
        GetComponent<Renderer>().enabled = true;
    }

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
    // Updates are skipped while the right team count is 0, leaving the dots as last set.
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

    // The left side is also gated on the right team count, not the left.
    if (!sideLeft || Globals.ShipSelectRightTeam == 0)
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
