/*
 * When enabled, picks six charge sounds from SfxManager by bulletNum and plays the one for
 * whichPlayer at the world origin at the current sound volume. It plays again on every enable.
 * PlayClipAtPoint creates its own temporary audio source, so playback does not depend on this
 * object.
 */
using System;
using UnityEngine;

[Serializable]
public class playSound : MonoBehaviour
{
  public AudioClip sound;
  public AudioClip sound1;
  public AudioClip sound2;
  public AudioClip sound3;
  public AudioClip sound4;
  public AudioClip sound5;
  public AudioClip sound6;
  public int whichPlayer;
  public int bulletNum;

  /// <summary>
  /// bulletNum defaults to 1 here, but a serialized inspector value replaces it.
  /// </summary>
  public playSound() => bulletNum = 1;

  public virtual void OnEnable()
  {
    // Each bulletNum takes every third clip: 1 gets chargeSound1, 4, 7, 10, 13 and 16, while 2 and
    // 3 start at 2 and 3. Any other bulletNum keeps the clips assigned in the inspector.
    if (bulletNum == 1)
    {
      sound1 = SfxManager.Instance().chargeSound1;
      sound2 = SfxManager.Instance().chargeSound4;
      sound3 = SfxManager.Instance().chargeSound7;
      sound4 = SfxManager.Instance().chargeSound10;
      sound5 = SfxManager.Instance().chargeSound13;
      sound6 = SfxManager.Instance().chargeSound16;
    }

    if (bulletNum == 2)
    {
      sound1 = SfxManager.Instance().chargeSound2;
      sound2 = SfxManager.Instance().chargeSound5;
      sound3 = SfxManager.Instance().chargeSound8;
      sound4 = SfxManager.Instance().chargeSound11;
      sound5 = SfxManager.Instance().chargeSound14;
      sound6 = SfxManager.Instance().chargeSound17;
    }

    if (bulletNum == 3)
    {
      sound1 = SfxManager.Instance().chargeSound3;
      sound2 = SfxManager.Instance().chargeSound6;
      sound3 = SfxManager.Instance().chargeSound9;
      sound4 = SfxManager.Instance().chargeSound12;
      sound5 = SfxManager.Instance().chargeSound15;
      sound6 = SfxManager.Instance().chargeSound18;
    }

    // whichPlayer 0 and 1 both play sound1, 2 to 6 play sound2 to sound6, and any other value
    // plays nothing.
    if (whichPlayer == 0)
      AudioSource.PlayClipAtPoint(sound1, new Vector3(0.0f, 0.0f, 0.0f),
        SfxManager.GetSoundVolume());
    if (whichPlayer == 1)
      AudioSource.PlayClipAtPoint(sound1, new Vector3(0.0f, 0.0f, 0.0f),
        SfxManager.GetSoundVolume());
    if (whichPlayer == 2)
      AudioSource.PlayClipAtPoint(sound2, new Vector3(0.0f, 0.0f, 0.0f),
        SfxManager.GetSoundVolume());
    if (whichPlayer == 3)
      AudioSource.PlayClipAtPoint(sound3, new Vector3(0.0f, 0.0f, 0.0f),
        SfxManager.GetSoundVolume());
    if (whichPlayer == 4)
      AudioSource.PlayClipAtPoint(sound4, new Vector3(0.0f, 0.0f, 0.0f),
        SfxManager.GetSoundVolume());
    if (whichPlayer == 5)
      AudioSource.PlayClipAtPoint(sound5, new Vector3(0.0f, 0.0f, 0.0f),
        SfxManager.GetSoundVolume());
    if (whichPlayer == 6)
      AudioSource.PlayClipAtPoint(sound6, new Vector3(0.0f, 0.0f, 0.0f),
        SfxManager.GetSoundVolume());
  }

  public virtual void Main()
  {
  }
}
