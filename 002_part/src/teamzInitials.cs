/*
 * Lets a player enter three initials. It reads the stick and button already sampled by
 * parentScript and moves a cursor across myPositions, where indices 0 to 2 are letters, 3 confirms
 * and 4 cancels. Each letter cycles through alphabet with hold-to-repeat. Confirming builds the
 * string, adds it to initialsSelector and selects it on teamzCursor. Both confirm and cancel
 * re-enable teamzCursor and deactivate this object after 0.35 s.
 */
using System;
using UnityEngine;
using System.Collections;
using Boo.Lang;

[Serializable]
public class teamzInitials
	: MonoBehaviour
{
	public teamzSlotSelect parentScript;
	public teamzCursor teamzCursorScript;
	
	public Transform cursorObj;
	
	public Transform letterOne;
	public Transform letterTwo;
	public Transform planeObj;
	public Transform planeBlinkObj;
	public Transform letterThree;
	
	public Transform[] myPositions;
	public int currentPos;
	
	public bool canMove = true;
	
	public string[] alphabet;
	
	private Vector3 stickAmount;
	private bool buttonDown;
	
	private int letterOnePos;
	private int letterTwoPos;
	private int letterThreePos;
	
	private bool canPush = true;
	
	
	/// <summary>
	/// Hold-to-repeat: one step on the push, another after 0.5 s held, then every 0.1 s, because
	/// each repeat sets the counter back to 0.4.
	/// </summary>
	private float upDownHeldCounter;
	private float holdToRepeatLength = 0.5f;
	private float repeatDelay = 0.1f;
	
	/// <summary>
	/// Each opening starts at the first letter column with all three letters at alphabet[0].
	/// </summary>
	public virtual void  OnEnable ()
	{
		currentPos = 0;
		
		letterOnePos = 0;
		letterTwoPos = 0;
		letterThreePos = 0;
	}
	
	// Update is called once per frame
	public virtual void  Update ()
	{

		// Input is ignored while the disconnect dialog is open.
		if (ControllerDisconnectedNotification.DialogOpen) {
			return;
		}

		//find the controls that the player used to enter the slot
		stickAmount = parentScript.stickAmount;
		
		buttonDown = parentScript.buttonDown;
		
		//Move the cursor to the right position for each grid position
		cursorObj.transform.position = Vector3.Lerp(cursorObj.transform.position, myPositions[currentPos].transform.position, 15*Time.deltaTime);
		
		// Right moves left through positions, as in teamzHighlight. It wraps over
		// myPositions.Length, so with 5 positions, 5 becomes 0 and -1 becomes 4.
		if (stickAmount.x > .7f && canMove)
		{
			MenuAudioSource.PlayLittlePop();
			currentPos -= 1;

			canMove = false;
		}
		if (stickAmount.x < -.7f && canMove)
		{
			MenuAudioSource.PlayLittlePop();
			currentPos += 1;

			canMove = false;

		}	
		
		if (currentPos > myPositions.Length-1)
		{
			currentPos = 0;
		}

		if (currentPos < 0)
		{
			currentPos = myPositions.Length-1;
		}	
		
		DoLetters();

		// canPush stays false until DoYes or DoNo finishes, and the plane swaps to its blink
		// version meanwhile.
		if (buttonDown && canPush && (currentPos == 3))
		{
			canPush = false;
			StartCoroutine(DoYes());
			print("did yes");
			planeObj.GetComponent<Renderer>().enabled = false;
			planeBlinkObj.GetComponent<Renderer>().enabled = true;
		}
		
		if (buttonDown && canPush && (currentPos == 4))
		{
			canPush = false;
			StartCoroutine(DoNo());
			planeObj.GetComponent<Renderer>().enabled = false;
			planeBlinkObj.GetComponent<Renderer>().enabled = true;
		}

		
		// Both axes must be centred to re-arm a step; vertical letter steps share this flag.
		if (stickAmount.y < .2f && stickAmount.y > -.2f && stickAmount.x < .2f && stickAmount.x > -.2f)
		{
			canMove = true;
		}
		
		// Blocks all movement while a confirm or cancel is pending.
		if (canPush == false)
		{
			canMove = false;
		}
		
	}
	
	public virtual void  DoLetters ()
	{
		// A centred vertical stick resets the hold timer; otherwise it accumulates.
		if (stickAmount.y < .2f && stickAmount.y > -.2f)
		{
			upDownHeldCounter = 0;
		}
		else
		{
			upDownHeldCounter += Time.deltaTime;
		}
		
		
		
		((TextMesh)letterOne.GetComponent(typeof(TextMesh))).text = alphabet[letterOnePos];
		((TextMesh)letterTwo.GetComponent(typeof(TextMesh))).text = alphabet[letterTwoPos];
		((TextMesh)letterThree.GetComponent(typeof(TextMesh))).text = alphabet[letterThreePos];		
		
	
		
		// The texts above are written before this frame's step, so a change shows one frame later.
		if (currentPos == 0)
		{
			// Up lowers the letter index. The first step needs canMove; a held stick repeats once
			// the timer passes holdToRepeatLength.
			if ((stickAmount.y > .7f) && (canMove || upDownHeldCounter > holdToRepeatLength))
			{				
				letterOnePos -= 1;
				canMove = false;
				
				((wobbleGeneral)cursorObj.GetComponent(typeof(wobbleGeneral))).amountTemp = .21f;
				
				MenuAudioSource.PlayLittlePop();
				if (upDownHeldCounter > holdToRepeatLength) upDownHeldCounter = holdToRepeatLength - repeatDelay;

			}
			
			if ((stickAmount.y < -.7f) && (canMove || upDownHeldCounter > holdToRepeatLength))
			{
				letterOnePos += 1;
				canMove = false;
				
				((wobbleGeneral)cursorObj.GetComponent(typeof(wobbleGeneral))).amountTemp = .21f;
				
				MenuAudioSource.PlayLittlePop();
				if (upDownHeldCounter > holdToRepeatLength) upDownHeldCounter = holdToRepeatLength - repeatDelay;
			}	
			
			//clamp our outputs
			if (letterOnePos > alphabet.Length-1)
			{
				letterOnePos = 0;
			}
	
			// Wraps both ways, so stepping up from alphabet[0] lands on the last entry.
			if (letterOnePos < 0)
			{
				letterOnePos = alphabet.Length-1;
			}	
		}
		
		// Same stepping and wrap, applied to the second letter.
		if (currentPos == 1)
		{
			if ((stickAmount.y > .7f) && (canMove || upDownHeldCounter > holdToRepeatLength))
			{
				letterTwoPos -= 1;
				canMove = false;
				
				((wobbleGeneral)cursorObj.GetComponent(typeof(wobbleGeneral))).amountTemp = .21f;
				
				MenuAudioSource.PlayLittlePop();
				if (upDownHeldCounter > holdToRepeatLength) upDownHeldCounter = holdToRepeatLength - repeatDelay;
			}
			
			if ((stickAmount.y < -.7f) && (canMove || upDownHeldCounter > holdToRepeatLength))
			{
				letterTwoPos += 1;
				canMove = false;
				
				((wobbleGeneral)cursorObj.GetComponent(typeof(wobbleGeneral))).amountTemp = .21f;
				
				MenuAudioSource.PlayLittlePop();
				if (upDownHeldCounter > holdToRepeatLength) upDownHeldCounter = holdToRepeatLength - repeatDelay;
			}	
			
			//clamp our outputs
			if (letterTwoPos > alphabet.Length-1)
			{
				letterTwoPos = 0;
			}
	
			if (letterTwoPos < 0)
			{
				letterTwoPos = alphabet.Length-1;
			}	
		}
		
		// Same again for the third letter.
		if (currentPos == 2)
		{
			if ((stickAmount.y > .7f) && (canMove || upDownHeldCounter > holdToRepeatLength))
			{
				letterThreePos -= 1;
				canMove = false;
				
				((wobbleGeneral)cursorObj.GetComponent(typeof(wobbleGeneral))).amountTemp = .21f;
				
				MenuAudioSource.PlayLittlePop();
				if (upDownHeldCounter > holdToRepeatLength) upDownHeldCounter = holdToRepeatLength - repeatDelay;
			}
			
			if ((stickAmount.y < -.7f) && (canMove || upDownHeldCounter > holdToRepeatLength))
			{
				letterThreePos += 1;
				canMove = false;
				
				((wobbleGeneral)cursorObj.GetComponent(typeof(wobbleGeneral))).amountTemp = .21f;
				
				MenuAudioSource.PlayLittlePop();
				if (upDownHeldCounter > holdToRepeatLength) upDownHeldCounter = holdToRepeatLength - repeatDelay;
			}	
			
			//clamp our outputs
			if (letterThreePos > alphabet.Length-1)
			{
				letterThreePos = 0;
			}
	
			if (letterThreePos < 0)
			{
				letterThreePos = alphabet.Length-1;
			}
		}	
	}
	
	/// <summary>
	/// After 0.35 s, reads the three displayed letters as one string, registers it and selects it
	/// on the cursor. canPush and canMove are restored because OnEnable does not reset them.
	/// </summary>
	public virtual IEnumerator DoYes ()
	{
		((wobbleGeneral)cursorObj.GetComponent(typeof(wobbleGeneral))).amountTemp = .21f;
		MenuAudioSource.PlaySelect();
		yield return new WaitForSeconds(.35f);
		teamzCursorScript.enabled = true;
		
		String chosenInitials = ((TextMesh)letterOne.GetComponent(typeof(TextMesh))).text.ToString() + ((TextMesh)letterTwo.GetComponent(typeof(TextMesh))).text.ToString() + ((TextMesh)letterThree.GetComponent(typeof(TextMesh))).text.ToString();
		
		initialsSelector.AddItemToInitialsList(chosenInitials);
		
		teamzCursorScript.RefreshInitials();
		
		teamzCursorScript.SelectInitials(chosenInitials);
		
		planeObj.GetComponent<Renderer>().enabled = true;
		planeBlinkObj.GetComponent<Renderer>().enabled = false;
		
		this.gameObject.SetActive(false);
		canPush = true; 
		canMove = true;
	}
	
	/// <summary>
	/// Same return path as DoYes, but nothing is saved.
	/// </summary>
	public virtual IEnumerator DoNo ()
	{
		((wobbleGeneral)cursorObj.GetComponent(typeof(wobbleGeneral))).amountTemp = .21f;
		MenuAudioSource.PlayBack();
		yield return new WaitForSeconds(.35f);
		teamzCursorScript.enabled = true;
		planeObj.GetComponent<Renderer>().enabled = true;
		planeBlinkObj.GetComponent<Renderer>().enabled = false;
		
		this.gameObject.SetActive(false);
	    canPush = true; 
		canMove = true;
	}
	
	public virtual void  Main ()
	{
	}
}
