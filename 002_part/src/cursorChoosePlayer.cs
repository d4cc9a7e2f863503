/*
 * Drives one player's menu cursor, which moves between fixed slots: slot 0 scrolls a vertical list
 * of built-in names followed by saved initials, and slot 1 backs out. Start builds that list and
 * highlights the player's current or previous initials. Update reads input only while this menu is
 * active and no child menu is open, steps the slot and name indices one push at a time, animates
 * the list, and then lets Selects run the pending menu hand-off. Pressing Shoot sets one of three
 * select flags, and that flag's transition fires after 0.7 seconds.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class cursorChoosePlayer : MonoBehaviour
{
	/// <summary>
	/// When true, Update leaves the left and right graphics renderers untouched.
	/// </summary>
	public bool bMode;

	public Transform[] nameObjects;

	/// <summary>
	/// Index into nameObjects of the highlighted name; NameSelect keeps it between 0 and
	/// nameObjects.Length - 1, and choosing index 0 opens initials entry instead of picking a name.
	/// </summary>
	public int currentNamePos;

	/// <summary>
	/// Debounce for name scrolling: cleared after one step and set again only once the vertical
	/// axis is back within ±0.2.
	/// </summary>
	public bool resetVert;

	/// <summary>
	/// True while the initials menu opened from this cursor is up; it blocks input and stops Update
	/// from restoring the collapsed scale.
	/// </summary>
	public bool nextMenuActive;

	public int whichPlayer;

	/// <summary>
	/// Local positions of the cursor slots; currentPos indexes this array and wraps at both ends.
	/// </summary>
	public Vector3[] positions;

	/// <summary>
	/// Lerp rate per second; 10 at 60 fps moves the cursor about 0.17 of the remaining distance
	/// each frame.
	/// </summary>
	public int mySpeed;

	public teamPick teamPickScript;

	public sliderTeamPick sliderScript;

	public sliderTeamPickB sliderScriptB;

	public menuActive menuActiveScript;

	public menuActive prevMenuActiveScript;

	public menuActive menuActiveReady;

	public menuActive initialsMenuActive;

	public cursorSignIn prevCursorScript;

	public Transform graphicsLeft;

	public Transform graphicsRight;

	public Transform cursorGraphicsLeft;

	public Transform cursorGraphicsRight;

	public Transform selectLeft;

	public Transform selectRight;

	public Transform textStuff;

	public Transform readyInitials;

	private Vector3 readyInitialsPos;

	public menuActive menuYesSelectScript;

	private bool isActive;

	private bool leftSide;

	/// <summary>
	/// Axis value for slot moves; it is only refreshed while the cursor sits on slot 1, so on slot
	/// 0 it keeps its last reading.
	/// </summary>
	private float posAdder;

	/// <summary>
	/// Axis value read on every active frame and used for name scrolling.
	/// </summary>
	private float vertPosAdder;

	private float keyXAxis;

	private float keyYAxis;

	private string whichKeyRight;

	private string whichKeyLeft;

	private string whichKeyUp;

	private string whichKeyDown;

	/// <summary>
	/// Current slot; InputAmounts treats 0 as the name list and 1 as the back option.
	/// </summary>
	private int currentPos;

	/// <summary>
	/// Debounce for slot moves, re-armed when posAdder is within ±0.2.
	/// </summary>
	private bool reset;

	/// <summary>
	/// Select flags: select0 confirms a name, select0B opens initials entry and select1 backs out;
	/// while any of them is set, slot and name moves are ignored.
	/// </summary>
	private bool select0;

	private bool select0B;

	private bool select1;

	private bool select2;

	/// <summary>
	/// Seconds since a select flag was set; all three flags share it, and it returns to 0 when a
	/// transition fires.
	/// </summary>
	private float selectCount;

	/// <summary>
	/// Captured in Start so Update can restore the y scale that the select0B transition collapses
	/// to 0.
	/// </summary>
	private Vector3 scaleHolder;

	private Vector3 scaleHolderText;

	/// <summary>
	/// Count of names set on nameObjects before Start; the entries after it hold saved initials.
	/// </summary>
	private int numberOfBuiltinNames;

	/// <summary>
	/// Blocks name scrolling for 0.5 seconds after a slot move, so the same stick push cannot also
	/// change the name.
	/// </summary>
	private bool canDoNames;

	private float canDoNamesCount;

	private AudioClip menuSelect;

	private AudioClip menuBack;

	private AudioClip menuUpDown;

	public cursorChoosePlayer()
	{
		resetVert = true;
		whichPlayer = 1;
		mySpeed = 10;
		leftSide = true;
		currentPos = 1;
		reset = true;
		canDoNames = true;
	}

	public virtual void Start()
	{
		menuSelect = SfxManager.Instance().menuSelect;
		menuBack = SfxManager.Instance().menuBack;
		menuUpDown = SfxManager.Instance().menuUpDown;
		// Kept so Selects can put readyInitials back at this local position each time a name is
		// confirmed.
		readyInitialsPos = ((Component)readyInitials).transform.localPosition;
		numberOfBuiltinNames = nameObjects.Length;
		// The player number comes from the team pick script; InputWrapper and Globals are queried
		// with it.
		whichPlayer = teamPickScript.whichPlayer;
		if (whichPlayer == 1)
		{
			whichKeyRight = "playerOneRight";
			whichKeyLeft = "playerOneLeft";
			whichKeyUp = "playerOneThrust";
			whichKeyDown = "playerOneReverse";
		}
		if (whichPlayer == 2)
		{
			whichKeyRight = "playerTwoRight";
			whichKeyLeft = "playerTwoLeft";
			whichKeyUp = "playerTwoThrust";
			whichKeyDown = "playerTwoReverse";
		}
		if (whichPlayer == 3)
		{
			whichKeyRight = "playerThreeRight";
			whichKeyLeft = "playerThreeLeft";
			whichKeyUp = "playerThreeThrust";
			whichKeyDown = "playerThreeReverse";
		}
		if (whichPlayer == 4)
		{
			whichKeyRight = "playerFourRight";
			whichKeyLeft = "playerFourLeft";
			whichKeyUp = "playerFourThrust";
			whichKeyDown = "playerFourReverse";
		}
		if (whichPlayer == 5)
		{
			whichKeyRight = "playerFiveRight";
			whichKeyLeft = "playerFiveLeft";
			whichKeyUp = "playerFiveThrust";
			whichKeyDown = "playerFiveReverse";
		}
		if (whichPlayer == 6)
		{
			whichKeyRight = "playerSixRight";
			whichKeyLeft = "playerSixLeft";
			whichKeyUp = "playerSixThrust";
			whichKeyDown = "playerSixReverse";
		}
		((Component)this).transform.localPosition = positions[0];
		scaleHolder = ((Component)this).transform.localScale;
		scaleHolderText = ((Component)textStuff).transform.localScale;
		// SynchChosenNameWithSelection calls FillNameObjectList again; that second pass finds the
		// clones from the first one already in place and only rewrites their text.
		FillNameObjectList();
		SynchChosenNameWithSelection();
	}

	/// <summary>
	/// Extends nameObjects with one TextMesh entry per saved initials string, placed after the
	/// built-in names. Slots that are still null are filled by cloning nameObjects[0] under the
	/// same parent, and slots carried over from an earlier call are reused. Example: 3 built-in
	/// names and 2 saved initials give an array of 5, where indices 3 and 4 show initialsList[0]
	/// and initialsList[1].
	/// </summary>
	public virtual void FillNameObjectList()
	{
		UnityScript.Lang.Array initialsList = initialsSelector.GetInitialsList();
		Transform nameObject = nameObjects[0];
		Transform[] array = new Transform[numberOfBuiltinNames + initialsList.Count];
		nameObjects.CopyTo(array, 0);
		for (int i = numberOfBuiltinNames; i < array.Length; i++)
		{
			if (array[i] == (UnityEngine.Object)null)
			{
				array[i] = (Transform)(object)UnityEngine.Object.Instantiate((UnityEngine.Object)nameObject, nameObject.position, nameObject.rotation);
				array[i].parent = nameObject.parent;
			}
			TextMesh textMesh = (TextMesh)(object)((Component)array[i]).GetComponent(typeof(TextMesh));
			textMesh.text = initialsList[i - numberOfBuiltinNames].ToString();
		}
		nameObjects = array;
	}

	/// <summary>
	/// Points currentNamePos at the first entry whose text equals the player's current initials, or
	/// the old initials when the current ones are null or empty; if no entry matches,
	/// currentNamePos keeps its value.
	/// </summary>
	public virtual void SynchChosenNameWithSelection()
	{
		FillNameObjectList();
		string text = Globals.GetOldInitials(whichPlayer);
		if (Globals.GetPlayerInitials(whichPlayer) != string.Empty && Globals.GetPlayerInitials(whichPlayer) != null)
		{
			text = Globals.GetPlayerInitials(whichPlayer);
		}
		for (int i = 0; i < nameObjects.Length; i++)
		{
			if ((((Component)nameObjects[i]).GetComponent(typeof(TextMesh)) as TextMesh).text == text)
			{
				currentNamePos = i;
				break;
			}
		}
	}

	public virtual void Update()
	{
		// Active state and side are re-read every frame from the menu and slider scripts.
		isActive = menuActiveScript.isActive;
		leftSide = sliderScriptB.leftSide;
		// Restores the y scale collapsed by the select0B transition once nextMenuActive has been
		// cleared.
		if (!nextMenuActive && (((Component)this).transform.localScale.y != scaleHolder.y || ((Component)textStuff).transform.localScale.y != scaleHolderText.y))
		{
			((Component)this).transform.localScale = new Vector3(((Component)this).transform.localScale.x, scaleHolder.y, ((Component)this).transform.localScale.z);
			((Component)textStuff).transform.localScale = new Vector3(((Component)textStuff).transform.localScale.x, scaleHolderText.y, ((Component)textStuff).transform.localScale.z);
		}
		// Shows the left or right variant of the panel and cursor graphics to match the slider
		// side; each branch runs only while the wanted renderer is off, so it switches once per
		// side change.
		if (!bMode && leftSide && !((Component)graphicsLeft).GetComponent<Renderer>().enabled)
		{
			((Component)graphicsLeft).GetComponent<Renderer>().enabled = true;
			((Component)graphicsRight).GetComponent<Renderer>().enabled = false;
			((Component)cursorGraphicsLeft).GetComponent<Renderer>().enabled = true;
			((Component)cursorGraphicsRight).GetComponent<Renderer>().enabled = false;
		}
		if (!bMode && !leftSide && !((Component)graphicsRight).GetComponent<Renderer>().enabled)
		{
			((Component)graphicsLeft).GetComponent<Renderer>().enabled = false;
			((Component)graphicsRight).GetComponent<Renderer>().enabled = true;
			((Component)cursorGraphicsLeft).GetComponent<Renderer>().enabled = false;
			((Component)cursorGraphicsRight).GetComponent<Renderer>().enabled = true;
		}
		if (isActive && !nextMenuActive)
		{
			InputAmounts();
		}
		// An axis value below -0.5 moves to the next slot and one above 0.5 to the previous slot,
		// one step per push and not while a selection is pending. Example: with two positions, a
		// step from slot 1 gives 2, which wraps to 0.
		if (!(posAdder >= -0.5f) && reset && !select1 && !select0 && !select0B)
		{
			currentPos++;
			reset = false;
			canDoNames = false;
			AudioSource.PlayClipAtPoint(menuUpDown, Vector3.zero, SfxManager.GetSoundVolume());
		}
		if (!(posAdder <= 0.5f) && reset && !select1 && !select0 && !select0B)
		{
			currentPos--;
			reset = false;
			canDoNames = false;
			AudioSource.PlayClipAtPoint(menuUpDown, Vector3.zero, SfxManager.GetSoundVolume());
		}
		// Cool-down started by a slot move; after 0.5 seconds name scrolling is allowed again.
		if (!canDoNames)
		{
			canDoNamesCount += 1 * Time.deltaTime;
			if (!(canDoNamesCount <= 0.5f))
			{
				canDoNamesCount = 0;
				canDoNames = true;
			}
		}
		if (currentPos > positions.Length - 1)
		{
			currentPos = 0;
		}
		if (currentPos < 0)
		{
			currentPos = positions.Length - 1;
		}
		if (!(posAdder >= 0.2f) && !(posAdder <= -0.2f))
		{
			reset = true;
		}
		// NameSelect runs before the position lerp, so a step out of the name list to slot 1
		// already changes this frame's target.
		NameSelect();
		((Component)this).transform.localPosition = Vector3.Lerp(((Component)this).transform.localPosition, positions[currentPos], mySpeed * Time.deltaTime);
		// Selects runs last, so a flag set by this frame's input starts its 0.7 second timer in
		// the same frame.
		Selects();
	}

	/// <summary>
	/// Reads this player's stick and Shoot release. No Shoot branch changes currentPos, so each
	/// press sets exactly one flag: slot 1 backs out, slot 0 on a name stores it in Globals at
	/// once, and slot 0 on entry 0 opens initials entry.
	/// </summary>
	public virtual void InputAmounts()
	{
		if (currentPos == 1)
		{
			posAdder = InputWrapper.GetMoveVertical(whichPlayer);
		}
		vertPosAdder = InputWrapper.GetMoveVertical(whichPlayer);
		if (InputWrapper.GetButtonUp("Shoot", whichPlayer))
		{
			if (currentPos == 1)
			{
				if (leftSide)
				{
					((Component)selectLeft).GetComponent<Renderer>().enabled = true;
				}
				else
				{
					((Component)selectRight).GetComponent<Renderer>().enabled = true;
				}
				select1 = true;
				AudioSource.PlayClipAtPoint(menuBack, Vector3.zero, SfxManager.GetSoundVolume());
			}
			if (currentPos == 0 && currentNamePos != 0)
			{
				if (leftSide)
				{
					((Component)selectLeft).GetComponent<Renderer>().enabled = true;
				}
				else
				{
					((Component)selectRight).GetComponent<Renderer>().enabled = true;
				}
				select0 = true;
				AudioSource.PlayClipAtPoint(menuSelect, Vector3.zero, SfxManager.GetSoundVolume());
				Globals.SetPlayerInitials(whichPlayer, GetSelectedInitials());
			}
			if (currentPos == 0 && currentNamePos == 0)
			{
				if (leftSide)
				{
					((Component)selectLeft).GetComponent<Renderer>().enabled = true;
				}
				else
				{
					((Component)selectRight).GetComponent<Renderer>().enabled = true;
				}
				select0B = true;
				AudioSource.PlayClipAtPoint(menuSelect, Vector3.zero, SfxManager.GetSoundVolume());
			}
		}
	}

	/// <summary>
	/// Text of the highlighted entry; each nameObjects entry is expected to carry a TextMesh.
	/// </summary>
	public virtual string GetSelectedInitials()
	{
		return (((Component)nameObjects[currentNamePos]).GetComponent(typeof(TextMesh)) as TextMesh).text;
	}

	/// <summary>
	/// Carries out the pending transition once selectCount passes 0.7 seconds, then clears that
	/// flag and hides the select highlights.
	/// </summary>
	public virtual void Selects()
	{
		if (select1)
		{
			print("selected one");
			print("selected 1");
			selectCount += 1 * Time.deltaTime;
			if (!(selectCount <= 0.7f))
			{
				selectCount = 0;
				// Backing out hands control to the previous menu and its cursor, and leaves this
				// cursor on slot 0 for its next use.
				menuActiveScript.isActive = false;
				prevMenuActiveScript.isActive = true;
				prevCursorScript.nextMenuActive = false;
				((Component)selectLeft).GetComponent<Renderer>().enabled = false;
				((Component)selectRight).GetComponent<Renderer>().enabled = false;
				currentPos = 0;
				select1 = false;
			}
		}
		if (select0)
		{
			print("selected 0");
			print("selected 0");
			selectCount += 1 * Time.deltaTime;
			if (!(selectCount <= 0.7f))
			{
				selectCount = 0;
				((Component)selectLeft).GetComponent<Renderer>().enabled = false;
				((Component)selectRight).GetComponent<Renderer>().enabled = false;
				select0 = false;
				// Confirming a name opens the ready menu 1.5 units right of the cursor, closes
				// this menu and the previous one, and copies the chosen text onto readyInitials.
				menuActiveReady.isActive = true;
				sliderScriptB.zeroScale = true;
				menuActiveReady.newPos = ((Component)this).transform.position + new Vector3(1.5f, 0, 0);
				menuActiveScript.isActive = false;
				prevCursorScript.nextMenuActive = false;
				prevMenuActiveScript.isActive = false;
				((TextMesh)(object)((Component)readyInitials).GetComponent(typeof(TextMesh))).text = ((TextMesh)(object)((Component)nameObjects[currentNamePos]).GetComponent(typeof(TextMesh))).text;
				((Component)readyInitials).transform.localPosition = readyInitialsPos;
			}
		}
		if (select0B)
		{
			print("selected 0B");
			selectCount += 1 * Time.deltaTime;
			if (!(selectCount <= 0.7f))
			{
				selectCount = 0;
				((Component)selectLeft).GetComponent<Renderer>().enabled = false;
				((Component)selectRight).GetComponent<Renderer>().enabled = false;
				select0B = false;
				// Opening initials entry leaves this menu active but sets nextMenuActive and
				// squashes the cursor and text to zero height until nextMenuActive is cleared.
				initialsMenuActive.isActive = true;
				initialsMenuActive.newPos = ((Component)this).transform.position + new Vector3(3.2f, 0, -2);
				nextMenuActive = true;
				((Component)this).transform.localScale = new Vector3(((Component)this).transform.localScale.x, 0, ((Component)this).transform.localScale.z);
				((Component)textStuff).transform.localScale = new Vector3(((Component)textStuff).transform.localScale.x, 0, ((Component)textStuff).transform.localScale.z);
			}
		}
	}

	/// <summary>
	/// Scrolls the list while the cursor is on slot 0: a negative axis value lowers the index and a
	/// positive one raises it. Going below 0 clamps the index to 0 and moves the cursor to slot 1,
	/// and going past the end clamps it to the last entry.
	/// </summary>
	public virtual void NameSelect()
	{
		if (!(vertPosAdder >= -0.5f) && resetVert && currentPos == 0 && canDoNames && !select1 && !select0 && !select0B)
		{
			currentNamePos--;
			resetVert = false;
			AudioSource.PlayClipAtPoint(menuUpDown, Vector3.zero, SfxManager.GetSoundVolume());
		}
		if (!(vertPosAdder <= 0.5f) && resetVert && currentPos == 0 && canDoNames && !select1 && !select0 && !select0B)
		{
			currentNamePos++;
			resetVert = false;
			AudioSource.PlayClipAtPoint(menuUpDown, Vector3.zero, SfxManager.GetSoundVolume());
		}
		if (currentNamePos > nameObjects.Length - 1)
		{
			currentNamePos = nameObjects.Length - 1;
		}
		if (currentNamePos < 0)
		{
			currentNamePos = 0;
			currentPos++;
		}
		if (!(vertPosAdder >= 0.2f) && !(vertPosAdder <= -0.2f))
		{
			resetVert = true;
		}
		// Lays the list out around the highlighted entry, with each entry's y easing toward
		// (currentNamePos - i + 0.2) * 25. Example: with currentNamePos 3, entry 3 heads for y 5
		// and entry 2 for y 30.
		for (int i = 0; i < nameObjects.Length; i++)
		{
			int num = currentNamePos - i;
			float num2 = Mathf.Lerp(((Component)nameObjects[i]).transform.localPosition.y, (num + 0.2f) * 25, 15 * Time.deltaTime);
			((Component)nameObjects[i]).transform.localPosition = new Vector3(((Component)nameObjects[i]).transform.localPosition.x, num2, ((Component)nameObjects[i]).transform.localPosition.z);
			if (num != 0 && num != 1 && num != -1)
			{
				((Component)nameObjects[i]).transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
			}
			// The highlighted entry is fully opaque and grows toward scale 0.8, its two neighbours
			// fade to alpha 0.7 and ease to scale 0.5, and every other entry gets alpha 0 and
			// scale 0.5 at once.
			colorScript colorScript2 = (colorScript)((Component)nameObjects[i]).GetComponent(typeof(colorScript));
			colorScript2.myAlphaOverride = 0;
			if (num < 2 && num > -2)
			{
				if (num == 1 || num == -1)
				{
					colorScript2.myAlphaOverride = 0.7f;
					((Component)nameObjects[i]).transform.localScale = Vector3.Lerp(((Component)nameObjects[i]).transform.localScale, new Vector3(0.5f, 0.5f, 0.5f), 10 * Time.deltaTime);
				}
				if (num == 0)
				{
					colorScript2.myAlphaOverride = 1;
					((Component)nameObjects[i]).transform.localScale = Vector3.Lerp(((Component)nameObjects[i]).transform.localScale, new Vector3(0.8f, 0.8f, 0.8f), 10 * Time.deltaTime);
				}
			}
		}
	}
}
