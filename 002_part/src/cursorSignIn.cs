/*
 * Runs one player's cursor on a four-entry sign-in menu, stepping through positions with vertical
 * input and confirming with a Shoot release. Entries are 0 no, 1 yes, 2 bots and 3 back, and
 * enableBots and enableSignIn make stepping skip entries. A confirmed entry sets one select flag
 * that Selects acts on after 0.7 s: back closes the menu and cancels sliderScriptB's selection, no
 * opens the ready menu, and yes or bots open a sub-menu and collapse this cursor to zero height.
 * While nextMenuActive is set input is ignored; once it is cleared, Update restores the scale
 * saved in Start.
 */
using UnityEngine;

[System.Serializable]
public class cursorSignIn : MonoBehaviour
{
	public bool bMode; //2 players not 3
	
	public int whichPlayer = 1;
	public int whichPlayerInput;
	/// <summary>
	/// When nonzero, input is read from this player instead of whichPlayer.
	/// </summary>
	public int whichPlayerHijack;
	
	public Vector3[] positions;//0 is no, 1 is yes
	
	public int mySpeed = 10;
	
	public teamPick teamPickScript;
	public sliderTeamPick sliderScript;
	public sliderTeamPickB sliderScriptB;
	public menuActive menuActiveScript;
	public menuActive menuActiveReady;
	
	public Transform graphicsLeft;
	public Transform graphicsRight;
	public Transform cursorGraphicsLeft;
	public Transform cursorGraphicsRight;
	
	public Transform selectLeft;
	public Transform selectRight;
	
	public Transform words;
	
	public Transform readyInitials;
	
	public Transform[] textObjs;
	
	bool isActive;
	
	bool leftSide = true;
	
	/// <summary>
	/// Negated vertical input, refreshed only while the menu is active and no sub-menu is open.
	/// </summary>
	float posAdder;
	
	string whichKeyRight;
	string whichKeyLeft;
	string whichKeyUp;
	string whichKeyDown;
	
	public int currentPos;
	
	/// <summary>
	/// One step per push; re-armed when posAdder falls back inside ±0.2.
	/// </summary>
	bool reset = true;
	
	bool selectYes;
	bool selectNo;
	bool selectBack;
	bool selectBots;
	float selectCount;
	
	Vector3 originalScale;
	Vector3 prevScale;
	Vector3 prevWordsScale;
	
	public bool nextMenuActive;
	
	bool pressedDown = true;
	bool prevMenuActive = true;
	/// <summary>
	/// Shoot counts only when canPress is true: 0.2 s after menuActiveScript turns active, until it
	/// turns inactive.
	/// </summary>
	bool canPress;
	float canPressCount;
	bool canPressStartCount;
	
	public bool enableBots = true;
	public bool enableSignIn = true;
	
	public menuActive menuYesSelectScript;
	public menuActive menuBotSelectScript;
	
	AudioClip menuSelect;
	AudioClip menuBack;
	AudioClip menuUpDown;
	
	void Start ()
	{
		menuSelect = SfxManager.Instance().menuSelect;
		menuBack = SfxManager.Instance().menuBack;
		menuUpDown = SfxManager.Instance().menuUpDown;
		
		whichPlayer = teamPickScript.whichPlayer;
		
		if(whichPlayer == 1)
		{
			whichKeyRight = "playerOneRight";
			whichKeyLeft = "playerOneLeft";
			whichKeyUp = "playerOneThrust";
			whichKeyDown = "playerOneReverse";
		}
		
		if(whichPlayer == 2)
		{
			whichKeyRight = "playerTwoRight";
			whichKeyLeft = "playerTwoLeft";
			whichKeyUp = "playerTwoThrust";
			whichKeyDown = "playerTwoReverse";
		}
		
		if(whichPlayer == 3)
		{
			whichKeyRight = "playerThreeRight";
			whichKeyLeft = "playerThreeLeft";
			whichKeyUp = "playerThreeThrust";
			whichKeyDown = "playerThreeReverse";
		}
		
		if(whichPlayer == 4)
		{
			whichKeyRight = "playerFourRight";
			whichKeyLeft = "playerFourLeft";
			whichKeyUp = "playerFourThrust";
			whichKeyDown = "playerFourReverse";
		}
		
		if(whichPlayer == 5)
		{
			whichKeyRight = "playerFiveRight";
			whichKeyLeft = "playerFiveLeft";
			whichKeyUp = "playerFiveThrust";
			whichKeyDown = "playerFiveReverse";
		}		
		
		if(whichPlayer == 6)
		{
			whichKeyRight = "playerSixRight";
			whichKeyLeft = "playerSixLeft";
			whichKeyUp = "playerSixThrust";
			whichKeyDown = "playerSixReverse";
		}
		
				
		transform.localPosition = positions[0];
		
		// Saved so Update can undo the zero Y scale that Selects applies when a sub-menu opens.
		prevScale = transform.localScale;
		prevWordsScale = words.transform.localScale;
	}
	
