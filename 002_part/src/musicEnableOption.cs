using UnityEngine;

// Music on/off: off is music volume 0, on is full volume (as trackSelector.TurnOn).
[System.Serializable]
public class musicEnableOption : MonoBehaviour {
   public TextMesh display;

   public virtual void Start ()
   {
       Show();
   }

   public virtual bool IsOn ()
   {
       return SfxManager.GetMusicVolume() > 0;
   }

   /// <summary>
   /// Written to the prefs table only; cursorPaused.OnDisable saves it.
   /// </summary>
   public virtual void Toggle()
   {
       SfxManager.SetAndSaveMusicVolume(IsOn() ? 0 : 1f);
       musicHandler.currentMusicVolume = SfxManager.GetMusicVolume();
       Show();
   }

   void Show ()
   {
       if(display) display.text = IsOn() ? "on" : "off";
   }
}
