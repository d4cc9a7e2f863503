/*
 * Plays one of three SfxManager firing clips when the object is enabled, chosen by bulletNum 1, 2
 * or 3; any other value plays nothing. The first enable is silent except in a UNet game outside
 * ship select.
 */
using System;
using UnityEngine;

[Serializable]
public class bulletShot : MonoBehaviour
{
    public int bulletNum = 1;

    public bool firstEnable = true;

    public virtual void OnEnable()
    {
        // The first enable only clears firstEnable, so it makes no sound here.
        if (!firstEnable)
        {
            if (bulletNum == 1)
            {
                // Clips are played at the world origin with the shared sound volume.
                AudioSource.PlayClipAtPoint(SfxManager.Instance().bulletFire1, new Vector3(0f, 0f, 0f), SfxManager.GetSoundVolume());
            }
            if (bulletNum == 2)
            {
                AudioSource.PlayClipAtPoint(SfxManager.Instance().bulletFire2, new Vector3(0f, 0f, 0f), SfxManager.GetSoundVolume());
            }
            if (bulletNum == 3)
            {
                AudioSource.PlayClipAtPoint(SfxManager.Instance().bulletFire3, new Vector3(0f, 0f, 0f), SfxManager.GetSoundVolume());
            }
        }
        else
        {
            firstEnable = false;
        }
        // This check does not look at firstEnable. In a UNet game outside ship select, the first
        // enable plays the clip, and later enables pass through both blocks.
        if (Globals.UnetMultiplayer && !Globals.ShipSelect)
        {
            if (bulletNum == 1)
            {
                AudioSource.PlayClipAtPoint(SfxManager.Instance().bulletFire1, new Vector3(0f, 0f, 0f), SfxManager.GetSoundVolume());
            }
            if (bulletNum == 2)
            {
                AudioSource.PlayClipAtPoint(SfxManager.Instance().bulletFire2, new Vector3(0f, 0f, 0f), SfxManager.GetSoundVolume());
            }
            if (bulletNum == 3)
            {
                AudioSource.PlayClipAtPoint(SfxManager.Instance().bulletFire3, new Vector3(0f, 0f, 0f), SfxManager.GetSoundVolume());
            }
        }
    }
}