	/// <summary>
	/// Transform.localScale returns a struct copy, so it is read, changed and written back;
	/// SetLocalPositionY does the same for localPosition.
	/// </summary>
	static void SetLocalScaleY (Transform target, float y)
	{
		Vector3 scale = target.localScale;
		scale.y = y;
		target.localScale = scale;
	}
	
	static void SetLocalPositionY (Transform target, float y)
	{
		Vector3 pos = target.localPosition;
		pos.y = y;
		target.localPosition = pos;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(whichPlayerHijack == 0)
		{
			whichPlayerInput = whichPlayer;
		}
		else
		{
			whichPlayerInput = whichPlayerHijack;
		}
		
		
		isActive = menuActiveScript.isActive;
		// The hidden cursor graphic is moved to local Y 1000 rather than disabled. Without bMode
		// the renderer swap runs only while the wanted side's graphic is off; with bMode only
		// positions are set, every frame.
		leftSide = sliderScriptB.leftSide;//from sliderScriptB
		
		// Restores both scales whenever they differ from the saved ones and nextMenuActive is
		// false, bringing the cursor back after a sub-menu.
		if(nextMenuActive == false)
		if(transform.localScale.y != prevScale.y || words.transform.localScale.y != prevWordsScale.y)
		{
			SetLocalScaleY(transform, prevScale.y);
			SetLocalScaleY(words.transform, prevWordsScale.y);
		}
		
		if(!bMode && leftSide && graphicsLeft.GetComponent<Renderer>().enabled == false)
		{
			graphicsLeft.GetComponent<Renderer>().enabled = true;
			graphicsRight.GetComponent<Renderer>().enabled = false;
			
			SetLocalPositionY(cursorGraphicsLeft.transform, 0);
			SetLocalPositionY(cursorGraphicsRight.transform, 1000);
		}
		
		if(bMode && leftSide)
		{			
			SetLocalPositionY(cursorGraphicsLeft.transform, 0);
			SetLocalPositionY(cursorGraphicsRight.transform, 1000);
		}
		
		if(!bMode && !leftSide && graphicsRight.GetComponent<Renderer>().enabled == false)
		{
			graphicsLeft.GetComponent<Renderer>().enabled = false;
			graphicsRight.GetComponent<Renderer>().enabled = true;
			
			SetLocalPositionY(cursorGraphicsLeft.transform, 1000);
			SetLocalPositionY(cursorGraphicsRight.transform, 0);
		}
		
		if(bMode && !leftSide)
		{			
			SetLocalPositionY(cursorGraphicsLeft.transform, 1000);
			SetLocalPositionY(cursorGraphicsRight.transform, 0);
		}
		
		if(isActive && nextMenuActive == false) InputAmounts();
		
		
 		// Steps are blocked while a selection is pending. With both entries disabled, forward from
 		// 0 gives 1 then 3, skipping bots too, and back from 3 gives 2, then 1, then 0.
 		if(posAdder < -0.5f && reset && selectBack == false && selectNo == false && selectYes == false && selectBots == false)
 		{
 			AudioSource.PlayClipAtPoint(menuUpDown,Vector3.zero,SfxManager.GetSoundVolume());
			currentPos += 1;
			
			if(!enableBots && currentPos == 2)
				currentPos = 3;
				
			if(!enableSignIn && currentPos == 1)
				currentPos = 3;
											
			reset = false;
		}
		
		if (posAdder > 0.5f && reset && selectBack == false && selectNo == false && selectYes == false && selectBots == false) 
		{
			AudioSource.PlayClipAtPoint(menuUpDown,Vector3.zero,SfxManager.GetSoundVolume());
			currentPos -= 1;
			
			if(!enableBots && currentPos == 2)
				currentPos = 1;
				
			if(!enableSignIn && currentPos == 1)
				currentPos = 0;
				
			reset = false;
		}
		
		
		
		// Wraps after the skips; with four positions, forward from 3 gives 0 and back from 0 gives
		// 3.
		if(currentPos > positions.Length-1)
		{
			currentPos = 0;
		}
		
		if(currentPos < 0)
		{
			currentPos = positions.Length-1;
		}
		
		
		
		if(!(posAdder >= 0.2f || posAdder <= -0.2f))
		{
			reset = true;
		}
		
		
		
				
 		// Scaled deltaTime, so this cursor stops gliding when timeScale is 0.
 		transform.localPosition = Vector3.Lerp (transform.localPosition , positions[currentPos] , mySpeed * Time.deltaTime);
 		
 		
			
		Selects();
		
		if(pressedDown) pressedDown = false;
		
		// The 0.2 s count starts only on a false-to-true change of menuActiveScript.isActive,
		// tracked through prevMenuActive.
		if(!prevMenuActive && menuActiveScript.isActive) canPressStartCount = true;
		
		if(canPressStartCount)
		{
			canPressCount += 1 * Time.deltaTime;
			
			if(canPressCount > 0.2f)
			{
				canPressCount = 0;
				canPressStartCount = false;
				canPress = true;
			}
		}
		
		if(!menuActiveScript.isActive) canPress = false;
		
		prevMenuActive = menuActiveScript.isActive;
		
		
				// textObjs[i] belongs to position i+1: full alpha when selected, half otherwise;
				// position 0 highlights none.
				for(int i=0; i < textObjs.Length; i++)
			{
				textObjs[i].GetComponent<colorScript>().myAlphaOverride = 0.5f;
				
				if(currentPos == i+1)
				textObjs[i].GetComponent<colorScript>().myAlphaOverride = 1;
			}
	}
	
