/*
 * Stores the "always show player markers" option in VideoballPrefs and shows it as "on" or "off"
 * text. IsOn falls back to SetVariables.DefaultShowPlayerMarkers when nothing is saved. Start,
 * Toggle, TurnOn and TurnOff write the pref immediately, so even the first Start saves the
 * default.
 */
using UnityEngine;

//controls wether they're enabled every frame, or just when there are just 2 players
[System.Serializable]
public class markersEnable : MonoBehaviour {
   public TextMesh display;
   
   public virtual void Start ()
   {
       if(IsOn())
       {
           TurnOn();
       }
       else
       {
           TurnOff();
       }
   }
   
   public virtual void TurnOn ()
   {
       display.text = "on";
       VideoballPrefs.SetInt("AlwaysShowPlayerMarkers",1);
   }

   public virtual void TurnOff ()
   {
       display.text = "off";
       VideoballPrefs.SetInt("AlwaysShowPlayerMarkers",0);
   }

   public virtual bool IsOn ()
   {
       return (VideoballPrefs.GetInt("AlwaysShowPlayerMarkers", SetVariables.DefaultShowPlayerMarkers == true ? 1 : 0) == 1 ? true : false);
   }
   
   public virtual void Toggle()
   {
       if(IsOn())
       {
           TurnOff();
       }
       else
       {
           TurnOn();
       }
   }
}
