using UnityEngine;
using System.Collections;

[System.Serializable]
public class teamzCursor : MonoBehaviour
{
	public teamzSlotSelect parentScript;		//referece to hold player connecting to my parent script
	
	//objects that I control
	public Transform cursorObj;					//this is the cursor used for navigation, somwewhat of a misnomer
	public colorScript planeColorScript;		//this is the script that controls whether I am white or appropriately colored for this side
	public Transform[] myPositions;				//these are the posssible positions for my curor to be
	public Transform playerCPUObj;				//this is the text that stores Player/CPU
	public string[] playerCPUStrings;			//this is an array of strings of the Player/CPU zone contents
	public Transform selectObj;					//this is the text mesh that stores the viewable text for a particular slot
	public string[] selectObjStrings;			//this is the array of strings of available options for a player that is a bot or a player
	private string[] localizedSelectObjStrings;	//this is the localized strings
	public Transform initialsBotsObj;			//this is the text mesh that stores the text for a bot selection or an initial selection
	public Transform initialsObj;				//this points back to the initials button that I am associated with
	public Transform planeObj;					//this is the plane that is the target to set red or green
	public Transform planeObjBlink;				//this is the second plane, that is white and active when the selection has been made
	public Transform triangles1;				//this is a triange in the player/cpu zone
	public Transform triangles2;				// this is a triangle in the player/bot zone
	public Transform triangles3;				// triangles for the select zone
	
	//scripts that I control
	public teamzHighlight scriptToActivate;		//this is a reference to the script that everything moves over to when the team is confirmed
	
	//variables that I control
	public int selectPos;						//this variable dictates which option in the options array is active
	public bool botsOnly;						//every slot is a bot

	//private variables used for logic
	public int playerCPUPos;					//this variable dictates in the array of Player/CPU which option is active
	bool canPush = true;						//this is a variable to stop one pushs of the button from being registered as many
	float canPushCount = 0;						//this is a counter for the can push logic
	string[] initialsStrings;					//an array of length two storing in the first position that is an error message and the second position is a string for a clickable button to confrim the initials		
	private Vector3 stickAmount;				//the value for the same Vector3 in the parent script
	private bool buttonDown;					//the value for the A button
	bool canMove = true;						//prevents having multiple keypresses from the same movement	
	/// <summary>
	/// The zones are 0 for the status bar, 1 for the Bots/Initials bar and 2 for the Select bar,
	/// and each zone index is also the index into myPositions.
	/// </summary>
	int currentPos = 2; 						// indicates which zone the curor is currently at 0 is the status bar, 1 is the Bots/Initials bar, 2 is the Select bar
	int botsPos;								//this determines which bot to select from
	int initialsPos;							//this determines which set of Initials to select from
	
	//members necessary for checking if the user has selected an init
	public PlayerPreviewManager playerPreviewManager;
	public float maxTextWidthForInitials;
	private float initialTextSizeForInitials;

	public SelectedBotNameHolder selectedBots;
	
	public virtual void Awake() 
	{
		// The options are localized once here, so localizedSelectObjStrings must stay
		// index-aligned with selectObjStrings.
		localizedSelectObjStrings = new string[selectObjStrings.Length];
		for (int i = 0; i < selectObjStrings.Length; i++)
		{
			localizedSelectObjStrings[i] = LocalizationManager.Instance().GetLocalizedWordForKey(selectObjStrings[i]);
		}
	}

	public virtual void Start () 
	{
		RefreshInitials();
		selectedBots = (SelectedBotNameHolder)GameObject.Find("SelectedBotNameHolder").GetComponent(typeof(SelectedBotNameHolder));
		initialTextSizeForInitials = ((TextMesh) initialsBotsObj.GetComponent(typeof(TextMesh))).characterSize;
	}
	
	public virtual void Reset()
	{
		currentPos = 2;								
		playerCPUPos = 0;
		// Each reset starts the bot choice at a random bot. BotsUpdate then moves it past bots
		// already on the team.
		botsPos = Random.Range(0, MotherBrain.botTypesSelectable.Length);
		initialsPos = 0;
		selectPos = 0;
		
		parentScript.HidePlayerNumber();

		playerPreviewManager.DeactivatePreview(parentScript.currentSlot);
	}
	
