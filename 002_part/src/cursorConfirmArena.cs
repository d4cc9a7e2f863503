/*
 * Runs a two-choice confirm cursor for arena selection, moving between an OK slot and a cancel
 * slot set apart by offset. Start parks the parent 800 units to the right, disables this component
 * and shows the standard prompt. Update does nothing while the controller-disconnected dialog is
 * open; otherwise it eases the cursor toward its slot on unscaled time, reads input, and advances
 * the timed sequence in Selects. OK shrinks the level window, spawns a swipe transition and hands
 * control to the sibling menuCursor, while cancel returns to the level select cursor.
 */
using System;
using UnityEngine;

[Serializable]
public class cursorConfirmArena : MonoBehaviour
{
	public int whichPlayer;

	/// <summary>
	/// Two slots: index 0 is the cursor's start position (OK) and index 1 is that position plus
	/// offset (cancel).
	/// </summary>
	private Vector3[] positions;

	public Vector3 offset;

	public cursorLevelSelect cursorLevelSelectScript;

	public GameObject standardConfirmPrompt;

	private int currentPos;

	private bool canMove;

	private bool selectedNo;

	private float selectNoCount;

	private bool selectedYes;

	private float selectedYesCount;

	public Vector3 firstPos;

	private AudioClip menuSelect;

	private AudioClip menuBack;

	private AudioClip menuUpDown;

	private int okPosition;

	private int cancelPosition;

	public bool canPush;

	/// <summary>
	/// Shoot is accepted only while canPush is set; after a choice it stays off for canPushWait
	/// seconds of unscaled time, 4 at that point, and then the wait returns to 0.4.
	/// </summary>
	public float canPushCount;

	public float canPushWait;

	private bool canMakeTransition;

	public Transform swipeInObj;

	/// <summary>
	/// Set when OK is chosen; while it is set, input reads as zero and Shoot is ignored.
	/// </summary>
	public bool lockedOut;

	public cursorConfirmArena()
	{
		whichPlayer = 1;
		offset = new Vector3(0, 5, 10);
		canMove = true;
		canPushWait = 0.4f;
		canMakeTransition = true;
	}

	public virtual void Start()
	{
		menuSelect = SfxManager.Instance().menuSelect;
		menuBack = SfxManager.Instance().menuBack;
		menuUpDown = SfxManager.Instance().menuUpDown;
		positions = new Vector3[2];
		okPosition = 0;
		cancelPosition = 1;
		positions[0] = ((Component)this).transform.position;
		for (int num = 1; num < positions.Length; num++)
		{
			positions[num] = positions[num - 1] + offset;
		}
		// The parent's original position is kept so the prompt can be parked 800 units to its
		// right, which is also where it goes after each choice.
		firstPos = ((Component)((Component)this).transform.parent).transform.position;
		((Component)((Component)this).transform.parent).transform.position = firstPos + new Vector3(800, 0, 0);
		object component = ((Component)this).GetComponent(typeof(cursorConfirmArena));
		float x = ((Component)((Component)this).transform.parent).transform.position.x;
		((Component)this).transform.position = new Vector3(x, ((Component)this).transform.position.y, ((Component)this).transform.position.z);
		((Behaviour)component).enabled = false;
		standardConfirmPrompt.SetActive(true);
	}

	public virtual void Update()
	{
		if (!ControllerDisconnectedNotification.DialogOpen)
		{
			if (!canPush)
			{
				// Unscaled time keeps the cool-down and the cursor motion running even when
				// Time.timeScale is 0.
				canPushCount += 1 * Time.unscaledDeltaTime;
				if (!(canPushCount <= canPushWait))
				{
					canPushCount = 0;
					canPush = true;
					canPushWait = 0.4f;
				}
			}
			((Component)this).transform.position = Vector3.Lerp(((Component)this).transform.position, positions[currentPos], 20 * Time.unscaledDeltaTime);
			InputAmounts();
			Selects();
		}
	}

