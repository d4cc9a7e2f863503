/*
 * Freezes game time when spawned for a hit pause, optionally steering the camera toward the
 * object, then restores time and camera and destroys itself once the pause runs out.
 */
using UnityEngine;

[System.Serializable]
public class deathPause : MonoBehaviour
{
	private float counter;
	public float pauseTime = 1.1f;
	public float camZoomSize = 14.5f;
	public bool forShootStick;
	
	private float bullet5Stick;
	public virtual void Start ()
	{
	   bullet5Stick = SetVariables.Bullet5Stick;
	   // With time frozen, Update has to count with unscaledDeltaTime.
	   Time.timeScale = 0;
	   if (VideoballPrefs.GetInt("ScreenShakeEnabled") == 1) {
	     mainCamera.PositionToGoTo = new Vector3(transform.position.x * 0.1f, mainCamera.PositionToGoTo.y, transform.position.z * 0.1f);
	     if (forShootStick)
	       mainCamera.PositionToGoTo = new Vector3(transform.position.x * 0.1f, mainCamera.PositionToGoTo.y, transform.position.z * 0.1f);
	     // The camera aims at a tenth of the object's x and z, and the zoom is scaled by
	     // BoundaryMod.
	     mainCamera.CamSizeToGoTo = camZoomSize * Globals.BoundaryMod;
	   }
	   pauseTime *= Globals.GetDeathPauseMultiplier();
	}

  public virtual void Update ()
  {
    counter += Time.unscaledDeltaTime;
    if (counter > pauseTime && !forShootStick)
    {
      Time.timeScale = 1;
      GameObject.Destroy(this.gameObject);
      mainCamera.PositionToGoTo = mainCamera.OriginalPos;
      mainCamera.CamSizeToGoTo = mainCamera.OriginalCamSize;
    }
    // Shoot-stick pauses end after Bullet5Stick instead of pauseTime, and that value gets no
    // death-pause multiplier.
    if (!(counter > bullet5Stick) || !forShootStick)
      return;
    Time.timeScale = 1;
    GameObject.Destroy(this.gameObject);
    mainCamera.PositionToGoTo = mainCamera.OriginalPos;
    mainCamera.CamSizeToGoTo = mainCamera.OriginalCamSize;
  }
}