	public virtual void Update () 
	{
		// No input is read at all while the controller-disconnected dialog is open.
		if (ControllerDisconnectedNotification.DialogOpen) // if we see dialog, we don't want any input.
		{
		    return;	
		}
		
		//gather the values from the parent script
		stickAmount = parentScript.stickAmount;
		// While this global flag is set, stick and button input are both zeroed, but the cursor
		// still animates and redraws.
		if (Globals.NobodyMoveTeamSelect)
		{
			stickAmount = Vector3.zero;
		}
		buttonDown = parentScript.buttonDown;
		if (Globals.NobodyMoveTeamSelect)
		{
			buttonDown = false;
		}
		
		//update the selector to be in the right place
		cursorObj.transform.position = Vector3.Lerp(cursorObj.transform.position, myPositions[currentPos].transform.position, 15 * Time.deltaTime);

		//change the cursor position
		if(stickAmount.y > 0.7f && canMove == true)
		{
			// Up raises the zone index and down lowers it, and the wrap below keeps it within
			// myPositions.
			currentPos ++;
			canMove = false;
			((wobbleGeneral) cursorObj.GetComponent(typeof(wobbleGeneral))).amountTemp = .019f;
			MenuAudioSource.PlayLittlePop();
			// Leaving the select bar resets selectPos, so coming back always starts on the first
			// option.
			if(currentPos != 2)
			{
				selectPos = 0;	
			}
		}	
		if(stickAmount.y < -0.7f && canMove == true)
		{
			currentPos --;
			canMove = false;
			((wobbleGeneral) cursorObj.GetComponent(typeof(wobbleGeneral))).amountTemp = .019f;
			MenuAudioSource.PlayLittlePop();
			if(currentPos != 2)
			{
				selectPos = 0;	
			}
		}			
		//screen wrap the cursor
		if(currentPos > myPositions.Length - 1)
		{
			currentPos = 0;
		}
		if(currentPos < 0)
		{
			currentPos = myPositions.Length - 1;
		}
		// After a press, further presses are ignored for 0.5 s of accumulated frame time.
		if(canPush == false)
		{
			canPushCount += 1 * Time.deltaTime;
			if(canPushCount > 0.5f)
			{
				canPushCount = 0;
				canPush = true;
			}
		}
		// The register entry is never kept as the chosen initials once the cursor is on the select
		// bar; it falls back to the error entry at index 0.
		if(currentPos == 2 && initialsPos == 1)
		{
			initialsPos = 0;
		}
		CursorWhite();
		PlayerCPUUpdate();
		if(playerCPUPos == 0)
		{
			InitialsUpdate();
		}
		else
		{
			BotsUpdate();
		}		
		SelectObjUpdate();		
		
		// This is enforced again every frame, so the slot stays a bot even when the cursor is not
		// on the Player/CPU zone.
		if(botsOnly == true)
		{
			playerCPUPos = 1;	
		}
		
		// A move counts once per push: the stick must return inside the 0.2 dead zone on both axes
		// before the next step.
		if(stickAmount.y < .2f && stickAmount.y > -.2f && stickAmount.x < .2f && stickAmount.x > -.2f)
		{
			canMove = true;
		}
		// While the press cooldown runs, stick movement is also blocked, so a confirm can't be
		// followed at once by navigation.
		if(canPush == false)
		{
			canMove = false;
		}
		
		if(buttonDown == true && canPush==true)
		{
			// Pressing the button on either upper zone jumps straight to the select bar instead of
			// acting on that zone.
			if(currentPos == 0 || currentPos == 1)
			{
				currentPos = 2;	
				selectPos = 0;
				MenuAudioSource.PlayLittlePop();
			}
		}
	}
	
