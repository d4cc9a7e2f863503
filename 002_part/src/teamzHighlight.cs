/*
 * Runs one player's highlight on a team-select screen. Each frame it reads that player's stick and
 * Shoot release. It steps a horizontal slot index that wraps over Globals.numberOfPlayers and a
 * vertical index that toggles between two rows, then starts PickSlotObj to act on the press. Row 0
 * opens the chosen slot's teamzSlotSelect and teamzCursor for this player and disables this
 * component. Row 1 starts the match and loads "sceneOne". The sibling teamzHighlightPosition reads
 * currentSlot and currentSlotVert to place the graphic, and waits for HasAppeared.
 */
using System;
using UnityEngine;
using System.Collections;
using Boo.Lang;

[Serializable]
public class teamzHighlight
	: MonoBehaviour
{
	public int whichPlayer = 1;
	public int currentSlot;
	public int currentSlotVert;
	public bool canMove = true;
	public Transform firstSlotObj;
	public Transform highlightObj;
	public Transform graphicObj;
	public Transform backBlinkPlane;
	public bool thisPlayerReady;
	public int thisPlayerReadySlot;
	public Transform[] highlightObjs;
	public wobbleGeneral myWobbleScript;
	
	private bool canPush = true;
	private float canPushCount;
	private float canPushWait = .25f;
	private bool buttonDown;
	private float stickAmount;
	private float stickAmountVert;
	private bool initialInvisible = true;
	private teamzHighlightPosition mover;
	public virtual bool HasAppeared ()
	{
		return !initialInvisible;
	}

	public Transform swipeInObj;
	
	public SelectedBotNameHolder selectedBots;
	
	public virtual void  Start ()
	{
		// Six entries: index 0 is this object and 1 to 5 are clones. Only player 1 clones; the
		// clones get whichPlayer 2 to 6 before their own Start runs, so they skip this loop.
		highlightObjs = new Transform[6];
		
		if(whichPlayer == 1)
		{
			for(int x = 0; x < highlightObjs.Length; x++)
			{
				if(x==0)
				{
					highlightObjs[x] = this.gameObject.transform;
				}
				else
				{
					GameObject _highlightObj = ((GameObject)(UnityEngine.Object.Instantiate(this.gameObject,Globals.PgramsPositions[x],Quaternion.identity)));
					((teamzHighlight)_highlightObj.GetComponent(typeof(teamzHighlight))).whichPlayer = x+1;
					((teamzHighlight)_highlightObj.GetComponent(typeof(teamzHighlight))).currentSlot = x % Globals.numberOfPlayers;
					highlightObjs[x] = _highlightObj.transform;
				}
			}
		}
		
		selectedBots = (SelectedBotNameHolder)GameObject.Find("SelectedBotNameHolder").GetComponent(typeof(SelectedBotNameHolder));
		
		mover = (teamzHighlightPosition)this.GetComponent(typeof(teamzHighlightPosition));
	}
	
	// Update is called once per frame
	public virtual void  Update ()
	{
		// While the controller-disconnected dialog is open, no input is read and nothing moves.
		if (ControllerDisconnectedNotification.DialogOpen) {
			return;
		}

		// Hidden every frame; PickSlotObj shows it again only on the frame a slot is opened.
		highlightObj.GetComponent<Renderer>().enabled = false;
		
		buttonDown = InputWrapper.GetButtonUp("Shoot", whichPlayer);
		stickAmount = InputWrapper.GetMoveHorizontal(whichPlayer);
		stickAmountVert = InputWrapper.GetMoveVertical(whichPlayer);
		
		// Zeroing all input blocks both movement and selection for every highlight.
		if (Globals.NobodyMoveTeamSelect) {
			stickAmount = 0;
			stickAmountVert = 0;
			buttonDown = false;
		}

		// Stick right lowers the slot and left raises it. canMove allows one step per push until
		// the stick returns to the dead zone.
		if (stickAmount > .7f && canMove)
		{
			canMove = false;
			currentSlot -= 1;
			MenuAudioSource.PlayUpDown();
		}
		if (stickAmount < -.7f && canMove)
		{
			canMove = false;
			currentSlot += 1;
			MenuAudioSource.PlayUpDown();
		}	
		
		// Wraps both ways. With 4 players, slot 4 becomes 0 and -1 becomes 3.
		if (currentSlot > Globals.numberOfPlayers-1)
		{
			currentSlot = 0;
		}

		if (currentSlot < 0)
		{
			currentSlot = Globals.numberOfPlayers-1;
		}	
		
		// Only rows 0 and 1 exist, so either direction toggles between the slot row and the start
		// row.
		if (stickAmountVert > .7f && canMove)
		{
			canMove = false;
			currentSlotVert += 1;
			MenuAudioSource.PlayUpDown();
		}
		if (stickAmountVert < -.7f && canMove)
		{
			canMove = false;
			currentSlotVert -= 1;
			MenuAudioSource.PlayUpDown();
		}	
		
		if (currentSlotVert > 1)
		{
			currentSlotVert = 0;
		}

		if (currentSlotVert < 0)
		{
			currentSlotVert = 1;
		}			
		
		// Started every frame, but it only acts on a Shoot release while canPush is set.
		StartCoroutine(PickSlotObj());
		
		
		
		// Below 0.2 on both axes the stick counts as centred, which re-arms a single step.
		if (stickAmount > -.2f && stickAmount < .2f && stickAmountVert > -.2f && stickAmountVert < .2f)
		{
			canMove = true;
		}
		
		// While a press is cooling down, movement stays blocked and the timer runs to canPushWait.
		// That is 0.25 s normally and 4 s after the start row is chosen.
		if (!canPush)
		{
			canMove = false;
			canPushCount += 1*Time.deltaTime;
			
			if(canPushCount > canPushWait)
			{
				canPushCount = 0;
				canPush = true;
			}
		}
		
		// Until this player has a joystick, or is player 1 with none assigned at all, the
		// highlight is parked at (400,400,400) with pushing disabled.
		if(initialInvisible)
		{
			stickAmount = 0;
			stickAmountVert = 0;
			
			canPush = false;
			
			transform.position = new Vector3(400,400,400);
			
			if (InputWrapper.IsPlayerAssignedAJoystick(whichPlayer) || (whichPlayer == 1 && !InputWrapper.IsAnyJoystickAssigned()))
			{
				initialInvisible = false;
				MenuAudioSource.PlayUpDown();
				canPush = true;
			    myWobbleScript.amountTemp = .15f;
				transform.position = Globals.PgramsPositions[currentSlot];
			}
		}
		
	}
	
	/// <summary>
	/// teamzHighlightPosition decays this amount into a left-right shake.
	/// </summary>
	public virtual void  Jiggle ()
	{
		mover.jiggleAmount = 2;	
	}
	
	public virtual IEnumerator PickSlotObj ()
	{
		if (buttonDown && canPush && (currentSlotVert == 0))
		{
			
			canPush = false;
			// Picks the slot object at currentSlot from the list held by firstSlotObj's
			// teamzSlotSelect.
			Transform objToActivate = ((teamzSlotSelect)firstSlotObj.GetComponent(typeof(teamzSlotSelect))).slotSelectObjs[currentSlot];
			teamzCursor teamzCursorScript = (teamzCursor)objToActivate.GetComponent(typeof(teamzCursor));
			teamzSlotSelect teamzSlotSelectScript = (teamzSlotSelect)objToActivate.GetComponent(typeof(teamzSlotSelect));
			
			// botsOnly follows whether this player has already readied. Picking the slot they
			// readied in clears that, so they can choose again.
			if (thisPlayerReady)
			{
				teamzCursorScript.botsOnly = true;
			}
			
			if (!thisPlayerReady)
			{
				teamzCursorScript.botsOnly = false;
			}
			
			if (thisPlayerReadySlot == currentSlot)
			{
				thisPlayerReady = false;
				teamzCursorScript.botsOnly = false;
			}
			
			
			// Refuses with a jiggle when the slot is active with its plane showing, or active as a
			// player slot owned by someone else.
			if ((objToActivate.gameObject.activeInHierarchy && teamzCursorScript.planeObj.GetComponent<Renderer>().enabled) || (objToActivate.gameObject.activeInHierarchy && teamzCursorScript.playerCPUPos == 0 && whichPlayer != teamzSlotSelectScript.whichPlayer))
			{
				Jiggle();
				yield break;
			}
			
			// Snaps to the same offset that teamzHighlightPosition lerps toward.
			transform.position = Globals.PgramsPositions[currentSlot] + new Vector3(0,-1,0);
			selectedBots.RemoveBot(currentSlot);
			
			// An already-open slot plays the back sound and hides its number. A closed slot plays
			// select and resets its cursor.
			if(objToActivate.gameObject.activeInHierarchy)
			{
				MenuAudioSource.PlayBack();
				teamzSlotSelectScript.HidePlayerNumber();
			}
			else if (!objToActivate.gameObject.activeInHierarchy)
			{
				MenuAudioSource.PlaySelect();
				teamzCursorScript.Reset();
				
			}
			
			objToActivate.gameObject.SetActive(true);
			
			// Hands this highlight to the cursor and stamps the slot with this player.
			teamzCursorScript.scriptToActivate = (teamzHighlight)gameObject.GetComponent(typeof(teamzHighlight));
			teamzSlotSelectScript.whichPlayer = whichPlayer;
			
			teamzCursorScript.planeObj.GetComponent<Renderer>().enabled = true;
			teamzCursorScript.enabled = true;
			teamzCursorScript.selectPos = 0;
			
			((teamzHighlight)gameObject.GetComponent(typeof(teamzHighlight))).enabled = false;
			
			highlightObj.GetComponent<Renderer>().enabled = true;		
		}
		
		// Start row. The 4 s wait keeps later presses blocked while the scene changes.
		if (buttonDown && canPush && (currentSlotVert == 1))
		{
			canPush = false;
			canPushWait = 4;
			
			myWobbleScript.amountTemp = .075f;
			MenuAudioSource.PlayOrchestra();
			backBlinkPlane.GetComponent<Renderer>().enabled = true;
			
			// Stops the current music and sets song 5 with MusicRefresh.
			musicHandler.Instance.GetComponent<AudioSource>().Stop();
			
			Globals.WhichSong = 5;
			musicHandler.MusicRefresh = true;
			
			// About 1.05 s in all passes: 0.35 s, then the swipe-in, then 0.7 s before the load.
			yield return new WaitForSeconds(.35f);
			//Do the swipe in
			UnityEngine.Object.Instantiate(swipeInObj,new Vector3(0,124.3479f,0),Quaternion.Euler(0, 0, 0));
			yield return new WaitForSeconds(.7f);
			musicHandler.MusicRefresh = true;
			
			Application.LoadLevel("sceneOne");
			
		
		}
	}
	
	public virtual void  Main ()
	{
	}
}
