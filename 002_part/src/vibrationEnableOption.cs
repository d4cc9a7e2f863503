/*
 * Start and Toggle both finish by reading the setting back from Vibration, so the label always
 * shows what Vibration reports rather than what was last requested.
 */
using UnityEngine;

// Controller vibration on/off, kept by Vibration under "VibrationEnabled".
[System.Serializable]
public class vibrationEnableOption : MonoBehaviour {
   public TextMesh display;

   public virtual void Start ()
   {
       Show();
   }

   public virtual void Toggle()
   {
       if(Vibration.GetVibrationEnabledSetting())
           Vibration.DisableVibrationSetting();
       else
           Vibration.EnableVibrationSetting();
       Show();
   }

   void Show ()
   {
       if(display) display.text = Vibration.GetVibrationEnabledSetting() ? "on" : "off";
   }
}
