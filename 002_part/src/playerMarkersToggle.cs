/*
 * Stores the AlwaysShowPlayerMarkers preference as 1 or 0 and shows matching on/off text. Start
 * writes the current value back, so the key is set after Start.
 */
using System;
using UnityEngine;

[Serializable]
public class playerMarkersToggle : MonoBehaviour
{
  public TextMesh display;

  public virtual void Start()
  {
    if (IsOn())
      TurnOn();
    else
      TurnOff();
  }

  public virtual void TurnOn()
  {
    display.text = "on";
    VideoballPrefs.SetInt("AlwaysShowPlayerMarkers", 1);
  }

  public virtual void TurnOff()
  {
    display.text = "off";
    VideoballPrefs.SetInt("AlwaysShowPlayerMarkers", 0);
  }

  /// <summary>
  /// Only a stored 1 counts as on. An unset key falls back to
  /// SetVariables.DefaultShowPlayerMarkers.
  /// </summary>
  public virtual bool IsOn() =>
    VideoballPrefs.GetInt("AlwaysShowPlayerMarkers", !SetVariables.DefaultShowPlayerMarkers ? 0 : 1) == 1;

  public virtual void Toggle()
  {
    if (IsOn())
      TurnOff();
    else
      TurnOn();
  }

  public virtual void Main()
  {
  }
}