	public virtual void PlayerCPUUpdate()
	{
		((TextMesh) playerCPUObj.GetComponent(typeof(TextMesh))).text = LocalizationManager.Instance().GetLocalizedWordForKey(playerCPUStrings[playerCPUPos]);
		
		if(currentPos == 0)
		{
			((wobbleGeneral) triangles1.GetComponent(typeof(wobbleGeneral))).amountTemp = .055f;

			if(stickAmount.x > .7f && canMove == true)
			{
				// Pushing right lowers the index and pushing left raises it, and the wrap below
				// keeps the index inside playerCPUStrings.
				playerCPUPos --;
				canMove = false;
				((wobbleGeneral) cursorObj.GetComponent(typeof(wobbleGeneral))).amountTemp = .07f;
				MenuAudioSource.PlayLittlePop();
			}
			if(stickAmount.x < -.7f && canMove == true)
			{
				playerCPUPos ++;
				canMove = false;
				((wobbleGeneral) cursorObj.GetComponent(typeof(wobbleGeneral))).amountTemp = .07f;
				MenuAudioSource.PlayLittlePop();
			}
			if(playerCPUPos > playerCPUStrings.Length - 1)
			{
				playerCPUPos = 0;
			}
			if(playerCPUPos < 0)
			{
				playerCPUPos = playerCPUStrings.Length - 1;
			}
			// A bots-only slot always snaps back to the CPU entry, whatever the stick did.
			if(botsOnly == true)
			{	
				playerCPUPos = 1;	
			}
		}
	}
	
	public virtual void BotsUpdate()
	{
		// This skips bots already taken by this slot's team. The team is the first half of the
		// slots or the second half; for example, with 4 players, slots 0 and 1 are one team and
		// slots 2 and 3 are the other.
		while (selectedBots.BotIsOnTeam(MotherBrain.botTypesSelectable[botsPos], (parentScript.currentSlot < Globals.numberOfPlayers / 2)))
		{
			botsPos++;
			if(botsPos > MotherBrain.botTypesSelectable.Length - 1)
			{
				botsPos = 0;
			}
			if(botsPos < 0)
			{
				botsPos = MotherBrain.botTypesSelectable.Length - 1;
			}
		}
		
		((TextMesh) initialsBotsObj.GetComponent(typeof(TextMesh))).text = MotherBrain.botTypesSelectable[botsPos];
		parentScript.initials = MotherBrain.botTypesSelectable[botsPos];
		parentScript.isABot = true;
		
		if(currentPos == 1)
		{
			((wobbleGeneral) triangles2.GetComponent(typeof(wobbleGeneral))).amountTemp = .055f;

			if(stickAmount.x > .7f && canMove == true)
			{
				do
				{
					// Right steps backward and left steps forward, the same as the other zones,
					// and the loop repeats until it lands on a bot the team doesn't already have.
					botsPos --;
					if(botsPos > MotherBrain.botTypesSelectable.Length - 1)
					{
						botsPos = 0;
					}
					if(botsPos < 0)
					{
						botsPos = MotherBrain.botTypesSelectable.Length - 1;
					}	
				} while (selectedBots.BotIsOnTeam(MotherBrain.botTypesSelectable[botsPos], (parentScript.currentSlot < Globals.numberOfPlayers / 2)));
				
				canMove = false;
				((wobbleGeneral) cursorObj.GetComponent(typeof(wobbleGeneral))).amountTemp = .07f;
				MenuAudioSource.PlayLittlePop();
			}
			if(stickAmount.x < -.7f && canMove == true)
			{
				do
				{
					botsPos ++;
					if(botsPos > MotherBrain.botTypesSelectable.Length - 1)
					{
						botsPos = 0;
					}
					if(botsPos < 0)
					{
						botsPos = MotherBrain.botTypesSelectable.Length - 1;
					}	
				} while (selectedBots.BotIsOnTeam(MotherBrain.botTypesSelectable[botsPos], (parentScript.currentSlot < Globals.numberOfPlayers / 2)));
				
				canMove = false;
				((wobbleGeneral) cursorObj.GetComponent(typeof(wobbleGeneral))).amountTemp = .07f;
				MenuAudioSource.PlayLittlePop();
			}
		}
	}

	public virtual void SelectInitials(string initials)
	{
		// This adds 2 because initialsStrings holds the error text at index 0 and the register
		// button at index 1 before the registered initials, as built in RefreshInitials.
		initialsPos = initialsSelector.GetInitialsIndex(initials) + 2;  // add two since we already have a title and register offset				
	}
	
