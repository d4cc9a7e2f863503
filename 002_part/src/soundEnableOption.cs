using UnityEngine;

// Sound effects on/off: off is sound volume 0, on is the default volume.
[System.Serializable]
public class soundEnableOption : MonoBehaviour {
   public TextMesh display;

   public virtual void Start ()
   {
       Show();
   }

   public virtual bool IsOn ()
   {
       return SfxManager.GetSoundVolume() > 0;
   }

   /// <summary>
   /// Written to the prefs table only; cursorPaused.OnDisable saves it.
   /// </summary>
   public virtual void Toggle()
   {
       SfxManager.SetAndSaveSoundVolume(IsOn() ? 0 : SfxManager.defaultAudioVolume);
       Show();
   }

   void Show ()
   {
       if(display) display.text = IsOn() ? "on" : "off";
   }
}
