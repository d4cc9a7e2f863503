/*
 * Turns the combined stick input of all players into menu steps: a dead zone and repeat timer make
 * held sticks step at a fixed rate, each step moves to the current menuItem's neighbour through
 * SetTarget, and releasing Shoot executes the item. While a dialog box is open, cursors outside
 * the DialogSystem object forward their input to it.
 */
using System;
using UnityEngine;

[System.Serializable]
public class menuCursor : MonoBehaviour
{
    int TOTAL_CHALLENGE_LEVELS = 8;
    public int player = 1;

    public menuItem targetItem = null;
	

    public bool focused  = false;
    public bool canMove = true;
    /// <summary>
    /// Seconds a stick must stay pushed before the next repeated step.
    /// </summary>
    float repeatTime = 0.2f;	
    public float holdTimeX;
    public float holdTimeY;
    float lastX = 0;
    float lastY = 0;
    public bool releasedX = false;
    public bool releasedY = false;     
    float xDeadZone = 0.8f;
    float yDeadZone = 0.8f;
	/// <summary>
	/// When set, each stick movement makes Update read zero input until levelSelectSlowCount passes
	/// 0.2 seconds, which also resets the hold timers, so holding gives one step per pause.
	/// </summary>
	public bool levelSelectSlowDown = false;
	float levelSelectSlowCount = 0.0f;
	bool canMoveLevelSelect =  true;
	public bool forLevelConfirm = false;
	public bool wasConfirmed = false;
    private AudioClip menuSelect;
    private AudioClip menuBack;
    private AudioClip menuUpDown;
	public bool lockCursor;
	public GameObject dialogSystem;
    public bool bIsDialogSystemMenu;

    public virtual void Start() 
    { 	
	if(SfxManager.Instance() != null)
	{
		menuSelect = SfxManager.Instance().menuSelect;
		menuBack = SfxManager.Instance().menuBack;
		menuUpDown = SfxManager.Instance().menuUpDown;
	}
	
	// Starting at repeatTime lets the very first push step at once, since moveCursor only waits
	// while holdTime is below repeatTime.
	holdTimeX = repeatTime;
	holdTimeY = repeatTime;
	
	// Clearing targetItem first defeats SetTarget's same-target early return, so the assigned
	// starting item still receives OnCursorOver and the cursor snaps onto it.
	menuItem tempTargetItem = targetItem;
	targetItem = null;
	SetTarget(tempTargetItem);

	if(player == 0)
		player = 1;

    dialogSystem = GameObject.Find("DialogSystem");
    if (this.gameObject.transform.IsChildOf(dialogSystem.transform))
    {
        bIsDialogSystemMenu = true;
    }
    }

    public virtual void SetTarget (menuItem newTarget) 
        { 	

		// Null or unchanged targets are ignored, so no OnCursorOff and OnCursorOver pair fires for
		// them.
		if(newTarget == null || newTarget == targetItem ) return;
		
		if( targetItem != null )
 		{
 		  targetItem.OnCursorOff( this );
 		}

    targetItem = newTarget;

       gameObject.transform.position = targetItem.gameObject.transform.position;
		
	if( targetItem != null ) {
 	  targetItem.OnCursorOver( this );
	}

	// Clearing the released flags makes an already held stick return inside the dead zone before
	// stepping again; the go methods restore them through StickResetClear.
	releasedX = false;
 	releasedY = false;
    } 

    public virtual void SetTargetFromObject ( GameObject newTarget ) 
        { 
	SetTarget( (menuItem)newTarget.GetComponent(typeof(menuItem)) );
    } 

    public virtual void Update() 
        { 
    if ( !focused ) return;
	
	if (Globals.IsDialogBoxOpen && !bIsDialogSystemMenu)
	{
		canMove = false;
	} else {
		canMove = true;
	}

    Vector2 sticksTogether = Vector2.zero;
		
	if (!canMoveLevelSelect) {
		levelSelectSlowCount+= 1 * Time.deltaTime;
		if(levelSelectSlowCount > .2f) {
		levelSelectSlowCount = 0;
		canMoveLevelSelect = true;
		}
	}	
		
   if ( canMove  &&  canMoveLevelSelect) sticksTogether = InputWrapper.GetMoveAllPlayers();
		
   bool stickMovedX = Mathf.Abs( sticksTogether.x ) > xDeadZone;
   bool stickMovedY = Mathf.Abs( sticksTogether.y) > yDeadZone;

   if ( !stickMovedX )
   {
   	   		holdTimeX = repeatTime;
   			releasedX = true;  				
   	}   
   if ( !stickMovedY )
   {
   	   		holdTimeY = repeatTime;
   			releasedY = true;
   	}
   
   // Example with repeatTime 0.2: a push adds the frame time to 0.2, moveCursor steps and zeroes
   // it, and holding then steps again once another 0.2 seconds have accumulated.
   if(stickMovedX){
   holdTimeX += Time.deltaTime;
   if( levelSelectSlowDown ) canMoveLevelSelect = false;
   }   
   if(stickMovedY) {
   holdTimeY += Time.deltaTime;
   if( levelSelectSlowDown ) canMoveLevelSelect = false;
   }
		
	if( !lockCursor) moveCursor(sticksTogether);
	
	if ( InputWrapper.GetButtonUpAnyPlayer("Shoot") || wasConfirmed )
	{
        if (Globals.IsDialogBoxOpen && !bIsDialogSystemMenu)
        {
            dialogSystem.GetComponent("DialogSystem").SendMessage("OnDialogShootInput");
            if (menuSelect != null)
                AudioSource.PlayClipAtPoint(menuSelect, Vector3.zero, SfxManager.GetSoundVolume());
            return;
        }
		
		if ( targetItem ) {
		    	  if (wasConfirmed ) {
		    	  wasConfirmed = false;
		          targetItem.Execute( this );
		    	  } else if(forLevelConfirm && targetItem.name != "1 go back"){
			  var sceneToLoad = "";
			  if (Globals.ChallengeMode) {
			   	  // In challenge mode the target is cast to arenaSelectMenuItem, so it must be
			   	  // one.
			   	  sceneToLoad = ((arenaSelectMenuItem)this.targetItem).arenaFileName;
			  } 
					
			  if (menuSelect != null)
					AudioSource.PlayClipAtPoint(menuSelect, Vector3.zero, SfxManager.GetSoundVolume());		
		
		  // Expects a confirmMenu/cursor child under this object's parent; that cursor is reset
		  // and enabled, and this one disabled so it stops reading input.
		  var cursorMenu =  (cursorConfirmArena)transform.parent.transform.Find("confirmMenu/cursor").GetComponent(typeof(cursorConfirmArena));
		  cursorMenu.enabled = true;
		  cursorMenu.transform.parent.transform.position = cursorMenu.firstPos; 
		  cursorMenu.canPush = false;
		  cursorMenu.canPushCount = 0;		  
		  var mCursor = (menuCursor)this.GetComponent(typeof(menuCursor));
		  mCursor.enabled = false;		  
		  } else 
		  targetItem.Execute( this );
		}		

	}


    } 
	