	public virtual void InputAmounts()
	{
		float num = 0f;
		// In challenge mode only the player in arcadeSlotOne controls the prompt; otherwise any
		// player can.
		num = ((!Globals.ChallengeMode) ? InputWrapper.GetMoveVerticalAllPlayers() : InputWrapper.GetMoveVertical(arenaSelectMenu.arcadeSlotOne));
		if (lockedOut)
		{
			num = 0;
		}
		// Going past 0.7 either way steps the slot once per push; with two slots, either direction
		// toggles between OK and cancel, and canMove re-arms inside ±0.7.
		if (!(num <= 0.7f) && canMove)
		{
			currentPos++;
			canMove = false;
			AudioSource.PlayClipAtPoint(menuUpDown, Vector3.zero, SfxManager.GetSoundVolume());
		}
		if (!(num >= -0.7f) && canMove)
		{
			currentPos--;
			canMove = false;
			AudioSource.PlayClipAtPoint(menuUpDown, Vector3.zero, SfxManager.GetSoundVolume());
		}
		if (currentPos > positions.Length - 1)
		{
			currentPos = 0;
		}
		if (currentPos < 0)
		{
			currentPos = positions.Length - 1;
		}
		if (!(num >= 0.7f) && !(num <= -0.7f))
		{
			canMove = true;
		}
		bool flag = false;
		flag = ((!Globals.ChallengeMode) ? InputWrapper.GetButtonUpAnyPlayer("Shoot") : InputWrapper.GetButtonUp("Shoot", arenaSelectMenu.arcadeSlotOne));
		if (lockedOut)
		{
			flag = false;
		}
		// A Shoot release counts only while canPush is set, and both choices swap the plate
		// renderer for its blink child.
		if (!(!flag || !canPush))
		{
			if (currentPos == okPosition)
			{
				lockedOut = true;
				canPush = false;
				canPushWait = 4;
				selectedYes = true;
				((Component)this.transform.Find("planeVertexGrab/Plane")).GetComponent<Renderer>().enabled = false;
				((Component)this.transform.Find("planeVertexGrab/playeBlink")).GetComponent<Renderer>().enabled = true;
				AudioSource.PlayClipAtPoint(menuSelect, Vector3.zero, SfxManager.GetSoundVolume());
			}
			if (currentPos == cancelPosition)
			{
				canPush = false;
				canPushWait = 4;
				selectedNo = true;
				((Component)this.transform.Find("planeVertexGrab/Plane")).GetComponent<Renderer>().enabled = false;
				((Component)this.transform.Find("planeVertexGrab/playeBlink")).GetComponent<Renderer>().enabled = true;
				AudioSource.PlayClipAtPoint(menuBack, Vector3.zero, SfxManager.GetSoundVolume());
			}
		}
	}

	public virtual void Selects()
	{
		// Timeline in unscaled seconds since OK: the window starts scaling down after 0.35, its
		// camera is hidden after 0.42, one swipe object spawns after 0.6, and the hand-off happens
		// after 1.3.
		if (selectedYes)
		{
			canMove = false;
			selectedYesCount += 1 * Time.unscaledDeltaTime;
			if (!(selectedYesCount <= 0.35f))
			{
				cursorLevelSelectScript.windowScaleDown = true;
			}
			if (!(selectedYesCount <= 0.42f))
			{
				((Component)cursorLevelSelectScript.windowCam).gameObject.active = false;
			}
			if (!(selectedYesCount <= 0.6f) && canMakeTransition)
			{
				canMakeTransition = false;
				UnityEngine.Object.Instantiate(swipeInObj, new Vector3(0, 130, 0), Quaternion.Euler(0, 0, 0));
			}
			// selectedYes is not cleared here, but disabling this component stops Update, so the
			// hand-off runs once. It parks the parent, then activates the sibling cursor under the
			// grandparent, locks it, takes it out of level-confirm mode and starts its DoDelay2
			// coroutine.
			if (!(selectedYesCount <= 1.3f))
			{
				object component = ((Component)this).GetComponent(typeof(cursorConfirmArena));
				((Component)((Component)this).transform.parent).transform.position = firstPos + new Vector3(800, 0, 0);
				currentPos = 0;
				((Behaviour)component).enabled = false;
				((Component)((Component)((Component)((Component)this).transform.parent).transform.parent).transform.Find("cursor")).gameObject.SetActive(true);
				((Behaviour)(menuCursor)((Component)((Component)((Component)((Component)this).transform.parent).transform.parent).transform.Find("cursor")).GetComponent(typeof(menuCursor))).enabled = true;
				((menuCursor)((Component)((Component)((Component)((Component)this).transform.parent).transform.parent).transform.Find("cursor")).GetComponent(typeof(menuCursor))).lockCursor = true;
				((menuCursor)((Component)((Component)((Component)((Component)this).transform.parent).transform.parent).transform.Find("cursor")).GetComponent(typeof(menuCursor))).forLevelConfirm = false;
				StartCoroutine(((menuCursor)((Component)((Component)((Component)((Component)this).transform.parent).transform.parent).transform.Find("cursor")).GetComponent(typeof(menuCursor))).DoDelay2());
			}
		}
		if (!selectedNo)
		{
			return;
		}
		canMove = false;
		selectNoCount += 1 * Time.unscaledDeltaTime;
		// After 0.7 seconds, cancel restores the plate, re-enables the sibling cursor, parks the
		// prompt, disables this component and has the level select cursor reset.
		if (!(selectNoCount <= 0.7f))
		{
			((Component)this.transform.Find("planeVertexGrab/Plane")).GetComponent<Renderer>().enabled = true;
			((Component)this.transform.Find("planeVertexGrab/playeBlink")).GetComponent<Renderer>().enabled = false;
			selectNoCount = 0;
			selectedNo = false;
			((Behaviour)(menuCursor)((Component)((Component)((Component)((Component)this).transform.parent).transform.parent).transform.Find("cursor")).GetComponent(typeof(menuCursor))).enabled = true;
			object component2 = ((Component)this).GetComponent(typeof(cursorConfirmArena));
			((Component)((Component)this).transform.parent).transform.position = firstPos + new Vector3(800, 0, 0);
			currentPos = 0;
			((Behaviour)component2).enabled = false;
			cursorLevelSelectScript.ResetCursor();
		}
	}
}
