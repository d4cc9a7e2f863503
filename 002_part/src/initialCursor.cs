/*
 * Drives a per-player initials entry menu: a cursor steps across slots, vertical input cycles the
 * letter in the first three slots, and a Shoot release opens a yes/no prompt. Update reads input
 * only while the menu is active, moves both cursors, then hands off to PickYesNo or FirstPick
 * depending on the confirmYesNo and firstPick flags. Confirming yes joins the three letters,
 * stores them through Globals and initialsSelector, and starts a 0.7 second OK blink in
 * PickSomething that ends by deactivating this menu and handing control back to prevMenu. Choosing
 * no closes the menu at once without storing anything.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class initialCursor : MonoBehaviour
{
    public int whichPlayer = 1;
    public sliderTeamPick teamPickScript;
    public sliderTeamPickB teamPickScriptB;
    public Transform okObj;
    public menuActive myMenuActive;
    public cursorChoosePlayer prevMenu;
    /// <summary>
    /// reset and yReset are edge latches: each allows one step per push and is rearmed once its
    /// axis returns inside ±0.2.
    /// </summary>
    private bool reset = true;
    private bool yReset = true;
    /// <summary>
    /// Index into positions; Update wraps it so it stays between 0 and positions.Length - 1.
    /// </summary>
    private int currentPos;
    public Vector3[] positions;
    public letterChooser[] letterChoosers;
    /// <summary>
    /// Last axis readings; they keep their old values while the menu is inactive because
    /// InputAmounts is skipped then.
    /// </summary>
    private float posAdder;
    private float keyXAxis;
    private float yAxis;
    private string whichKeyRight;
    private string whichKeyLeft;
    private string whichKeyUp;
    private string whichKeyDown;
    private bool selectOk;
    private float selectCount;
    public Transform secondCursor;
    private Vector3 secondCursorPos;
    /// <summary>
    /// True targets the yes spot at secondCursorPos; false targets 5 units further left on x.
    /// </summary>
    private bool secondCursorLeft = true;
    /// <summary>
    /// confirmYesNo marks the prompt phase and firstPick the letter-editing phase; the code sets
    /// one whenever it clears the other.
    /// </summary>
    private bool confirmYesNo;
    private bool firstPick = true;
    private float yesNoBlinkCount;
    /// <summary>
    /// True during the 0.7 second blink after a yes/no answer; while it or selectOk is set, all
    /// cursor and letter input is ignored.
    /// </summary>
    private bool pickedYesOrNo;
    private bool pickSomething;
	/// <summary>
	/// buttonPushed locks out Shoot for 0.5 seconds after each accepted release, so one press
	/// cannot advance two phases.
	/// </summary>
	private bool buttonPushed;
	private float buttonPushedCount;
	
	private Vector3 firstPos;
	AudioClip menuSelect;
	AudioClip menuBack;
	AudioClip menuUpDown;
	
	public virtual void Start()
	{
		menuSelect = SfxManager.Instance().menuSelect;
		menuBack = SfxManager.Instance().menuBack;
		menuUpDown = SfxManager.Instance().menuUpDown;
		// The prompt's parent sits at firstPos while asking; at other times it is placed 200 units
		// further along local z.
		firstPos = new Vector3(8.3f, -40.3f, -19.4f);
        secondCursor.transform.parent.transform.localPosition = firstPos + new Vector3(0, 0, 200);
        // The second cursor's starting x becomes the yes position.
        secondCursorPos = secondCursor.transform.localPosition;
        // A player number outside 1 to 6 matches none of the branches below and leaves the four
        // key names null.
        whichPlayer = (int)teamPickScriptB.whichPlayer;
        if (whichPlayer == 1)
        {
            whichKeyRight="playerOneRight";
            whichKeyLeft="playerOneLeft";
            whichKeyUp="playerOneThrust";
            whichKeyDown="playerOneReverse";
        }
        if (whichPlayer == 2)
        {
            whichKeyRight="playerTwoRight";
            whichKeyLeft="playerTwoLeft";
            whichKeyUp="playerTwoThrust";
            whichKeyDown="playerTwoReverse";
        }
        if (whichPlayer == 3)
        {
            whichKeyRight="playerThreeRight";
            whichKeyLeft="playerThreeLeft";
            whichKeyUp="playerThreeThrust";
            whichKeyDown="playerThreeReverse";
        }
        if (whichPlayer == 4)
        {
            whichKeyRight="playerFourRight";
            whichKeyLeft="playerFourLeft";
            whichKeyUp="playerFourThrust";
            whichKeyDown="playerFourReverse";
        }
        if (whichPlayer == 5)
        {
            whichKeyRight="playerFiveRight";
            whichKeyLeft="playerFiveLeft";
            whichKeyUp="playerFiveThrust";
            whichKeyDown="playerFiveReverse";
        }
        if (whichPlayer == 6)
        {
            whichKeyRight="playerSixRight";
            whichKeyLeft="playerSixLeft";
            whichKeyUp="playerSixThrust";
            whichKeyDown="playerSixReverse";
        }
    }

    public virtual void Update()
    {
		// At 60 fps, about 31 frames of 0.0167 s pass before buttonPushedCount exceeds 0.5 and the
		// lockout clears.
		if(buttonPushed)
		{
			buttonPushedCount = Time.deltaTime + buttonPushedCount;
			if(buttonPushedCount > 0.5f)
			{
				buttonPushedCount = 0;
				buttonPushed = false;
			}
		}
		
		if(myMenuActive.isActive)
        {
            InputAmounts();
        }
        // A push past -0.5 advances currentPos by one and a push past +0.5 moves it back; in the
        // prompt, either direction just flips between yes and no.
        if (posAdder < -0.5f && reset && !pickedYesOrNo && !selectOk)
        {
            if (!confirmYesNo)
            {
                currentPos = currentPos + 1;
            }
            reset = false;
            if (confirmYesNo)
            {
                secondCursorLeft = !secondCursorLeft;
            }
            AudioSource.PlayClipAtPoint(menuUpDown, Vector3.zero, SfxManager.GetSoundVolume());
        }
        if (posAdder > 0.5f && reset && !pickedYesOrNo && !selectOk)
        {
            if (!confirmYesNo)
            {
                currentPos = currentPos - 1;
            }
            reset = false;
            if (confirmYesNo)
            {
                secondCursorLeft = !secondCursorLeft;
            }
            AudioSource.PlayClipAtPoint(menuUpDown, Vector3.zero, SfxManager.GetSoundVolume());
        }
        // Wraparound: with four positions, stepping to 4 returns to 0 and stepping to -1 goes to
        // 3.
        if (currentPos > positions.Length - 1)
        {
            currentPos = 0;
        }
        if (currentPos < 0)
        {
            currentPos = positions.Length - 1;
        }
        if (posAdder < 0.2f && posAdder > -0.2f)
        {
            reset = true;
        }
        // Down calls Previous and up calls Next on the highlighted chooser; only slots 0 to 2 have
        // choosers, so currentPos 3 or more ignores vertical input.
        if (yAxis < -0.5f && firstPick && !pickedYesOrNo && !selectOk)
        {
            if (yReset && currentPos < 3)
            {
				AudioSource.PlayClipAtPoint(menuUpDown, Vector3.zero, SfxManager.GetSoundVolume());
                letterChoosers[currentPos].Previous();
                yReset = false;
            }
        }
        else
        {
            if (yAxis > 0.5f && firstPick && !pickedYesOrNo && !selectOk)
            {
                if (yReset && currentPos < 3)
                {
					AudioSource.PlayClipAtPoint(menuUpDown, Vector3.zero, SfxManager.GetSoundVolume());
                    letterChoosers[currentPos].Next();
                    yReset = false;
                }
            }
        }
        if (yAxis < 0.2f && yAxis > -0.2f)
        {
            yReset = true;
        }
		
        // Each frame closes 10 * deltaTime of the gap on x, for example 0.16 of it at 0.016 s; y
        // and z are left as they are.
        float cursorX = this.transform.localPosition.x;
        Vector3 cursorPos = this.transform.localPosition;
		float newCursorX = Mathf.Lerp(cursorX, positions[currentPos].x, (10 * Time.deltaTime));
        cursorPos.x = newCursorX;
        Vector3 assignedCursorPos;
        this.transform.localPosition = assignedCursorPos = cursorPos;

        if (secondCursorLeft)
        {
            float secondX = secondCursor.transform.localPosition.x;
            Vector3 secondPos = secondCursor.transform.localPosition;
            float newSecondX = Mathf.Lerp(secondX, secondCursorPos.x, (10 * Time.deltaTime));
            secondPos.x = newSecondX;
            Vector3 assignedSecondPos;
            secondCursor.transform.localPosition = assignedSecondPos = secondPos;
        }
        else
        {
            float secondX = secondCursor.transform.localPosition.x;
            Vector3 secondPos = secondCursor.transform.localPosition;
            float newSecondX = Mathf.Lerp(secondX, (secondCursorPos.x + -5), (10 * Time.deltaTime));
            secondPos.x = newSecondX;
            Vector3 assignedSecondPos;
            secondCursor.transform.localPosition = assignedSecondPos = secondPos;
        }
        // PickSomething acts only while selectOk is set, so once its blink ends this branch just
        // keeps the prompt parked.
        if (pickSomething)
        {
            PickSomething();
            secondCursor.transform.parent.transform.localPosition = firstPos + new Vector3(0, 0, 200);
        }
        // PickYesNo runs before FirstPick, so the Shoot release that enters confirm mode is not
        // also read as an answer in the same frame.
        if (confirmYesNo)
        {
            PickYesNo();
            secondCursor.transform.parent.transform.localPosition = firstPos;
        }
        else
        {
            secondCursor.transform.parent.transform.localPosition = firstPos + new Vector3(0, 0, 200);
        }
        if (firstPick)
        {
            FirstPick();
        }
    }

    /// <summary>
    /// The stick has to fall back inside ±0.2 before yReset allows the next letter change.
    /// </summary>
    public virtual void InputAmounts()
    {
        posAdder = InputWrapper.GetMoveHorizontal(whichPlayer);
        yAxis = InputWrapper.GetMoveVertical(whichPlayer);
    }

    /// <summary>
    /// Toggling the renderer every frame makes okObj blink; after 0.7 s it stays on, this menu
    /// deactivates, and prevMenu clears nextMenuActive and resyncs its chosen name.
    /// </summary>
    public virtual void PickSomething()
    {
        if (selectOk)
        {
            selectCount = Time.deltaTime + selectCount;
            okObj.GetComponent<Renderer>().enabled = !okObj.GetComponent<Renderer>().enabled;
            if (selectCount > 0.7f)
            {
                selectCount = 0;
                selectOk = false;
                myMenuActive.isActive = false;
                okObj.GetComponent<Renderer>().enabled = true;
                prevMenu.nextMenuActive = false;
                prevMenu.SynchChosenNameWithSelection();
            }
        }
    }

    /// <summary>
    /// A Shoot release while active and not locked out moves from letter editing to the yes/no
    /// prompt and starts the 0.5 s lockout.
    /// </summary>
    public virtual void FirstPick()
    { 
		if (InputWrapper.GetButtonUp("Shoot", whichPlayer) && myMenuActive.isActive && !buttonPushed)
        {
            confirmYesNo = true;
            firstPick = false;
            buttonPushed = true;
			
			AudioSource.PlayClipAtPoint(menuSelect, Vector3.zero, SfxManager.GetSoundVolume());
        }
    }

    /// <summary>
    /// Takes the answer on a Shoot release, blinks the prompt's Plane child for 0.7 s, then acts on
    /// the side chosen.
    /// </summary>
    public virtual void PickYesNo()
    {
        if (InputWrapper.GetButtonUp("Shoot", whichPlayer) && myMenuActive.isActive && !buttonPushed)
        {
            pickedYesOrNo = true;
            buttonPushed = true;
            // The select sound plays for yes and the back sound for no.
            if (secondCursorLeft)
            {
				AudioSource.PlayClipAtPoint(menuSelect, Vector3.zero, SfxManager.GetSoundVolume());
            }
            else
            {
				AudioSource.PlayClipAtPoint(menuBack, Vector3.zero, SfxManager.GetSoundVolume());
            }
        }
        if (pickedYesOrNo)
        {
            yesNoBlinkCount = Time.deltaTime + yesNoBlinkCount;
            secondCursor.transform.Find("Plane").GetComponent<Renderer>().enabled = !secondCursor.transform.Find("Plane").GetComponent<Renderer>().enabled;
            if (yesNoBlinkCount > 0.7f)
            {
                secondCursor.transform.Find("Plane").GetComponent<Renderer>().enabled = true;
                yesNoBlinkCount = 0;
                pickedYesOrNo = false;
                // Yes joins the three chooser values in slot order, stores them for this player
                // and adds them to initialsSelector's list; selectOk then starts the OK blink that
                // closes the menu.
                if (secondCursorLeft)
                {
                    pickSomething = true;
                    selectOk = true;
        		    string initials = letterChoosers[0].GetCurrentValue().ToString() + letterChoosers[1].GetCurrentValue().ToString() + letterChoosers[2].GetCurrentValue().ToString();
        		    Globals.SetPlayerInitials(whichPlayer, initials);
        		    initialsSelector.AddItemToInitialsList(initials);
                    firstPick = true;
                    confirmYesNo = false;
                }
                else
                {
                    // No closes the menu immediately and resets both phases without storing
                    // initials.
                    myMenuActive.isActive = false;
                    okObj.GetComponent<Renderer>().enabled = true;
                    prevMenu.nextMenuActive = false;
                    selectOk = false;
                    firstPick = true;
                    confirmYesNo = false;
                    secondCursor.transform.parent.transform.localPosition = firstPos + new Vector3(0, 0, 200);
                }
            }
        }
    }
}