     /// <summary>
     /// Positive x steps through goLeft and negative through goRight; positive y goes up and
     /// negative down. Each axis steps only when pushed, released and held for at least repeatTime.
     /// </summary>
     public virtual void moveCursor (Vector2 sticksTogether)
        { 
   bool stickMovedX = Mathf.Abs( sticksTogether.x ) > xDeadZone;
   bool stickMovedY = Mathf.Abs( sticksTogether.y) > yDeadZone;
			
            if ( stickMovedX && releasedX && !(holdTimeX < repeatTime)) {
                if( sticksTogether.x  > 0) {
                goLeft();
                holdTimeX = 0;
                }
                if( sticksTogether.x  < 0) {
                goRight();
                holdTimeX = 0;                
				}

			   lastX = sticksTogether.x;
			}
			
            if ( stickMovedY  && releasedY && !(holdTimeY < repeatTime)){
                if( sticksTogether.y  > 0) {

                goUp();
                holdTimeY = 0;
                }
                if( sticksTogether.y  < 0) {

                goDown();
                holdTimeY = 0;
                }

			   lastY = sticksTogether.y;
			}
    } 

		 public virtual void StickResetClear(){
		    releasedX = true;
		    releasedY = true;		
		}
	   	 
    /// <summary>
    /// Forwards the direction to the dialog when one is open for a non-dialog cursor, otherwise
    /// moves to the item's up neighbour; the sound plays either way.
    /// </summary>
    public virtual void goUp() 
    { 	
        if (Globals.IsDialogBoxOpen && !bIsDialogSystemMenu)
        {
            dialogSystem.GetComponent("DialogSystem").SendMessage("OnDialogDirectionalInput", "UP");
        }
        else if (targetItem)
        {
            SetTarget(targetItem.up(this));
        }

		StickResetClear();
		
		if (menuUpDown != null)
			AudioSource.PlayClipAtPoint(menuUpDown, Vector3.zero, SfxManager.GetSoundVolume());


    }
    public virtual void goDown() 
    { 		
        if (Globals.IsDialogBoxOpen && !bIsDialogSystemMenu)
        {
            dialogSystem.GetComponent("DialogSystem").SendMessage("OnDialogDirectionalInput", "DOWN");
        }
        else if (targetItem)
        {
            SetTarget(targetItem.down(this));
        }

		StickResetClear();

        if (menuUpDown != null)
            AudioSource.PlayClipAtPoint(menuUpDown, Vector3.zero, SfxManager.GetSoundVolume());
    } 
	
	
    public virtual void goLeft() 
    { 	
        if (Globals.IsDialogBoxOpen && !bIsDialogSystemMenu)
        {
            dialogSystem.GetComponent("DialogSystem").SendMessage("OnDialogDirectionalInput", "LEFT");
        }
        else if (targetItem)
        {
            SetTarget(targetItem.left(this));
        }

		StickResetClear();

        if (menuUpDown != null)
            AudioSource.PlayClipAtPoint(menuUpDown, Vector3.zero, SfxManager.GetSoundVolume());
    } 
    public virtual void goRight() 
    { 	
        if (Globals.IsDialogBoxOpen && !bIsDialogSystemMenu)
        {
            dialogSystem.GetComponent("DialogSystem").SendMessage("OnDialogDirectionalInput", "RIGHT");
        }
        else if (targetItem)
        {
            SetTarget(targetItem.right(this));
        }

		StickResetClear();

        if (menuUpDown != null)
            AudioSource.PlayClipAtPoint(menuUpDown, Vector3.zero, SfxManager.GetSoundVolume());
    } 
   	 /// <summary>
   	 /// Zeroes the hold timers and clears the released flags, so no step happens until the stick
   	 /// has returned inside the dead zone.
   	 /// </summary>
   	 public virtual void clearHoldTimes(){	
		holdTimeX = 0;
		holdTimeY = 0;
		releasedX = false;
		releasedY = false;		
	}

 /// <summary>
 /// Coroutine for StartCoroutine: after 0.35 seconds of scaled time it sets wasConfirmed, so the
 /// next focused Update executes the target as if Shoot had been released.
 /// </summary>
 public virtual System.Collections.IEnumerator DoDelay2 () {
        canMove = false;     
		yield return new WaitForSeconds(.35f);
		canMove = true;    
		wasConfirmed = true;   		
    }	
}