	public virtual void InitialsUpdate()
	{
		TextMesh tm = (TextMesh) initialsBotsObj.GetComponent(typeof(TextMesh)) as TextMesh;
		// We want to size the initial text that appears in this slot appropriately, no matter which initials we use
		if (tm.text != initialsStrings[initialsPos])
		{
			// Set the initials to the user's chosen text
			tm.text = initialsStrings[initialsPos];
			
			// Automatically size the text to fit nicely in the plane
			Renderer myRenderer = initialsBotsObj.GetComponent(typeof(Renderer)) as Renderer;
			float characterSize = tm.characterSize;
			// This scales the text so its rendered width matches maxTextWidthForInitials. For
			// example, with a maximum of 2 and a current width of 4, the character size halves.
			float widthDiff = maxTextWidthForInitials / myRenderer.bounds.size.x;
			characterSize = widthDiff * tm.characterSize;
			// The size is capped at the size recorded in Start, so short initials never grow
			// larger than the original text.
			if (characterSize > initialTextSizeForInitials) 
			{
				characterSize = initialTextSizeForInitials;
			}
			tm.characterSize = characterSize;
		}
		
		parentScript.initials = initialsStrings[initialsPos];
		parentScript.isABot = false;
		
		if(currentPos == 1)
		{
			((wobbleGeneral) triangles2.GetComponent(typeof(wobbleGeneral))).amountTemp = .055f;

			if(stickAmount.x > .7f && canMove == true)
			{
				initialsPos --;
				canMove = false;
				((wobbleGeneral) cursorObj.GetComponent(typeof(wobbleGeneral))).amountTemp = .07f;
				MenuAudioSource.PlayLittlePop();
			}
			if(stickAmount.x < -.7f && canMove == true)
			{
				initialsPos ++;
				canMove = false;
				((wobbleGeneral) cursorObj.GetComponent(typeof(wobbleGeneral))).amountTemp = .07f;
				MenuAudioSource.PlayLittlePop();
			}
			if(initialsPos > initialsStrings.Length - 1)
			{
				initialsPos = 0;
			}
			if(initialsPos < 0)
			{
				initialsPos = initialsStrings.Length - 1;
			}
			// Index 1 is the register button. Pressing it disables this cursor and shows the
			// initials button, so input goes to that button until it hands control back.
			if(initialsPos == 1 && buttonDown == true && canPush==true)
			{
				canPush = false;
				((teamzCursor) this.gameObject.GetComponent(typeof(teamzCursor))).enabled = false;
				initialsObj.gameObject.SetActive(true);
				((wobbleGeneral) cursorObj.GetComponent(typeof(wobbleGeneral))).amountTemp = .07f;
				MenuAudioSource.PlayUpDown();				
			}
		}
	}	
	public virtual void SelectObjUpdate()
	{
		((TextMesh) selectObj.GetComponent(typeof(TextMesh))).text = localizedSelectObjStrings[selectPos];
		
		if(currentPos == 2)
		{
			((wobbleGeneral) triangles3.GetComponent(typeof(wobbleGeneral))).amountTemp = .055f;

			if(stickAmount.x > .7f && canMove == true)
			{
				((wobbleGeneral) cursorObj.GetComponent(typeof(wobbleGeneral))).amountTemp = .07f;
				MenuAudioSource.PlayLittlePop();
				selectPos --;
				if(selectPos < 0)
				{
					// The stick cycles only through the first Length - 2 entries, so the last
					// entry can never be picked by hand; it is shown only after DoSelect sets
					// selectPos to 2.
					selectPos = selectObjStrings.Length - 2;
				}
				canMove = false;
			}
			if(stickAmount.x < -.7f && canMove == true)
			{
				((wobbleGeneral) cursorObj.GetComponent(typeof(wobbleGeneral))).amountTemp = .07f;
				MenuAudioSource.PlayLittlePop();
				selectPos ++;
				// Same Length - 2 wrap as moving right. For example, with three entries, selectPos
				// cycles 0, 1, 0, 1.
				if(selectPos > selectObjStrings.Length - 2)
				{
					selectPos = 0;
				}
				canMove = false;
			}			
			if(selectPos > selectObjStrings.Length - 1)
			{
				selectPos = 0;
			}
			if(selectPos < 0)
			{
				selectPos = selectObjStrings.Length - 1;
			}
			
			if(selectPos == 0 && buttonDown == true && canPush == true)
			{
				// If the id isn't available, the slot is not confirmed: the highlight script
				// jiggles and the rest of this frame's select handling is skipped.
				if (!parentScript.IsIdAvailable())
				{
					scriptToActivate.Jiggle();
					return;	
				}
				
				// canPush is cleared at once so the 0.35 s delay in DoSelect can't be started
				// twice by the same press.
				canPush = false;
				planeObj.GetComponent<Renderer>().enabled = false;
				planeObjBlink.GetComponent<Renderer>().enabled = true;
				((wobbleGeneral) cursorObj.GetComponent(typeof(wobbleGeneral))).amountTemp = .07f;
				MenuAudioSource.PlaySelect();
				StartCoroutine(DoSelect());
			}
			if(selectPos == 1 && buttonDown == true && canPush == true)
			{
				canPush = false;
				planeObj.GetComponent<Renderer>().enabled = false;
				planeObjBlink.GetComponent<Renderer>().enabled = true;
				((wobbleGeneral) cursorObj.GetComponent(typeof(wobbleGeneral))).amountTemp = .07f;
				MenuAudioSource.PlayBack();
				StartCoroutine(DoCancel());
			}
		}
	}
	public virtual void CursorWhite()
	{
		if(currentPos == 2)
		{
			// On the select bar the plane is drawn at half alpha; every other zone uses full
			// alpha.
			planeColorScript.myAlphaOverride = 0.5f;
		}
		else
		{
			planeColorScript.myAlphaOverride = 1;
		}
	}

