/*
 * Drives one player's captain marker in the menus. Start records the base scales and sets the
 * initials text, falling back to a localized player label or the bot type name. It destroys the
 * object for players that are not enabled and, in challenge mode, for extra left-side players.
 * Each Update eases the marker into its slot, works out the captain level from the two captain
 * lists and shows one rank graphic through UpdateColors. It also shows only this side's graphics
 * group and turns the graphic toward the stick. In team-select mode Start returns early and ranks
 * refresh only when the level changes.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class playerMenusRenderCapt : MonoBehaviour
{
	public bool forTeamSelect;
	public bool lockRotation;
	public Transform graphicsLeft;
	public Transform graphicsRight;
	public Transform graphicLeft1;
	public Transform graphicLeft2;
	public Transform graphicLeft3;
	public Transform graphicRight1;
	public Transform graphicRight2;
	public Transform graphicRight3;
	public Transform graphicsJunk;
	public bool leftSide = true;
	public int myWhichPlayer = 1;
	private Vector3 firstScale;
	public Vector3 leftStickDir;
	private bool firstTurn = true;
	public Transform initialsObj;
	private bool countingDown = true;
	private float countingDownCount;
	private Vector3 firstScaleOverall;
	private bool canScale;
	public float scaleSpeed = 2.6f;
	private float canScaleCounter;
	private float scaleAmount;
	private int lastCaptainLevel;

	public virtual void OnEnable()
	{
		// In team-select mode the facing is reset on every enable. Locked rotation adds a
		// 180-degree turn about X, and TurnPlayerGraphic never changes it afterward because it
		// returns early when lockRotation is set.
		if (forTeamSelect)
		{
			if (!lockRotation)
			{
				graphicsJunk.transform.localRotation = Quaternion.Euler((float)0, (float)270, (float)270);
			}
			else
			{
				graphicsJunk.transform.localRotation = Quaternion.Euler((float)180, (float)270, (float)270);
			}
		}
	}

	public virtual void Start()
	{
		// Both scales are captured before the team-select early return, so Update can restore
		// graphicsLeft's original scale onto whichever side is active.
		firstScaleOverall = transform.localScale;
		firstScale = graphicsLeft.transform.localScale;
		if (forTeamSelect)
		{
			return;
		}
		((TextMesh)initialsObj.GetComponent(typeof(TextMesh))).text = Globals.GetPlayerInitials(myWhichPlayer);
		// Empty initials fall back to the localized "player" word, a space and the 1-based player
		// number.
		if (((TextMesh)initialsObj.GetComponent(typeof(TextMesh))).text == string.Empty)
		{
			((TextMesh)initialsObj.GetComponent(typeof(TextMesh))).text = LocalizationManager.Instance().GetLocalizedWordForKey("player") + " " + myWhichPlayer;
		}
		// A bot's type name overrides any text above; the 1-based player number is shifted to
		// index playerBehavior.
		if (MotherBrain.IsBotControlled(myWhichPlayer))
		{
			((TextMesh)initialsObj.GetComponent(typeof(TextMesh))).text = MotherBrain.BotTypes()[MotherBrain.playerBehavior[myWhichPlayer - 1]];
		}
		// The text scaler is refreshed only after the text is final.
		if (initialsObj.GetComponent(typeof(textScale)) != null)
		{
			((textScale)initialsObj.GetComponent(typeof(textScale))).Refresh();
		}
		if (!Globals.TempEnabledPlayersHold[myWhichPlayer - 1])
		{
			// Destroy takes effect at the end of the frame, so the rest of Start still runs.
			UnityEngine.Object.Destroy(this.gameObject);
		}
		// Integer division splits the slots: with 4 players, slots 0 and 1 are left; with 3
		// players, 3/2 is 1, so only slot 0 is left.
		leftSide = (Globals.WhichPlayerSlot[myWhichPlayer - 1]) < (Globals.numberOfPlayers / (2));
		// In challenge mode with no second arcade slot, every left-side player except
		// arcadeSlotOne is removed.
		if ((Globals.ChallengeMode && (arenaSelectMenu.arcadeSlotTwo == -1)) && ((myWhichPlayer != arenaSelectMenu.arcadeSlotOne) && leftSide))
		{
			UnityEngine.Object.Destroy(this.gameObject);
		}
	}

	public virtual void Update()
	{
		float delta;
		if (!forTeamSelect)
		{
			// Unscaled time keeps the menu animation running while the time scale is zero.
			delta = Time.unscaledDeltaTime;
			canScaleCounter += 1 * delta;
			if (!(canScaleCounter <= (float)0.7))
			{
				canScale = true;
			}
			scaleAmount += scaleSpeed * delta;
			if (countingDown)
			{
				// During the first second the marker is snapped each frame to its slot position,
				// moved 1.2 toward negative z. The range check skips slots outside
				// PgramsPositions.
				if ((Globals.WhichPlayerSlot[myWhichPlayer - 1]) >= 0 && (Globals.WhichPlayerSlot[myWhichPlayer - 1]) < Globals.PgramsPositions.Length)
				{
					transform.position = Globals.PgramsPositions[Globals.WhichPlayerSlot[myWhichPlayer - 1]] + new Vector3((float)0, (float)0, -1.2f);
				}
				countingDownCount += 1 * delta;
				if (!(countingDownCount <= 1))
				{
					countingDownCount = 0;
					countingDown = false;
				}
			}
		}
		// The higher position across both captain lists, plus one, gives the captain level. For
		// example, index 2 in the right list gives level 3. Only levels 1 to 3 light a rank
		// graphic in UpdateColors.
		int captainLevel = Mathf.Max(controllerSlider.IndexOf(Globals.captainListLeft, myWhichPlayer), controllerSlider.IndexOf(Globals.captainListRight, myWhichPlayer)) + 1;
		// Outside team select a coroutine starts every frame. In team select it starts only on a
		// level change, so the pop sound plays once per change; lastCaptainLevel starts at 0, so
		// the first level of 1 or more triggers it.
		if (!forTeamSelect || captainLevel != lastCaptainLevel)
		{
			StartCoroutine(UpdateColors(captainLevel));
		}
		lastCaptainLevel = captainLevel;
		if (leftSide)
		{
			// The inactive side's group is collapsed to zero scale rather than disabled.
			graphicsLeft.transform.localScale = firstScale;
			graphicsRight.transform.localScale = Vector3.zero;
		}
		if (!leftSide)
		{
			graphicsLeft.transform.localScale = Vector3.zero;
			graphicsRight.transform.localScale = firstScale;
		}
		TurnPlayerGraphic();
	}

	public virtual IEnumerator UpdateColors(int captainLevel)
	{
		if (forTeamSelect)
		{
			// The delay staggers the pops by player: player 3 waits 0.51 seconds of scaled time.
			yield return new WaitForSeconds(myWhichPlayer * (float)0.17);
		}
		if (forTeamSelect)
		{
			GetComponentInChildren<wobbleGeneral>().amountTemp = (float)0.1;
			MenuAudioSource.PlayLittlePop();
		}

		// All six renderers are hidden first, so at most one rank graphic is visible.
		graphicLeft1.GetComponent<Renderer>().enabled = false;
		graphicLeft2.GetComponent<Renderer>().enabled = false;
		graphicLeft3.GetComponent<Renderer>().enabled = false;
		graphicRight1.GetComponent<Renderer>().enabled = false;
		graphicRight2.GetComponent<Renderer>().enabled = false;
		graphicRight3.GetComponent<Renderer>().enabled = false;

		if (leftSide)
		{
			if (captainLevel == 1)
			{
				graphicLeft1.GetComponent<Renderer>().enabled = true;
			}
			else if (captainLevel == 2)
			{
				graphicLeft2.GetComponent<Renderer>().enabled = true;
			}
			else if (captainLevel == 3)
			{
				graphicLeft3.GetComponent<Renderer>().enabled = true;
			}
		}
		if (!leftSide)
		{
			if (captainLevel == 1)
			{
				graphicRight1.GetComponent<Renderer>().enabled = true;
			}
			else if (captainLevel == 2)
			{
				graphicRight2.GetComponent<Renderer>().enabled = true;
			}
			else if (captainLevel == 3)
			{
				graphicRight3.GetComponent<Renderer>().enabled = true;
			}
		}
	}

	public virtual void TurnPlayerGraphic()
	{
		// Networked games, bots and locked rotation leave the facing untouched.
		if (Globals.UnetMultiplayer || MotherBrain.IsBotControlled(myWhichPlayer) || lockRotation)
		{
			return;
		}
		leftStickDir = new Vector3(InputWrapper.GetMoveHorizontal(myWhichPlayer), (float)0, InputWrapper.GetMoveVertical(myWhichPlayer));
		// A nearly pure vertical input (x between -0.1 and 0.1) gets x forced to 0.01. The next
		// check does the same for z on nearly pure horizontal input.
		if (leftStickDir.z != 0 && (!(leftStickDir.x >= (float)0.1)) && (!(leftStickDir.x <= (float)(-0.1))))
		{
			leftStickDir.x = (float)0.01;
		}
		if (leftStickDir.x != 0 && (!(leftStickDir.z >= (float)0.1)) && (!(leftStickDir.z <= (float)(-0.1))))
		{
			leftStickDir.z = (float)0.01;
		}
		float curMag = Mathf.Clamp(leftStickDir.magnitude, (float)0, (float)1);
		leftStickDir = leftStickDir.normalized*curMag;
		leftStickDir.y = 0;
		// With no input the target is the current forward, so the Lerp holds still instead of
		// heading toward zero.
		if (leftStickDir.normalized == Vector3.zero)
		{
			leftStickDir = graphicsJunk.transform.forward;
		}
		graphicsJunk.transform.forward = Vector3.Lerp(graphicsJunk.transform.forward, leftStickDir.normalized, 15 * Time.unscaledDeltaTime);
		if (firstTurn && !forTeamSelect)
		{
			firstTurn = false;
			// On the first turn outside team select, forward's z is forced to -1 so the graphic
			// starts facing negative z.
			graphicsJunk.transform.forward = new Vector3(graphicsJunk.transform.forward.x, graphicsJunk.transform.forward.y, -1);
		}
	}

	public playerMenusRenderCapt()
	{
	}
}
