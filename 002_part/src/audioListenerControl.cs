/*
 * Copies the music volume setting onto this object's AudioSource every frame, so changes apply at
 * once.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class audioListenerControl : MonoBehaviour
{
	public audioListenerControl()
	{
	}

	public virtual void Update()
	{
		((AudioSource)this.gameObject.GetComponent(typeof(AudioSource))).volume = SfxManager.GetMusicVolume();
	}

	public virtual void Main()
	{
	}
}