	void InputAmounts ()
	{
		posAdder = -InputWrapper.GetMoveVertical(whichPlayerInput); 
		
		// The branches test distinct currentPos values, so a press sets at most one select flag;
		// leftSide picks which select graphic lights.
		if(InputWrapper.GetButtonUp("Shoot",whichPlayerInput) && canPress)
		{
			pressedDown = true;
			
			if(currentPos == 3)
			{
				if(leftSide)
				{
					selectLeft.GetComponent<Renderer>().enabled = true;
				}
				else
				{
					selectRight.GetComponent<Renderer>().enabled = true;
				}
			
				selectBack = true;
				
 				AudioSource.PlayClipAtPoint(menuBack,Vector3.zero,SfxManager.GetSoundVolume());
			}
			
			
			
			
			if(currentPos == 0)
			{
				if(leftSide)
				{
					selectLeft.GetComponent<Renderer>().enabled = true;
				}
				else
				{
					selectRight.GetComponent<Renderer>().enabled = true;
				}
			
				selectNo = true;
				
 				AudioSource.PlayClipAtPoint(menuSelect,Vector3.zero,SfxManager.GetSoundVolume());
			}
			
			if(currentPos == 1)
			{
				if(leftSide)
				{
					selectLeft.GetComponent<Renderer>().enabled = true;
				}
				else
				{
					selectRight.GetComponent<Renderer>().enabled = true;
				}
			
				selectYes = true;
				
 				AudioSource.PlayClipAtPoint(menuSelect,Vector3.zero,SfxManager.GetSoundVolume());
			}
			
			if(currentPos == 2)
			{
				if(leftSide)
				{
					selectLeft.GetComponent<Renderer>().enabled = true;
				}
				else
				{
					selectRight.GetComponent<Renderer>().enabled = true;
				}
			
				selectBots = true;
				
 				AudioSource.PlayClipAtPoint(menuSelect,Vector3.zero,SfxManager.GetSoundVolume());
			}
		}
	}
	
	/// <summary>
	/// Each pending flag waits 0.7 s of scaled time on the shared selectCount, then clears itself
	/// and both select graphics.
	/// </summary>
	void Selects ()
	{
		if(selectBack)
		{
			selectCount += Time.deltaTime;
			
			if(selectCount > 0.7f)
			{
				selectCount = 0;
				menuActiveScript.isActive = false;
				selectLeft.GetComponent<Renderer>().enabled = false;
				selectRight.GetComponent<Renderer>().enabled = false;
				currentPos = 0;
				selectBack = false;
				sliderScriptB.CancelSelection();
				
				sliderScriptB.quitting = true;
			}
		}
		
		if(selectNo)
		{
			selectCount += Time.deltaTime;
			
			if(selectCount > 0.7f)
			{
				selectCount = 0;
				menuActiveScript.isActive = false;
				selectLeft.GetComponent<Renderer>().enabled = false;
				selectRight.GetComponent<Renderer>().enabled = false;
				// The ready menu and readyInitials are placed relative to this cursor's position,
				// and the slider is told to zero its scale.
				menuActiveReady.isActive = true;
				menuActiveReady.newPos = this.transform.position	+ new Vector3(1.23f,0,0);
				readyInitials.transform.localPosition = this.transform.localPosition + new Vector3(0,0,200);
				sliderScriptB.zeroScale = true;
				selectNo = false;
			}
		}
		
		
		if(selectYes)
		{
			selectCount += Time.deltaTime;
			
			if(selectCount > 0.7f)
			{
				selectCount = 0;
				selectLeft.GetComponent<Renderer>().enabled = false;
				selectRight.GetComponent<Renderer>().enabled = false;
				selectYes = false;
				
				// Opens the yes sub-menu beside the cursor and hides cursor and words by zero Y
				// scale; nextMenuActive then blocks input and the scale restore.
				menuYesSelectScript.isActive = true;
				menuYesSelectScript.newPos = this.transform.position	+ new Vector3(5.5f,0,1.75f);

				SetLocalScaleY(this.transform, 0);
				SetLocalScaleY(words.transform, 0);
				
				nextMenuActive = true;
			}
		}
		
		if(selectBots)
		{
			selectCount += Time.deltaTime;
			
			if(selectCount > 0.7f)
			{
				selectCount = 0;
				selectLeft.GetComponent<Renderer>().enabled = false;
				selectRight.GetComponent<Renderer>().enabled = false;
				selectBots = false;
				
				// Same as yes, but opens the bot menu at its own offset.
				menuBotSelectScript.isActive = true;
				menuBotSelectScript.newPos = this.transform.position	+ new Vector3(3.7f,0,-8.2f);

				SetLocalScaleY(this.transform, 0);
				SetLocalScaleY(words.transform, 0);
				
				nextMenuActive = true;
			}
		}
	}
}
