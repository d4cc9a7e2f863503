/*
 * Runs the team-select slots. Slot 0 clones itself into six slot objects at the positions in
 * Globals.PgramsPositions, and each active slot reads its player's stick and fire button every
 * frame. Once as many cursors report selectPos 2 as there are players, slot 0 starts
 * GoToArenaSelect, since it is the only slot whose array is filled. That coroutine freezes input,
 * renumbers unjoined CPU slots, writes the chosen players, sides, team order, initials and bot
 * behaviors into Globals and MotherBrain, then plays a swipe and loads sceneOne. The static
 * SlotSelectObjs array, set by slot 0, lets any slot compare its initials with the others in
 * IsIdAvailable.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class teamzSlotSelect : MonoBehaviour
{
	/// <summary>
	/// Index of this slot, used to pick its position from Globals.PgramsPositions and its preview
	/// in playerPreviewManager; the copies get 1 to 5.
	/// </summary>
	public int currentSlot;
	/// <summary>
	/// One-based player number shown on the slot; minus one, it indexes the per-player arrays in
	/// Globals.
	/// </summary>
	public int whichPlayer = 1;
	public TextMesh whichPlayerObj;
	
	public Vector3 stickAmount;
	/// <summary>
	/// Set from GetButtonUp, so it is true only on the frame the Shoot button is released.
	/// </summary>
	public bool buttonDown;
	
	/// <summary>
	/// Filled with all six slots only on slot 0; on the copies, Start replaces it with an array of
	/// six nulls.
	/// </summary>
	public Transform[] slotSelectObjs;
	public Transform firstHighlightObj;
	public bool firstObj = true;
	
	/// <summary>
	/// Cleared once GoToArenaSelect has started, so the ready count cannot start it a second time.
	/// </summary>
	private bool doHowManyReady = true;
	
	public PlayerPreviewManager playerPreviewManager;

	public string initials;

	public bool isABot = false;

	public Transform swipeInObj;

	/// <summary>
	/// Points at slot 0's array, so every slot can reach the full set of six.
	/// </summary>
	[System.NonSerialized]
	public static Transform[] SlotSelectObjs;
	
	// Use this for initialization
	public virtual void OnEnable () {
		// Runs on each activation, moving the slot back to its fixed position and hiding its
		// number and preview.
		this.transform.position = Globals.PgramsPositions[currentSlot];
		HidePlayerNumber();
	}
	
	public virtual void Start () {
		// The copies made below also run Start, but their currentSlot is not 0, so they keep this
		// empty array.
		slotSelectObjs = new Transform[6];
		
		if (currentSlot == 0) {
			SlotSelectObjs = slotSelectObjs;
			
			for (var i = 0; i < slotSelectObjs.Length; i++) {
				if (i == 0) {
					slotSelectObjs[i] = gameObject.transform;
				} else {
					// Instantiate copies this object's component values, so each copy's
					// currentSlot and firstObj are overwritten right after.
					GameObject theSlot = (GameObject)Instantiate(gameObject, Globals.PgramsPositions[i], Quaternion.identity);
					theSlot.GetComponent<teamzSlotSelect>().currentSlot = i;
					theSlot.GetComponent<teamzSlotSelect>().firstObj = false;
					theSlot.SetActive(false);
					slotSelectObjs[i] = theSlot.transform;
				}
			}
			
			// Slot 0 hides itself too, so all six stay inactive until something activates them,
			// which also runs OnEnable.
			gameObject.SetActive(false);
		}
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// While the disconnected-controller dialog is open, no input is read and no ready check
		// runs.
		if (ControllerDisconnectedNotification.DialogOpen) {
			return;
		}

		Inputs();
		if (doHowManyReady) {
			HowManyReady();
		}
	}
	
	public virtual void Inputs () {
		stickAmount = new Vector3(InputWrapper.GetMoveHorizontal(whichPlayer), InputWrapper.GetMoveVertical(whichPlayer), 0);
		buttonDown = InputWrapper.GetButtonUp("Shoot", whichPlayer);
		// During the transition out, every slot reads as idle.
		if (Globals.NobodyMoveTeamSelect) {
			stickAmount = Vector3.zero;
			buttonDown = false;
		}
	}
	
	public virtual void ShowPlayerNumber(int num) {
		whichPlayerObj.text = num.ToString();
		whichPlayerObj.gameObject.SetActive(true);
	}
	
	public virtual void ShowPlayerNumber() {
		whichPlayerObj.text = whichPlayer.ToString();
		whichPlayerObj.gameObject.SetActive(true);
	}
	
	public virtual void HidePlayerNumber() {
		whichPlayerObj.gameObject.SetActive(false);
		playerPreviewManager.DeactivatePreview(currentSlot);
	}
	
	/// <summary>
	/// Gives each CPU slot that is at playerCPUPos 1 with a hidden plane the lowest player number
	/// whose highlight is not ready, searching upward from where the previous CPU left off.
	/// Example: if the highlights for players 1 and 2 are ready and 3 is not, the first such CPU
	/// becomes player 3, and the next search starts at 4.
	/// </summary>
	public virtual void Rearranger() {
		var cpuPosUp = true;
		var cpuPosRearrange = 1;
		for (var i = 0; i < slotSelectObjs.Length; i++) {
			var currentP = slotSelectObjs[i].GetComponent<teamzCursor>();
			if (currentP.playerCPUPos == 1 && currentP.planeObj.GetComponent<Renderer>().enabled == false) { //move cpus that have not joined up into pos 1
				var thisPlayerIsReady = firstHighlightObj.GetComponent<teamzHighlight>().highlightObjs[cpuPosRearrange - 1].GetComponent<teamzHighlight>().thisPlayerReady;
			
				// cpuPosUp never changes, so this skips ready highlights; the break stops the
				// index at the array length.
				while (thisPlayerIsReady == cpuPosUp) {
					cpuPosRearrange++;
					thisPlayerIsReady = firstHighlightObj.GetComponent<teamzHighlight>().highlightObjs[cpuPosRearrange - 1].GetComponent<teamzHighlight>().thisPlayerReady;
					
					if (cpuPosRearrange == slotSelectObjs.Length) {
						break;
					}
				} //find the highlight that the cpu is hovering over

				if (thisPlayerIsReady == false) {
					teamzSlotSelect currentP2 = slotSelectObjs[i].GetComponent<teamzSlotSelect>();
					currentP2.whichPlayer = cpuPosRearrange;
					currentP2.ShowPlayerNumber(cpuPosRearrange);
					playerPreviewManager.SetPreviewPlayerNumber(i, cpuPosRearrange);
					
					cpuPosRearrange++;
					// Capped at six, so the next lookup at cpuPosRearrange - 1 is at most 5.
					if (cpuPosRearrange > slotSelectObjs.Length) {
						cpuPosRearrange = slotSelectObjs.Length;
					}
				} //move the cpu to the highest possible spot not hovering over another highlight
			}
		}
	}
	
	/// <summary>
	/// Counts cursors whose selectPos is 2; null entries are skipped, which is every entry on the
	/// copies.
	/// </summary>
	public virtual void HowManyReady() {
		var readyPlayers = 0;
		for (var i = 0; i < slotSelectObjs.Length; i++) {
			if (slotSelectObjs[i] != null) {
				var currentP = slotSelectObjs[i].GetComponent<teamzCursor>().selectPos;
				if (currentP == 2) {
					readyPlayers++;
					
					// Checked inside the loop, so the transition starts as soon as the count
					// reaches the player count.
					if (readyPlayers == Globals.numberOfPlayers) {
						StartCoroutine(GoToArenaSelect());
						doHowManyReady = false;
					}
				}
			}
		}
	}
	
	public virtual IEnumerator GoToArenaSelect() {
		var i = 0;
		
		Globals.NobodyMoveTeamSelect = true;
		
		// Must run before the globals below are built, since they read the whichPlayer numbers it
		// may reassign.
		Rearranger();
		
		
		Globals.TempEnabledPlayersHold[0] = false;
		Globals.TempEnabledPlayersHold[1] = false;
		Globals.TempEnabledPlayersHold[2] = false;
		Globals.TempEnabledPlayersHold[3] = false;
		Globals.TempEnabledPlayersHold[4] = false;
		Globals.TempEnabledPlayersHold[5] = false;
		// Marks entries by player number, not by slot: slot i's whichPlayer picks the entry.
		for (i = 0; i < Globals.TempEnabledPlayersHold.Length; i++) {
			var isReady = slotSelectObjs[i].GetComponent<teamzCursor>().selectPos;
			if (isReady == 2) {
				Globals.TempEnabledPlayersHold[slotSelectObjs[i].GetComponent<teamzSlotSelect>().whichPlayer - 1] = true;
			}
		} //make sure the values for players that are ready are set to true in temp hold
		
		Globals.WhichPlayerSlot[0] = -1;
		Globals.WhichPlayerSlot[1] = -1;
		Globals.WhichPlayerSlot[2] = -1;
		Globals.WhichPlayerSlot[3] = -1;
		Globals.WhichPlayerSlot[4] = -1;
		Globals.WhichPlayerSlot[5] = -1;


		// Maps each player number to the slot index it sits in; players with no slot keep -1.
		for (i = 0; i < Globals.numberOfPlayers; i++) {
			teamzSlotSelect selectP = slotSelectObjs[i].GetComponent<teamzSlotSelect>();
			var currentPlayer = selectP.whichPlayer;
			Globals.WhichPlayerSlot[currentPlayer - 1] = i;
		} //set after rearanging the players so that they are the right collumn


		// Integer division splits the slots into halves: with 4 players, slots 0 and 1 are left
		// and slots 2 and 3 are right. A slot of -1 also counts as left.
		Globals.P1Left = Globals.WhichPlayerSlot[0] < Globals.numberOfPlayers / 2;
		Globals.P2Left = Globals.WhichPlayerSlot[1] < Globals.numberOfPlayers / 2;
		Globals.P3Left = Globals.WhichPlayerSlot[2] < Globals.numberOfPlayers / 2;
		Globals.P4Left = Globals.WhichPlayerSlot[3] < Globals.numberOfPlayers / 2;
		Globals.P5Left = Globals.WhichPlayerSlot[4] < Globals.numberOfPlayers / 2;
		Globals.P6Left = Globals.WhichPlayerSlot[5] < Globals.numberOfPlayers / 2;
		
		Globals.captainListLeft = new UnityScript.Lang.Array();
		Globals.captainListRight = new UnityScript.Lang.Array();
		// The captain lists hold the one-based numbers of enabled players, in player order, split
		// by side.
		for (i = 0; i < 6; i++) {
			if (Globals.TempEnabledPlayersHold[i]) {
				if (Globals.WhichPlayerSlot[i] < Globals.numberOfPlayers / 2) {
					Globals.captainListLeft.Add(i+1);
				} else {
					Globals.captainListRight.Add(i+1);
				}
			}
		}

		var leftTeamSpot = 1;
		var rightTeamSpot = 1;
		
		// With two players, each side's only player gets team spot 3 instead of 1.
		if (Globals.numberOfPlayers == 2) {
			leftTeamSpot = 3;
			rightTeamSpot = 3;
		}
		
		
		// Each enabled player takes the next free spot on its side, in player-number order; x is
		// the spot, and y is 0 for left and 1 for right. Example with 4 players where P1 and P3
		// are left: P1 gets (1,0), P2 (1,1), P3 (2,0) and P4 (2,1).
		if (Globals.TempEnabledPlayersHold[0]) {
			if (Globals.P1Left) {
				Globals.PlayerOrder[1].x = leftTeamSpot;
				Globals.PlayerOrder[1].y = 0;
				leftTeamSpot++;
			} else {
				Globals.PlayerOrder[1].x = rightTeamSpot;
				Globals.PlayerOrder[1].y = 1;
				rightTeamSpot++;
			}
		}
		if (Globals.TempEnabledPlayersHold[1]) {
			if (Globals.P2Left) {
				Globals.PlayerOrder[2].x = leftTeamSpot;
				Globals.PlayerOrder[2].y = 0;
				leftTeamSpot++;
			} else {
				Globals.PlayerOrder[2].x = rightTeamSpot;
				Globals.PlayerOrder[2].y = 1;
				rightTeamSpot++;
			}
		}
		if (Globals.TempEnabledPlayersHold[2]) {
			if (Globals.P3Left) {
				Globals.PlayerOrder[3].x = leftTeamSpot;
				Globals.PlayerOrder[3].y = 0;
				leftTeamSpot++;
			} else {
				Globals.PlayerOrder[3].x = rightTeamSpot;
				Globals.PlayerOrder[3].y = 1;
				rightTeamSpot++;
			}
		}
		if (Globals.TempEnabledPlayersHold[3]) {
			if (Globals.P4Left) {
				Globals.PlayerOrder[4].x = leftTeamSpot;
				Globals.PlayerOrder[4].y = 0;
				leftTeamSpot++;
			} else {
				Globals.PlayerOrder[4].x = rightTeamSpot;
				Globals.PlayerOrder[4].y = 1;
				rightTeamSpot++;
			}
		}
		if (Globals.TempEnabledPlayersHold[4]) {
			if (Globals.P5Left) {
				Globals.PlayerOrder[5].x = leftTeamSpot;
				Globals.PlayerOrder[5].y = 0;
				leftTeamSpot++;
			} else {
				Globals.PlayerOrder[5].x = rightTeamSpot;
				Globals.PlayerOrder[5].y = 1;
				rightTeamSpot++;
			}
		}
		if (Globals.TempEnabledPlayersHold[5]) {
			if (Globals.P6Left) {
				Globals.PlayerOrder[6].x = leftTeamSpot;
				Globals.PlayerOrder[6].y = 0;
				leftTeamSpot++;
			} else {
				Globals.PlayerOrder[6].x = rightTeamSpot;
				Globals.PlayerOrder[6].y = 1;
				rightTeamSpot++;
			}
		}
		//set the team order and set whether players are on the left using 
		
		for (i = 0; i < 6; i++) {
			Globals.TempPlayersOnLeftHold[i] = Globals.WhichPlayerSlot[i] < Globals.numberOfPlayers / 2;
		} //set whether player is on left side in hold value
		
		
		
		
		
		// Only the first numberOfPlayers slots are passed on, and each writes to the player entry
		// given by its whichPlayer.
		var slotIndex = 0;
		while (slotIndex < Globals.numberOfPlayers) {
			teamzSlotSelect slot = slotSelectObjs[slotIndex].GetComponentInChildren<teamzSlotSelect>();
			if (!slot.isABot) {
				// Human initials are kept only when they are exactly three characters long, and
				// humans get behavior -1.
				if (slot.initials.Length != 3) {
					Globals.SetPlayerInitials(slot.whichPlayer, "");
				} else {
					Globals.SetPlayerInitials(slot.whichPlayer, slot.initials);
				}
				
				MotherBrain.SetBehavior(slot.whichPlayer, -1);
			} else {
				// A bot gets no initials; its initials string is passed to MotherBrain as its
				// behavior instead.
				Globals.SetPlayerInitials(slot.whichPlayer, "");
				MotherBrain.SetBehavior(slot.whichPlayer, slot.initials);
			}
			
			slotIndex = slotIndex + 1 ;
		}
		
		Globals.MakeLevelSelectOnStart = true;
		// The swipe object appears 1.45 seconds in, and the scene loads 0.7 seconds later, 2.15
		// seconds after the start.
		yield return new WaitForSeconds(1.45f);
		Instantiate(swipeInObj, new Vector3(0.0f, 124.3479f, 0.0f), Quaternion.Euler(0,0,0));
		yield return new WaitForSeconds(0.7f);
		Globals.NobodyMoveTeamSelect = false;
		cursorLevelSelect.loadLevelSelectAtLevel = -1;
		Application.LoadLevel("sceneOne");
	}




	/// <summary>
	/// Returns true only for exactly three characters that no ready slot among the first
	/// numberOfPlayers already uses. A ready slot's own initials are included in that check.
	/// </summary>
	public virtual bool IsIdAvailable() {
		
		if (initials.Length != 3) {
			return false;
		}

		for (var i = 0; i < Globals.numberOfPlayers; i++) {
			teamzCursor cursorScript = SlotSelectObjs[i].GetComponent<teamzCursor>();
			if (cursorScript.selectPos == 2) {
				teamzSlotSelect slot = cursorScript.GetComponentInChildren<teamzSlotSelect>();
				var otherInitials = slot.initials;
				if (otherInitials == initials) {
					return false;
				}
			}
		}

		return true;
	}

}