	public virtual void RefreshInitials()
	{
		// Here we will grab our registered initials, and add them to the string we display
		UnityScript.Lang.Array initialsList = initialsSelector.GetInitialsList();
		// The layout is index 0 for the error message, index 1 for the register button, and
		// indices 2 and up for the registered initials in list order.
		string[] init = new string[2+initialsList.length];
		
		//set the error message
		init[0] = LocalizationManager.Instance().GetLocalizedWordForKey("noid");
		init[1] = LocalizationManager.Instance().GetLocalizedWordForKey("register");

		for (int i = 0; i < init.Length; ++i)
		{
			if (i > 1)
			{
				init[i] = initialsList[i-2].ToString();
			}
		}

		initialsStrings = init;
	}
	
	public virtual IEnumerator DoSelect () 
	{
		yield return new WaitForSeconds (0.35f);
		
		// This shows the entry that the stick cannot reach, marking the slot as confirmed.
		selectPos = 2;
		((TextMesh) selectObj.GetComponent(typeof(TextMesh))).text = localizedSelectObjStrings[selectPos];
		
		this.scriptToActivate.enabled = true;
		
		// A human slot marks the player ready and shows its number and preview, while a bot slot
		// registers its bot name so other slots skip it.
		if( this.playerCPUPos == 0 )
		{
			this.scriptToActivate.thisPlayerReady = true;
			this.scriptToActivate.thisPlayerReadySlot = parentScript.currentSlot;
			parentScript.ShowPlayerNumber();
			this.playerPreviewManager.ActivatePlayerPreview(parentScript.currentSlot, parentScript.whichPlayer);
		}
		else
		{
			this.selectedBots.AddBot(parentScript.currentSlot, parentScript.initials);
			this.playerPreviewManager.ActivateBotPreview(parentScript.currentSlot);
		}
			
		
		// This cursor disables itself last, after everything has moved over to scriptToActivate.
		this.planeObjBlink.GetComponent<Renderer>().enabled = false;
		((teamzCursor) this.gameObject.GetComponent(typeof(teamzCursor))).enabled = false;	
	}

	public virtual IEnumerator DoCancel () 
	{
		yield return new WaitForSeconds (0.35f);
		
		this.planeObj.GetComponent<Renderer>().enabled = true;
		this.planeObjBlink.GetComponent<Renderer>().enabled = false;
		selectPos = 0;
		
		this.scriptToActivate.enabled = true;
		
		// The ready flag is cleared only when the highlight script's current slot is the one that
		// was marked ready.
		if( this.scriptToActivate.currentSlot == this.scriptToActivate.thisPlayerReadySlot )
		{
			this.scriptToActivate.thisPlayerReady = false;
		}
		// Cancelling deactivates the whole object, and botsOnly is cleared on the way out.
		this.gameObject.SetActive(false);
		this.botsOnly = false;
	}
}
