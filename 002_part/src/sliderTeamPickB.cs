/*
 * A per-player slot picker for a team-select screen: each instance reads one player's stick and
 * Shoot button, or another player's while taken over, and moves a marker among shared slot
 * positions held in Globals. A Shoot release joins the hovered slot through EndStuff, which
 * records the side, join order and captain list. A sideways push or a cancel undoes this through
 * CancelSelection. Instances reach one another through Globals.TeamPickObjects and their child
 * "slider" to hand control around, either replacing a bot's slot or letting a human drive an idle
 * selector. A vertical push moves the marker to a bottom menu whose two buttons either reload
 * "sceneOne" or flag everyone as ready.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class sliderTeamPickB : MonoBehaviour
{
	public menuCursor cursor;
    public controlSelectMenuItem myMenuItem;
    public colorScript circleColorScript;
    public MeshRenderer numberRenderer;
    public Transform myOkObj;
    public colorScript myOkcolor;
    public colorScript myOkcolor2;
    public GameObject parentObj;
    public countdownHandler countDownScript;
    public octSegParent rightCircleScript;
    public octSegParent leftCircleScript;
    public octSegParent topCircleScript;
	/// <summary>
	/// One-based player number, stored as a float and cast to int. Arrays take it minus one, while
	/// Globals.PlayerOrder takes it directly, using indices 1 to 6.
	/// </summary>
	public float whichPlayer= 1;
	/// <summary>
	/// When nonzero, Update reads input from this player number instead of whichPlayer.
	/// </summary>
	public float whichPlayerHijack;
	public float whichPlayerInput;
	public bool hijackStarted;
	public bool hijacking;
	public Vector3 originalPos;
	private float posAdder;
	private float posAdderY;
	private float keyXAxis;
	private float keyYAxis;
	/// <summary>
	/// Stick values are multiplied by this, so a full push reads ±5.45 before clamping.
	/// </summary>
	private float axisLimit = 5.45f;
	public bool leftSide= true;
	public initialsCollector initials;
	public GameObject leftInitialsPosition;
	public GameObject rightInitialsPosition;
	private bool firstTimeTest= true;
	private bool prevSixPlayers;
	public pgramsMover pgramsScript;
	public menuActive menuActiveScript;
	public cursorSignIn menuActiveCursor;
	public menuActive menuActiveReady;
	public menuActive menuBotsActive;
	public cursorChooseBot menuBotsCursor;
	public Transform mainCircle;
	public Transform circle1;
	public Transform circle2;
	public Transform blinkerLeft;
	public Transform blinkerRight;
	public Transform pgramTopLeft;
	public Transform pgramTopRight;
	public Transform pgramTopLeftA;
	public Transform pgramTopRightA;
	public Transform graphicBig;
	public Transform graphicSmall;
	public Transform finalNextObj;
	public Transform finalNextObjPlane;
	public Transform cancelObj;
	public Transform xObj;
	public Transform joinObj;
	public Transform hilightAnimObj;
	private float blinkCount;
	private bool blinking;
	private float posAdderLeft;
	private float posAdderRight;
	public bool amEnabled;
	private bool initialSlotPick;
	/// <summary>
	/// Allows one slot step per push. It is re-armed only when posAdder returns strictly inside
	/// ±deadZoneB.
	/// </summary>
	private bool canSlotMove= true;
	/// <summary>
	/// Zero-based index into Globals.PgramsPositions and the matching Taken, Hovered and BotSlots
	/// arrays.
	/// </summary>
	public int currentSlot;
	public int currentBottomSlot;
	public bool inBottomMenu;
	/// <summary>
	/// Compared with stick values scaled by axisLimit, so 5 / 5.45 means about 92% of full
	/// deflection.
	/// </summary>
	private float deadZoneB =  5;
	/// <summary>
	/// Allows one vertical move per push, handled the same way as canSlotMove.
	/// </summary>
	private bool canVertMove= true;
	private Vector3 graphicBigFirstScale;
	public Vector3 firstScale;
	public bool zeroScale;
	private bool zeroScaleCanceling;
	private GameObject nextObj;
	private GameObject backObj;
	/// <summary>
	/// Marks a press already handled. Update clears it only after the swap check, so a press
	/// handled in one frame also blocks the swap check in the next.
	/// </summary>
	private bool pressedDown;
	private Vector3 cancelScale;
	private float xCount;
	private Vector3 xScale =  new Vector3(7.7f, 0.8f, 1.4f);
	private bool blinkX;
	public bool quitting;
	private Vector3 joinObjPos;
	/// <summary>
	/// Set for 0.8 s after a slot step. A join during that window sets interruptedMove, which snaps
	/// the marker onto the slot.
	/// </summary>
	private bool justMoved;
	private float justMovedCount;
	private bool interruptedMove;
	public bool swapped;
	public int swappedBotTypeHolder;
	/// <summary>
	/// These fields carry a swap's slot and direction into the rejoin that AutoStart triggers after
	/// the cancel.
	/// </summary>
	private bool autoStartAfterCancel;
	private bool autoStarted;
	private bool autoStartWentRight;
	private int autoStartCurrentSlot;
	private Transform holdObj;
	private bool highlightObjDoAnim;
	private float highlightObjDoAnimCount;


	// Use this for initialization
	public virtual void Awake ()
	{
		// Initials stay hidden until EndStuff shows them on a join.
		if (initials)
		{
			initials.gameObject.SetActiveRecursively(false);
		}
	}
	
	/// <summary>
	/// Caches the starting scales and positions that later steps restore. It then resets the shared
	/// Globals used by every selector, so a join recorded before the last instance's Start runs
	/// would be wiped.
	/// </summary>
	public virtual void Start ()
	{
		joinObjPos = joinObj.transform.localPosition;
		xObj.transform.localScale = Vector3.zero;
		cancelScale = cancelObj.transform.localScale;
		// These bottom buttons are found by path and later serve as the targets the marker glides
		// toward in the bottom menu.
		nextObj = GameObject.Find("bottomButtons/NEXT");
		backObj = GameObject.Find("bottomButtons/BACK");
		firstScale = transform.localScale;

		Globals.EveryoneReadyButtonPress = false;

		
		graphicBigFirstScale = graphicBig.localScale;


        // Each selector starts on its own slot index; for example, player 3 starts on slot 2.
        currentSlot = (int)whichPlayer -1;


		Globals.TempEnabledPlayersHold = new bool[6];
		Globals.TempPlayersOnLeftHold = new bool[6];
		
		Globals.captainListLeft = new UnityScript.Lang.Array();
		Globals.captainListRight = new UnityScript.Lang.Array();
		
		Globals.WhichSong = 3;
		musicHandler.MusicRefresh = true;
		
		Globals.ShipSelect = true;
		
		originalPos = transform.position;
		
		Globals.playerEnabled1 = false;
		Globals.playerEnabled2 = false;
		Globals.playerEnabled3 = false;
		Globals.playerEnabled4 = false;
		Globals.playerEnabled5 = false;
		Globals.playerEnabled6 = false;

				
		Globals.PgramsPositionsTaken[0] = false;
		Globals.PgramsPositionsTaken[1] = false;
		Globals.PgramsPositionsTaken[2] = false;
		Globals.PgramsPositionsTaken[3] = false;
		Globals.PgramsPositionsTaken[4] = false;
		Globals.PgramsPositionsTaken[5] = false;

		Globals.PgramsPositionsHovered[0] = 0;
		Globals.PgramsPositionsHovered[1] = 0;
		Globals.PgramsPositionsHovered[2] = 0;
		Globals.PgramsPositionsHovered[3] = 0;
		Globals.PgramsPositionsHovered[4] = 0;
		Globals.PgramsPositionsHovered[5] = 0;

		Globals.PgramsPositionsHoveredTwice[0] = false;
		Globals.PgramsPositionsHoveredTwice[1] = false;
		Globals.PgramsPositionsHoveredTwice[2] = false;
		Globals.PgramsPositionsHoveredTwice[3] = false;
		Globals.PgramsPositionsHoveredTwice[4] = false;
		Globals.PgramsPositionsHoveredTwice[5] = false;

		Globals.WhichPlayerSlot[(int)whichPlayer -1] = 0;

		Globals.PlayerCanNotCancel = false;

		//bots
		MotherBrain.DisableAllBots();

	}

	public virtual void Update ()
	{
		bool YESS =  true;

		// A nonzero whichPlayerHijack means input is read from that player.
		if (whichPlayerHijack == 0) whichPlayerInput = whichPlayer; else whichPlayerInput = whichPlayerHijack;
	
		// A swap is entered on a Shoot release or a hard push either way, only while this player is
		// computer controlled and no press was consumed this frame.
		if ((InputWrapper.GetButtonUp("Shoot",(int)whichPlayerInput) || InputWrapper.GetMoveHorizontal((int)whichPlayerInput) > 0.7f || !(InputWrapper.GetMoveHorizontal((int)whichPlayerInput) >= -0.7f)) && !pressedDown && MotherBrain.IsBotControlled((int)whichPlayer))
		{
            // A right push calls SwapBot(false) and a left push SwapBot(true). The flag becomes
            // autoStartWentRight, which sets the probe direction when this selector rejoins.
            bool didSwap = true;
            if (!(InputWrapper.GetMoveHorizontal((int)whichPlayerInput) <= 0.7f)) { didSwap = false; SwapBot(didSwap); }
            if (!(InputWrapper.GetMoveHorizontal((int)whichPlayerInput) >= -0.7f)) { didSwap = true; SwapBot(didSwap); }
		}

		// Counts down the justMoved window at one unit per second until it passes 0.8.
		if (justMoved)
		{
			justMovedCount += 1*Time.deltaTime;
			if (!(justMovedCount <= 0.8f))
			{
				justMoved = false;
				justMovedCount = 0;
			}
		}
		
		if (pressedDown) pressedDown = false;
		
		// The cancel graphic is hidden every frame and restored below only while zeroScale is set.
		cancelObj.transform.localScale = Vector3.zero;


		// While zeroScale is set, the selector shows the cancel graphic and raises
		// EveryoneReadyButtonPress. A Shoot release here backs out, unless this selector is
		// driving another one.
		if (zeroScale)
		{
			zeroScaleCanceling = true;
			if (zeroScaleCanceling)
			{
				finalNextObj.transform.position = transform.position;
				finalNextObjPlane.GetComponent<Renderer>().enabled = false;
				transform.localScale = firstScale;
				cancelObj.transform.localScale = cancelScale;
				Globals.EveryoneReadyButtonPress = true;

				if (InputWrapper.GetButtonUp("Shoot",(int)whichPlayerInput) && !pressedDown && !hijacking)
				{
					pressedDown = true;
					CancelSelection();
					quitting  = true;
					MenuAudioSource.PlayBack();
				}

				float ins = InputWrapper.GetMoveHorizontal((int)whichPlayerInput);
				// A hard sideways push hands this selector's input to the first human player that
				// is neither computer controlled nor enabled. If none is found, nothing is taken over.
				if ((ins > 0.7f || !(ins >= -0.7f)) && !hijacking)
				{
					 int horCount= Globals.numberOfPlayers;
					 int player= 0;
					 // Players are scanned in order 1 to numberOfPlayers. If no idle human is
					 // found, hijacking stays false and player is not used.
					 for (int i = 0; i < Globals.numberOfPlayers; i++)
					{
						if (! MotherBrain.IsBotControlled(i+1) && ! ((sliderTeamPickB)((Component)Globals.TeamPickObjects[i]).transform.Find("slider").GetComponent("sliderTeamPickB")).amEnabled)
						{
							player= i;
							hijacking= true;
							break;
						}
						else
						{
							if (i == horCount-1)
							{
								break;
							}
						}
					}
					if (hijacking)
					{
					 sliderTeamPickB sliderScript= ((sliderTeamPickB)((Component)Globals.TeamPickObjects[player]).transform.Find("slider").GetComponent("sliderTeamPickB"));
					sliderScript.hijackStarted= true;
					sliderScript.whichPlayerHijack= whichPlayer;
					// Starts the taken-over selector one slot to the right of this one, wrapped to
					// this team size. The probe in its join step skips busy slots.
					sliderScript.currentSlot= (currentSlot + 1) % Globals.numberOfPlayers;
					sliderScript.menuActiveCursor.whichPlayerHijack= (int)whichPlayer;
					}
				}
			}
		}//end zero scale
		else
		{
			transform.localScale = firstScale;
			finalNextObj.transform.position = transform.position;
			finalNextObjPlane.GetComponent<Renderer>().enabled = false;

			zeroScaleCanceling = false;
		}
		
		// Set by EndStuff and cleared by CancelSelection, so this chooses between the joined and
		// browsing behaviour.
		bool isJoined = Globals.TempEnabledPlayersHold[(int)whichPlayer -1];
		
		prevSixPlayers = Globals.numberOfPlayers == 6;

		// Last frame's stick value. It lets the cancel below react only to a fresh push, not to a
		// stick that is already held over.
		float prevPosAdder = posAdder;

		posAdder = InputWrapper.GetMoveHorizontal((int)whichPlayerInput)*axisLimit; 


		if (isJoined)
		{
			if (blinking)
			{
				blinkCount += 0.7f*Time.deltaTime;
				if (!(blinkCount <=  1))
				{
					blinkCount = 0;
					blinkerRight.GetComponent<Renderer>().enabled = false;
					blinkerLeft.GetComponent<Renderer>().enabled = false;
					
					blinking = false;
				}
			}

			Vector2 joyStick = InputWrapper.GetMove((int)whichPlayerInput);

			// In the zeroScale state, sideways input drives the takeover above, not a cancel.
			if (zeroScale) joyStick.x =  0;

			float deadZoneHor = 0.7f;
			// A joined player leaves with a new sideways push past 0.7. This only happens while
			// menuActiveScript is inactive, and EndStuff activates it on every join.
			if (!(Mathf.Abs(prevPosAdder/axisLimit) > deadZoneHor))
			{
				if ((keyXAxis < 0 || !(joyStick.x > -deadZoneHor)) && !menuActiveScript.isActive)
				{
					CancelSelection();
				}
				else if ((keyXAxis > 0 || !(joyStick.x < deadZoneHor)) && !menuActiveScript.isActive)
				{
					CancelSelection();
				}
			}
		}
		else
		{
			// If a cursor is assigned and points at another menu item, this selector does nothing
			// else this frame.
			if ((bool)cursor && cursor.targetItem != myMenuItem) return;
			
			// Outside six-player games, players 5 and 6 get no horizontal input.
			if (Globals.numberOfPlayers != 6)
			{
				if (whichPlayer == 5 || whichPlayer == 6)
				{
					posAdder = 0;
				}
			}


			posAdderY = InputWrapper.GetMoveVertical((int)whichPlayerInput)*axisLimit;

			if (!(posAdder <= axisLimit)) posAdder = axisLimit;
			if (!(posAdder >= -axisLimit)) posAdder = -axisLimit;
			
			if (!(posAdderY <= axisLimit)) posAdderY = axisLimit;
			if (!(posAdderY >= -axisLimit)) posAdderY = -axisLimit;
			
			// Counts seconds the stick stays past +3, and resets when it drops back. The next
			// counter does the same for -3.
			if (!(posAdder <= 3))
			{
				
				posAdderLeft += 1*Time.deltaTime;
				
			}
			else
			{
				posAdderLeft = 0;
			}
			
			
			if (!(posAdder >= -3))
			{
				
				posAdderRight += 1*Time.deltaTime;
				
			}
			else
			{
				posAdderRight = 0;
			}
			
			int vertCount;
			
			// A join starts from a Shoot release, or from a swap, auto-start or takeover request,
			// and only while not joined and not in the bottom menu.
			if ((!(amEnabled) && !inBottomMenu) && (InputWrapper.GetButtonUp("Shoot",(int)whichPlayerInput) || swapped || autoStarted || hijackStarted) && !pressedDown)
			{
				hijackStarted = false;
				pressedDown = true;
				amEnabled = true;
				MenuAudioSource.PlaySelect();
				initialSlotPick = true;
				
				// vertCount equals numberOfPlayers for 2, 4 or 6, and stays 0 for any other value.
				vertCount = 0;
				if (Globals.numberOfPlayers == 2) vertCount = 2;
				if (Globals.numberOfPlayers == 4) vertCount = 4;
				if (Globals.numberOfPlayers == 6) vertCount = 6;
				
				//check to see if already taken use by other player in order
				//of the player join order
				if (autoStarted) currentSlot = autoStartCurrentSlot;
				
				// Skips slots that are taken or hovered by another selector, wrapping at
				// vertCount. For example, with 4 players, a start at slot 1 and slots 1 and 2
				// busy, this lands on slot 3. An auto-start walks in its stored direction and
				// wraps at both ends.
				while (Globals.PgramsPositionsTaken[currentSlot-0] || Globals.PgramsPositionsHovered[currentSlot-0] > 0)
				{
					if (! autoStarted) currentSlot += 1;
					else
					{
						if (! autoStartWentRight) currentSlot -= 1;
						if (autoStartWentRight) currentSlot += 1;
					}
					
					if (currentSlot > vertCount-1) currentSlot = 0;
					if (autoStarted && currentSlot < 0) currentSlot = vertCount-1;
				}
				
				transform.position = Globals.PgramsPositions[currentSlot];
				// Hover counts track how many selectors sit on each slot. A join needs a count of
				// exactly 1.
				Globals.PgramsPositionsHovered[currentSlot] = Globals.PgramsPositionsHovered[currentSlot] + 1;
				
				canVertMove = false;
			}
			
			// Until browsing starts, the marker stays at its scene position.
			if (!(amEnabled) && !inBottomMenu)
			{
				transform.position = originalPos;
			}
			
			// Set by callers right after CancelSelection. It finishes the leave by releasing the
			// slot and hover count and returning currentSlot to this player's home index.
			if (quitting && amEnabled)
			{
				quitting  = false;
				
				amEnabled = false;
				pressedDown = false;
				initialSlotPick = false;

				Globals.PgramsPositionsTaken[currentSlot] = false;
				Globals.PgramsPositionsHovered[currentSlot] = Globals.PgramsPositionsHovered[currentSlot] - 1;
				currentSlot = (int)whichPlayer - 1;

				joinObj.transform.localPosition = joinObjPos;
			}
			
				
			// A vertical push past +5 while browsing switches to the bottom menu.
			if (!(posAdderY <= deadZoneB) && canVertMove && amEnabled && !inBottomMenu)
			{
				amEnabled = false;
				canVertMove = false;
				
				inBottomMenu = true;

				MenuAudioSource.PlayUpDown();

			}
			
			
			if (inBottomMenu)
			{//for when you are in the bottom menu
				graphicBig.GetComponent<Renderer>().enabled = false;
				graphicBig.localScale = Vector3.zero;
				graphicSmall.GetComponent<Renderer>().enabled = true;
				
				
				// Slot 0 tracks BACK and slot 1 tracks NEXT. A Lerp factor of 20 × deltaTime
				// closes about a third of the gap per frame at 60 fps.
				if (currentBottomSlot == 0)
				{
				    transform.position = Vector3.Lerp(transform.position ,new Vector3(backObj.transform.position.x + 3.37f,transform.position.y,backObj.transform.position.z + 9.5f), 20*Time.deltaTime);
				}
				else if (currentBottomSlot == 1)
				{
				    transform.position = Vector3.Lerp(transform.position ,new Vector3(nextObj.transform.position.x + 3.37f,transform.position.y,nextObj.transform.position.z + 9.5f), 20*Time.deltaTime);
				}

				if (InputWrapper.GetButtonUp("Shoot",(int)whichPlayerInput))
				{
					
					// BACK reloads "sceneOne" after a delay, and NEXT raises
					// EveryoneReadyButtonPress.
					if (currentBottomSlot == 0)
					{
						GameObject.Find("leftButtonGraphics/blink/Plane").GetComponent<Renderer>().enabled = true;
							    
						StartCoroutine(LoadLevelOne());
					}
					if (currentBottomSlot == 1)
					{
						GameObject.Find("rightButtonGraphics/blink/PlaneRed").GetComponent<Renderer>().enabled = true;
						
						Globals.EveryoneReadyButtonPress = true;
						
					}
				}
				
				
			}
			else
			{//for outside of bottom menu
						graphicBig.GetComponent<Renderer>().enabled = true;
				graphicBig.localScale = graphicBigFirstScale;
				graphicSmall.GetComponent<Renderer>().enabled = false;
			}
			
			// A vertical push past -5 returns from the bottom menu to browsing.
			if (!(posAdderY >= -deadZoneB) && !amEnabled && canVertMove && inBottomMenu)
			{
				amEnabled = true;
				inBottomMenu = false;
				canVertMove = false;
				
				MenuAudioSource.PlayUpDown();
			}
			
			
			if (!(posAdderY <= deadZoneB) && !(posAdderY >= -deadZoneB))
			{
				canVertMove = false;
			}
			// The vertical move is re-armed only while the stick sits strictly between -5 and +5.
			if (!(posAdderY >= deadZoneB) && !(posAdderY <= -deadZoneB))
			{
				canVertMove = true;
			}
			
			
			// Browsing phase, entered by the join start above.
			if (initialSlotPick)
			{

				// On a bot's slot, the join prompt is pushed 100 units away and the bot's cancel
				// label reads "delete A.I.". holdObj keeps that label so the text can be restored
				// after leaving the slot.
				if (Globals.BotSlots[currentSlot] != null)
				{
					joinObj.transform.localPosition = joinObjPos + new Vector3(0,0,100);

					holdObj =  Globals.BotSlots[currentSlot].transform.Find("cancel");
					((TextMesh)holdObj.GetComponent("TextMesh")).text = "delete A.I.";
				}
				else
				{
					joinObj.transform.localPosition = joinObjPos;

					if (holdObj != null)
					{
						((TextMesh)holdObj.GetComponent("TextMesh")).text = "add/edit";
						holdObj = null;
					}
				}

				vertCount = 0;
				if (Globals.numberOfPlayers == 2) vertCount = 2;
				if (Globals.numberOfPlayers == 4) vertCount = 4;
				if (Globals.numberOfPlayers == 6) vertCount = 6;

				int oldSlot= 0;
				
				// A push below -5 steps to the next slot and a push above +5 to the previous one,
				// wrapping at vertCount. For example, with 6 players, slot 5 wraps to 0. Taken
				// slots are skipped unless a bot holds them, so a bot's slot can be taken over.
				if (!(posAdder >= -deadZoneB) && canSlotMove && ! inBottomMenu)
				{
					MenuAudioSource.PlayUpDown();
					

					justMoved = true;

					canSlotMove = false;

					oldSlot= currentSlot;
					
					currentSlot += 1;
					
					if (currentSlot > vertCount-1) currentSlot = 0;
					
					
					while (Globals.PgramsPositionsTaken[currentSlot] == YESS && Globals.BotSlots[currentSlot] == null)
					{
						currentSlot += 1;
						
						if (currentSlot > vertCount-1) currentSlot = 0;
					}
					// The hover count moves from the old slot to the new one, so every selector is
					// counted on exactly one slot.
					Globals.PgramsPositionsHovered[oldSlot] = Globals.PgramsPositionsHovered[oldSlot] - 1;
					Globals.PgramsPositionsHovered[currentSlot] = Globals.PgramsPositionsHovered[currentSlot] + 1;


				}
				
				if (!(posAdder <= deadZoneB) && canSlotMove && ! inBottomMenu)
				{
					MenuAudioSource.PlayUpDown();

					justMoved = true;

					canSlotMove = false;

					oldSlot= currentSlot;
					
					currentSlot -= 1;
					
					if (currentSlot < 0) currentSlot = vertCount-1;
					
					
					while (Globals.PgramsPositionsTaken[currentSlot] == YESS && Globals.BotSlots[currentSlot] == null)
					{
						currentSlot -= 1;
						
						if (currentSlot < 0) currentSlot = vertCount-1;
					}
					Globals.PgramsPositionsHovered[oldSlot] = Globals.PgramsPositionsHovered[oldSlot] - 1;
					Globals.PgramsPositionsHovered[currentSlot] = Globals.PgramsPositionsHovered[currentSlot] + 1;


					
				}
				
				if (!canSlotMove && !(posAdder >= deadZoneB) && !(posAdder <= -deadZoneB))
				{
					canSlotMove = true;
				}
				
				if (amEnabled) transform.position = Vector3.Lerp(transform.position, Globals.PgramsPositions[currentSlot], 20*Time.deltaTime);
				
				// While over a slot (z below 10), the first half of the slots is the left team.
				// For example, with 6 players, slots 3 to 5 are on the right.
				if (!(transform.position.z >= 10))
				{
					leftSide = true;
					if (Globals.numberOfPlayers == 2 && currentSlot == 1)		leftSide = false;
					if (Globals.numberOfPlayers == 4 && currentSlot > 1)		leftSide = false;
					if (Globals.numberOfPlayers == 6 && currentSlot > 2)		leftSide = false;
					
				}
				
				
				// A swap joins without a press. Otherwise a Shoot release joins only if this
				// selector is the sole one hovering the slot.
				if (InputWrapper.GetButtonUp("Shoot",(int)whichPlayerInput) || swapped)
				{
					
					if (!pressedDown && Globals.PgramsPositionsHovered[currentSlot] == 1 && ! inBottomMenu)
					{
						if (justMoved) interruptedMove = true;
						pressedDown = true;

						EndStuff();
					}
				}
				
			}//end initial slotPick
			

			// A Shoot release on a slot shared with another selector either removes the bot
			// sitting there or flashes the X mark.
			if (InputWrapper.GetButtonUp("Shoot",(int)whichPlayerInput))
			{
				if (!(transform.position.z >= 10) && ! pressedDown && Globals.PgramsPositionsHovered[currentSlot] > 1)
				{
							if (Globals.BotSlots[currentSlot] != null)
							{

								Destroy(Globals.BotSlots[currentSlot].gameObject);

								int whichTeam= 0;
								// Finds the bot-controlled player whose published slot matches
								// this one. If none matches, whichTeam stays 0.
								for (int i= 0; i < Globals.TeamPickObjectsCurrentSlot.Length; i++)
								{
									if (Globals.TeamPickObjectsCurrentSlot[i] == currentSlot)
									{
										if (MotherBrain.IsBotControlled(i+1))
										{
											whichTeam= i;
											break;
										}
									}
								}

								sliderTeamPickB teamPickRef = ((sliderTeamPickB)((Component)Globals.TeamPickObjects[whichTeam]).transform.Find("slider").GetComponent("sliderTeamPickB"));

								//delete the menu
								teamPickRef.menuActiveCursor.nextMenuActive = false;
								
								MotherBrain.playerBehavior[whichTeam] = -1;
								
								Globals.ReadyCount --;		
								
								teamPickRef.CancelSelection();
								teamPickRef.quitting = true;	
								MenuAudioSource.PlayBack();
							}
							else
							{
								blinkX = true;
								MenuAudioSource.PlayBack();
							}
				
				}
				
			}


			// Shows the X mark for about one second, then hides it again.
			if (blinkX)
			{
				xCount += 1*Time.deltaTime;
				if (! (xCount >= 1)) xObj.transform.localScale = xScale;
				if (!(xCount <= 1))
				{
					xObj.transform.localScale = Vector3.zero;
					xCount = 0;
					blinkX = false;
				}
			}




			// This published slot is what the bot lookup above matches against.
			Globals.TeamPickObjectsCurrentSlot[(int)whichPlayer - 1] = currentSlot;
		
			if (interruptedMove)
			{
				interruptedMove = false;
				transform.position = Globals.PgramsPositions[currentSlot];
			}


			
		}

	    
	} //end update



    /// <summary>
    /// Linear search that compares with the Boo runtime equality operator, so boxed numbers match
    /// by value. It returns -1 when the value is absent.
    /// </summary>
    public static int IndexOf(UnityScript.Lang.Array array,object value){
        for (int i=0; i<array.length; i++) {
            if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(value, (object) (array[i]))) {
                return i;
            }
        }
        return -1;
    }

	public virtual void AddToCaptainOrder(int playerNumber,bool left)
	{
		// Removing first keeps each player in one list at most, placed at the end of their current
		// side.
		RemoveFromCaptainOrder(playerNumber);

		if (left)
		{
			Globals.captainListLeft.Add(playerNumber);
			
			
		}
		else
		{
			Globals.captainListRight.Add(playerNumber);
			
			
		}
	}

	public virtual void RemoveFromCaptainOrder(int playerNumber)
	{
		RemoveFromArray(Globals.captainListLeft,playerNumber);
		RemoveFromArray(Globals.captainListRight,playerNumber);
	}

	/// <summary>
	/// Does nothing when the value is absent.
	/// </summary>
	public virtual void  RemoveFromArray(UnityScript.Lang.Array array,object value)
	{
		int index = IndexOf(array,value);
		
		if (-1 != index)
		{
			array.RemoveAt(index);
		}
		
	}

	public virtual void CancelSelection()
	{
		

		// When cancelling is locked, nothing changes. Callers still set quitting, and the Update
		// code for a quitting selector only acts while amEnabled.
		if (!Globals.PlayerCanNotCancel)
		{
			joinObj.transform.localPosition = joinObjPos;

			// The hover count and amEnabled are not changed here. The quitting handling in Update
			// does that, so callers set quitting after this call.
			Globals.PgramsPositionsTaken[currentSlot] = false;
			Globals.WhichPlayerSlot[(int)whichPlayer - 1] = 0;

			zeroScale =  false;

			menuActiveReady.isActive = false;
			
			menuActiveScript.isActive = false;
			
			mainCircle.GetComponent<Renderer>().enabled = true;
			circle1.GetComponent<Renderer>().enabled = false;
			circle2.GetComponent<Renderer>().enabled = false;

			
			Globals.TempEnabledPlayersHold[(int)whichPlayer-1] = false;

			RemoveFromCaptainOrder((int)whichPlayer);
			// Must be read before the player's own entry is zeroed below.
			float leaverPos = Globals.PlayerOrder[(int)whichPlayer].x;
			
			if (leftSide)
			{
				Globals.ShipSelectLeftTeam -= 1;
				
				Globals.PlayerOrder[(int)whichPlayer].x = 0;
				
				// PlayerOrder holds the join position in x and the team in y, with 0 for left.
				// Players on the same side who joined after the leaving player move down by one.
				for (int i = 1; i < 7; i++)
				{
					if (Globals.PlayerOrder[i].x > leaverPos && Globals.PlayerOrder[i].y == 0)
					{
						Globals.PlayerOrder[i].x = Globals.PlayerOrder[i].x - 1;
					}
				}
			}
			else
			{
				Globals.ShipSelectRightTeam -= 1;
				
				Globals.PlayerOrder[(int)whichPlayer].x = 0;
				
				for (int i = 1; i < 7; i++)
				{
					if (Globals.PlayerOrder[i].x > leaverPos && Globals.PlayerOrder[i].y == 1)
					{
						Globals.PlayerOrder[i].x = Globals.PlayerOrder[i].x - 1;
					}
				}
			}


			// Set only by SwapBot. It restarts the join 0.5 s later at the stored slot.
			if (autoStartAfterCancel)
			{
				autoStartAfterCancel = false;
				StartCoroutine(AutoStart());
			}
		}//end can not cancel
	}

		/// <summary>
		/// Same release steps as CancelSelection, but it ignores PlayerCanNotCancel, leaves
		/// WhichPlayerSlot unchanged and never schedules an auto-start.
		/// </summary>
		public virtual void CancelSelectionBots()
	{
			joinObj.transform.localPosition = joinObjPos;

			Globals.PgramsPositionsTaken[currentSlot] = false;

			zeroScale =  false;

			menuActiveReady.isActive = false;
			
			menuActiveScript.isActive = false;
			
			mainCircle.GetComponent<Renderer>().enabled = true;
			circle1.GetComponent<Renderer>().enabled = false;
			circle2.GetComponent<Renderer>().enabled = false;

			
			Globals.TempEnabledPlayersHold[(int)whichPlayer-1] = false;

			RemoveFromCaptainOrder((int)whichPlayer);
			float leaverPos = Globals.PlayerOrder[(int)whichPlayer].x;
			
			if (leftSide)
			{
				Globals.ShipSelectLeftTeam -= 1;
				
				Globals.PlayerOrder[(int)whichPlayer].x = 0;
				
				for (int i = 1; i < 7; i++)
				{
					if (Globals.PlayerOrder[i].x > leaverPos && Globals.PlayerOrder[i].y == 0)
					{
						Globals.PlayerOrder[i].x = Globals.PlayerOrder[i].x - 1;
					}
				}
			}
			else
			{
				Globals.ShipSelectRightTeam -= 1;
				
				Globals.PlayerOrder[(int)whichPlayer].x = 0;
				
				for (int i = 1; i < 7; i++)
				{
					if (Globals.PlayerOrder[i].x > leaverPos && Globals.PlayerOrder[i].y == 1)
					{
						Globals.PlayerOrder[i].x = Globals.PlayerOrder[i].x - 1;
					}
				}
			}
	}
	
	public virtual bool isEnabled()
	{
		
		bool retVal = (Globals.TempEnabledPlayersHold[(int)whichPlayer-1]);
		
		return retVal;
	}
	
	/// <summary>
	/// Commits the join at currentSlot. A bot found there is destroyed and ReadyCount goes down by
	/// one.
	/// </summary>
	public virtual void EndStuff()
	{
		MenuAudioSource.PlaySelect();

		
		menuActiveScript.isActive = true;

		joinObj.transform.position = joinObjPos + new Vector3(0,0,100);

		if (Globals.BotSlots[currentSlot] != null)
		{
			Destroy(Globals.BotSlots[currentSlot].gameObject);
			Globals.ReadyCount --;
		}

		Globals.PgramsPositionsTaken[currentSlot+0] = true;

		menuActiveScript.newPos = Globals.PgramsPositions[currentSlot]+new Vector3(2,5,-1.5f);

		// The join position is the side's new head count, and y records the side as 0 for left and
		// 1 for right.
		if (leftSide)
		{
			Globals.ShipSelectLeftTeam += 1;
			Globals.PlayerOrder[(int)whichPlayer].x = Globals.ShipSelectLeftTeam;
			Globals.PlayerOrder[(int)whichPlayer].y = 0;
		}
		else
		{
			Globals.ShipSelectRightTeam += 1;
			Globals.PlayerOrder[(int)whichPlayer].x = Globals.ShipSelectRightTeam;
			Globals.PlayerOrder[(int)whichPlayer].y = 1;
		}


		Globals.TempEnabledPlayersHold[(int)whichPlayer-1] = true;
		Globals.TempPlayersOnLeftHold[(int)whichPlayer-1] = leftSide;
		AddToCaptainOrder((int)whichPlayer, leftSide);

		if (cursor && whichPlayer == 1) 
		{
			cursor.goDown();
			cursor.clearHoldTimes();
		}

		if (initials)
		{
			initials.gameObject.SetActiveRecursively(true);

			if (leftSide) initials.transform.position = leftInitialsPosition.transform.position;
			else initials.transform.position = rightInitialsPosition.transform.position;
		}

		// After a swap, the bot menu opens already set to the bot type taken over, and the sign-in
		// cursor is squashed to zero height.
		if (swapped)
		{
			menuActiveCursor.nextMenuActive = true;

			Vector3 holdScale = menuActiveCursor.transform.localScale;
			menuActiveCursor.transform.localScale = new Vector3(holdScale.x, 0, holdScale.z);
		
			Vector3 holdScale2 = menuActiveCursor.words.transform.localScale;
			menuActiveCursor.words.transform.localScale = new Vector3(holdScale2.x, 0, holdScale2.z);
		
			menuBotsActive.isActive = true;
			menuBotsActive.newPos = transform.position + new Vector3(1.8f,10,-1.2f);
			menuBotsCursor.currentSpot = swappedBotTypeHolder;
			menuBotsCursor.bottomMenu = true;
			menuBotsCursor.buttonPressed = true;
			menuBotsCursor.pickedBot = true;
			menuBotsCursor.pickedBotCount = 0.5f;

			swapped = false;
		}

		if (autoStarted) autoStarted = false;

		Globals.WhichPlayerSlot[(int)whichPlayer -1] = currentSlot;

	}

	public virtual bool readyToCount()
	{
		// Outside six-player games both sides need at least 2 players. In six-player games both
		// sides need at least 3.
		bool retVal = (Globals.ShipSelectLeftTeam > 1 && Globals.ShipSelectRightTeam > 1 && Globals.numberOfPlayers != 6);

		if (! retVal)
		{
			retVal = (Globals.ShipSelectLeftTeam > 2 && Globals.ShipSelectRightTeam > 2 && Globals.numberOfPlayers == 6);
		}

  		return retVal;
	}

	public virtual System.Collections.IEnumerator LoadLevelOne()
	{
		MenuAudioSource.PlayBack();
		// The delay lets the back sound play before the scene reloads.
		yield return new WaitForSeconds (1.2f);

		Application.LoadLevel("sceneOne");
	}


	public virtual System.Collections.IEnumerator AutoStart()
	{
		yield return new WaitForSeconds (0.5f);
		// The next Update sees autoStarted and runs the join branch from autoStartCurrentSlot.
		autoStarted = true;

	}

	/// <summary>
	/// Runs on a bot-controlled selector. It destroys the bot at its slot and gives that slot and
	/// the bot's behaviour to the first idle human selector, marked as swapped, so that selector
	/// joins there on its next Update. It then cancels itself and schedules an auto-rejoin.
	/// </summary>
	public virtual void SwapBot(bool wentRight)
	{
		bool botSlotFound= true;
		
		int vertCount;
		vertCount = 0;
		if (Globals.numberOfPlayers == 2) vertCount = 2;
		if (Globals.numberOfPlayers == 4) vertCount = 4;
		if (Globals.numberOfPlayers == 6) vertCount = 6;
		
		pressedDown = true;

		print("doing swap");

		menuActiveCursor.nextMenuActive = false;
		
		Destroy(Globals.BotSlots[currentSlot].gameObject);

		int botSlotPlayerIndex;
		botSlotPlayerIndex = 0;
		// The scan reports no idle human once it reaches index vertCount - 1 without a match.
		for (int i = 0; i < Globals.numberOfPlayers; i++)
		{
			if (! MotherBrain.IsBotControlled(i+1) && ! ((sliderTeamPickB)((Component)Globals.TeamPickObjects[i]).transform.Find("slider").GetComponent("sliderTeamPickB")).amEnabled)
			{
				botSlotPlayerIndex= i;
				botSlotFound= true;
				break;
			}
			else
			{
				if (i == vertCount-1)
				{
					botSlotFound = false;
					break;
				}
			}
		}
		
		if (botSlotFound)
		{
    			sliderTeamPickB botSlotSliderScript = ((sliderTeamPickB)((Component)Globals.TeamPickObjects[botSlotPlayerIndex]).transform.Find("slider").GetComponent("sliderTeamPickB"));
				botSlotSliderScript.swapped = true;
				botSlotSliderScript.currentSlot = currentSlot;
				botSlotSliderScript.swappedBotTypeHolder = MotherBrain.playerBehavior[(int)whichPlayer-1];
		}
		
		// Clearing the behaviour and lowering ReadyCount undoes this bot's registration before the
		// cancel runs.
		MotherBrain.playerBehavior[(int)whichPlayer-1] = -1;
		
		Globals.ReadyCount --;		
		
		autoStartAfterCancel = true;
		autoStartWentRight = wentRight;
		autoStartCurrentSlot = currentSlot;
		
		CancelSelection();
		quitting = true;

	}
} //end class
