/*
 * Plays a menu confirm sequence and then sends methodToExecute to scriptToExecute. DoAnim takes a
 * cursor from its argument; failing that, it uses the one cached by DoAnimIfCanPlayOnline, then
 * menuCursorObj, then any cursor in the scene, and locks it. It then plays a sound, waits, spawns
 * the swipe object and unlocks the cursor. canDoAnim blocks a second run until the sequence ends
 * with a cursor or four unscaled seconds pass.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class doMenuAnim : MonoBehaviour
{
	public MonoBehaviour scriptToExecute;

	public string methodToExecute;

	public string methodToExecuteForCam;

	public Transform cursorGraphic;

	public Transform cursorGraphicBlink;

	public menuCursor menuCursorObj;

	public Transform swipeInObj;

	public wobbleGeneral wobbleScript;

	private AudioClip menuSelect;

	private AudioClip menuBack;

	private AudioClip menuOrchestra;

	public bool doPreviewCamFix;

	public bool canDoAnim;

	private float animCount;

	public bool doOrchestra;

	public bool doBackSound;

	public bool stopAudio;

	private menuCursor cachedMenuCursor;

	public doMenuAnim()
	{
		canDoAnim = true;
	}

	public virtual void Start()
	{
		menuSelect = SfxManager.Instance().menuSelect;
		menuBack = SfxManager.Instance().menuBack;
		menuOrchestra = SfxManager.Instance().orchestra;
	}

	public virtual void Update()
	{
		if (!canDoAnim)
		{
			animCount += 1 * Time.unscaledDeltaTime;
			if (!(animCount <= 4f))
			{
				canDoAnim = true;
			}
		}
	}

	public virtual void DoAnimIfCanPlayOnline(menuCursor cursor)
	{
		// Kept for the next DoAnim call that gets no cursor; that call uses it once and clears it.
		cachedMenuCursor = cursor;
		GameObject gameObject = GameObject.Find("OnlineSystem");
		gameObject.GetComponent("OnlineSystem").SendMessage("PlayAnimationIfCanPlayOnline", base.gameObject);
	}

	public virtual void DoAnim()
	{
		StartCoroutine_Auto(DoAnim((menuCursor)null));
	}

	public virtual IEnumerator DoAnim(menuCursor cursor)
	{
		// While an announcer is loading, the request is dropped before any cursor is locked.
		if (announcerSelector.isAnnouncerLoading)
		{
			yield break;
		}
		if (cursor == null)
		{
			cursor = cachedMenuCursor;
			cachedMenuCursor = null;
		}
		if (cursor == null && (bool)menuCursorObj)
		{
			cursor = menuCursorObj;
		}
		if (cursor == null)
		{
			cursor = (menuCursor)UnityEngine.Object.FindObjectOfType(typeof(menuCursor));
		}
		if ((bool)cursor)
		{
			cursor.lockCursor = true;
		}
		// When canDoAnim is false, the cursor lock above is all this run does.
		if (canDoAnim)
		{
			canDoAnim = false;
			animCount = 0f;
			if (doPreviewCamFix)
			{
				scriptToExecute.SendMessage(methodToExecuteForCam);
			}
			wobbleScript.amountTemp = wobbleScript.amount;
			cursorGraphic.GetComponent<Renderer>().enabled = false;
			cursorGraphicBlink.GetComponent<Renderer>().enabled = true;
			// doOrchestra takes precedence: it plays the orchestra clip and always stops the
			// music, ignoring doBackSound and stopAudio.
			if (!doOrchestra)
			{
				if (doBackSound)
				{
					AudioSource.PlayClipAtPoint(menuBack, Vector3.zero, SfxManager.GetSoundVolume());
				}
				else
				{
					AudioSource.PlayClipAtPoint(menuSelect, Vector3.zero, SfxManager.GetSoundVolume());
				}
				if (stopAudio)
				{
					musicHandler.Instance.GetComponent<AudioSource>().Stop();
				}
			}
			else
			{
				AudioSource.PlayClipAtPoint(menuOrchestra, Vector3.zero, SfxManager.GetSoundVolume());
				musicHandler.Instance.GetComponent<AudioSource>().Stop();
			}
			// WaitForSeconds counts scaled time, unlike the unscaled four-second reset in Update.
			yield return new WaitForSeconds(0.225f);
			if (swipeInObj)
			{
				UnityEngine.Object.Instantiate(swipeInObj, new Vector3(0f, 124.3479f, 0f), Quaternion.Euler(0f, 0f, 0f));
			}
			else
			{
				print("swipe object not set");
			}
			if ((bool)swipeInObj)
			{
				yield return new WaitForSeconds(0.7f);
			}
			// Without a cursor, the graphics stay as set above and canDoAnim waits for the timeout
			// in Update.
			if (cursor != null)
			{
				cursor.lockCursor = false;
				cursorGraphic.GetComponent<Renderer>().enabled = true;
				cursorGraphicBlink.GetComponent<Renderer>().enabled = false;
				canDoAnim = true;
			}
			// The cursor, possibly null, is passed as the message argument.
			scriptToExecute.SendMessage(methodToExecute, cursor);
		}
	}
}
