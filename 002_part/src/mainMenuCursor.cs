/*
 * Runs a vertical main-menu cursor. Update reads the combined stick of all players, steps
 * currentPos through cursorPosObjs with wraparound, and eases this transform toward the selected
 * slot. When a dialog box is open and this cursor is not inside the dialog system, directional and
 * Shoot input is forwarded to the dialog instead. Otherwise a Shoot release sets canPush false,
 * which locks the menu, and starts the action for the current slot. Each action coroutine swaps
 * the cursor graphic for its blink graphic, plays a sound, waits, then loads a scene or spawns a
 * submenu, and resetObj unlocks the menu afterwards.
 */
using System;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class mainMenuCursor : MonoBehaviour {
   /// <summary>
   /// Cleared after a single-step move so that one tilt moves only one slot; it is set again only
   /// when the stick returns to the dead zone (|y| &lt; 0.2).
   /// </summary>
   public bool canMove = true;
   /// <summary>
   /// Goes false once a slot is chosen, which blocks further selection and movement and switches
   /// the row-scaling branch in Update; only resetObj sets it back to true.
   /// </summary>
   public bool canPush = true;
   public Transform[] cursorPosObjs;
   /// <summary>
   /// Index into cursorPosObjs; the Shoot handling treats 0 to 4 as local, online, challenge,
   /// options and records.
   /// </summary>
   private int currentPos = 0;
   int i = 0;
   /// <summary>
   /// Hold timer for auto-repeat while the stick stays tilted; reset in the dead zone.
   /// </summary>
   float cursorJumpCount = 0;
   float originalX = 0;
   public Transform howManyPlayersObj;
   public Transform cursorGraphic;
   public Transform cursorGraphicBlink;
   public Transform menuHolderObj;
   public Transform circleTransObj;
   public wobbleGeneral myWobbleScript;
   AudioClip menuSelect;
   AudioClip menuBack;
   AudioClip menuUpDown;
   AudioClip menuOrchestra;
   /// <summary>
   /// Input gate: every action waits until 0.5 s of unscaled time has passed since Start or
   /// resetObj.
   /// </summary>
   bool didStartWait = false;
   float startWaitCount = 0f;

   GameObject networkObj;
   GameObject popperObj;
   GameObject onlineSystemObj;

   bool testNetworkMatch = false;
   public GameObject dialogSystem;
   public bool bIsDialogSystemMenu = false;

   public virtual void Start ()
   {
       // Requires cursorPosObjs to have at least one element, or this index throws.
       originalX = cursorPosObjs[0].transform.localScale.x;
       menuSelect = SfxManager.Instance().menuSelect;
       menuBack	= SfxManager.Instance().menuBack;
       menuUpDown = SfxManager.Instance().menuUpDown;
       menuOrchestra = SfxManager.Instance().orchestra;
       
       //find the network manager obj (for spawning online)
       networkObj = GameObject.Find("NetworkManagerHolder");

       popperObj = GameObject.Find("zzzzzz");
      onlineSystemObj = GameObject.Find("OnlineSystem");

       // Requires an object named DialogSystem in the scene, because the next line dereferences
       // its transform.
       dialogSystem = GameObject.Find("DialogSystem");

       // A cursor under the dialog system drives the dialog itself, so it must not forward its own
       // input back to the dialog.
       if (gameObject.transform.IsChildOf(dialogSystem.transform)) bIsDialogSystemMenu = true;
   }
   
   // Update is called once per frame
   public virtual void Update ()
   {
      //don't do anything if the disconnected dialog is opened
       if(ControllerDisconnectedNotification.DialogOpen == true)
       {
           //do nothing
           return;
       }

       // Unscaled time keeps the menu responsive and timed correctly even while Time.timeScale is
       // 0.
       float dt = Time.unscaledDeltaTime;

       if (!didStartWait) 
       {
           startWaitCount+=dt;
           if (startWaitCount>0.5f)
           {
               didStartWait = true;
               startWaitCount = 0;
           }
       }

       // Positive y is treated as down (currentPos++), negative y as up.
       Vector2 v2 = InputWrapper.GetMoveAllPlayers();

       // Acts on button release, not press.
       if( InputWrapper.GetButtonUpAnyPlayer("Shoot") && canPush && didStartWait)
       {
           if(Globals.IsDialogBoxOpen && !bIsDialogSystemMenu)
           {
               dialogSystem.GetComponent("DialogSystem").SendMessage("OnDialogShootInput");
               
               if (menuSelect != null) AudioSource.PlayClipAtPoint(menuSelect, Vector3.zero, SfxManager.GetSoundVolume()); 
           }
           else
           {
            
            // A selection gives the full wobble amount; moves use only 20% of it.
            myWobbleScript.amountTemp = myWobbleScript.amount;
            canPush = false;
            
            //local
            if(currentPos == 0) StartCoroutine(PlayLocal());
            //online
            if(currentPos == 1)
            {
                // The online slot hands off to OnlineSystem by message; canPush stays false here
                // until something calls resetObj.
                onlineSystemObj.GetComponent("OnlineSystem").SendMessage("TransitionToOnlineScreen");
            }
              //challenge!
              if (currentPos == 2)
              {
                  //pressed challenge, game start
                  for (i = 1; i <= 6; i++)
                  {
                      // Picks the lowest player index from 1 to 6 that released Shoot this frame;
                      // for example, if players 3 and 5 both release, slot one becomes 3. If none
                      // match, arcadeSlotOne keeps its previous value.
                      if (InputWrapper.GetButtonUp("Shoot", i))
                      {
                          arenaSelectMenu.arcadeSlotOne = i;
                          break;
                      }
                  }

                  arenaSelectMenu.arcadeSlotTwo = -1;
                  
                  StartCoroutine(PlayChallenge());
              }
            
            if(currentPos == 3) StartCoroutine(Options());
            
            //records
            if(currentPos == 4) StartCoroutine(Records());
           }
           
       }

       // While locked after picking local (currentPos 0), every other row's parent x scale shrinks
       // toward 0 at a rate of 30*dt per frame; for other picks the rows are left as they are.
       if(!canPush)
       {
           for(i = 0; i < cursorPosObjs.Length; i++)
           {
               if(i != currentPos && currentPos == 0)
               {
                   var x = Mathf.Lerp(cursorPosObjs[i].transform.parent.transform.localScale.x, 0, 30 * dt);
                   var scaleTemp = cursorPosObjs[i].transform.parent.transform.localScale;
                   scaleTemp.x = x;
                   cursorPosObjs[i].transform.parent.transform.localScale = scaleTemp;
               }
           }
       }
       else
       {
            for(i = 0; i < cursorPosObjs.Length; i++)
            {
                if(i != currentPos)
                {
                    // While unlocked, the other rows ease toward the selected row's x scale, so
                    // rows collapsed by the local pick grow back after resetObj.
                    var x = Mathf.Lerp(cursorPosObjs[i].transform.parent.transform.localScale.x, cursorPosObjs[currentPos].transform.parent.transform.localScale.x, 5 * dt);
                    var scaleTemp = cursorPosObjs[i].transform.parent.transform.localScale;
                    scaleTemp.x = x;
                    cursorPosObjs[i].transform.parent.transform.localScale = scaleTemp;
                }
            }
        }

       //down
       if(v2.y > 0.5f && canMove && canPush && didStartWait)
       {
           if(Globals.IsDialogBoxOpen && !bIsDialogSystemMenu)
           {
               dialogSystem.GetComponent("DialogSystem").SendMessage("OnDialogDirectionalInput", "DOWN");

           }
           else
           {
            
            // Out-of-range values are wrapped at the end of Update.
            currentPos++;
            canMove = false;
            
            AudioSource.PlayClipAtPoint(menuUpDown, Vector3.zero, SfxManager.GetSoundVolume()); 
            
            // A move gives a small wobble of 0.2 × amount.
            myWobbleScript.amountTemp = (myWobbleScript.amount * 0.2f);
           }
       }
         //up
       if(v2.y < -0.5f && canMove && canPush && didStartWait)
       {
           if (Globals.IsDialogBoxOpen && !bIsDialogSystemMenu)
           {
               dialogSystem.GetComponent("DialogSystem").SendMessage("OnDialogDirectionalInput", "UP");

           }
           else
           {
            currentPos--;
            canMove = false;
            AudioSource.PlayClipAtPoint(menuUpDown, Vector3.zero, SfxManager.GetSoundVolume()); 
            
            myWobbleScript.amountTemp = (myWobbleScript.amount * 0.2f);
           }
       }
     

     		//down hold
       if(v2.y > 0.5f && canPush && didStartWait)
       {
           // This hold branch has no canMove check, so it runs on every frame the stick is past
           // 0.5, including the frame the single step fires.
           if (Globals.IsDialogBoxOpen && !bIsDialogSystemMenu)
           {
               dialogSystem.GetComponent("DialogSystem").SendMessage("OnDialogDirectionalInput", "DOWN");

           }
           else
           {
            
            // The first repeat comes after 0.3 s of holding. Resetting to 0.2 then gives a further
            // step about every 0.1 s, so steps fall at roughly 0, 0.3, 0.4 and 0.5 s.
            cursorJumpCount+=dt;
            if(cursorJumpCount > 0.3f)
            {
                currentPos++;
                cursorJumpCount = 0.2f;
                AudioSource.PlayClipAtPoint(menuUpDown, Vector3.zero, SfxManager.GetSoundVolume()); 
            }
           }
       }
         //up hold
       if(v2.y < -0.5f && canPush && didStartWait)
       {
           if (Globals.IsDialogBoxOpen && !bIsDialogSystemMenu)
           {
               dialogSystem.GetComponent("DialogSystem").SendMessage("OnDialogDirectionalInput", "UP");

           }
           else
           {
            
            cursorJumpCount+=dt;
            if(cursorJumpCount > 0.3f)
            {
                currentPos--;
                cursorJumpCount = 0.2f;
                AudioSource.PlayClipAtPoint(menuUpDown, Vector3.zero, SfxManager.GetSoundVolume()); 
            }
           }
       }
        
       // The dead zone re-arms single steps and clears the hold timer.
       if(v2.y > -0.2f && v2.y < 0.2f)
       {
           canMove = true;
           cursorJumpCount = 0;
       }
       
       
       // Wraparound: with 5 slots, 5 becomes 0 and -1 becomes 4. One check per side is enough
       // because each frame changes currentPos by at most one step here.
       if(currentPos > cursorPosObjs.Length-1) currentPos = 0;
       if(currentPos < 0) currentPos = cursorPosObjs.Length-1;
       
       // Eases a fraction of 15*dt of the remaining distance each frame, so the cursor approaches
       // the slot without overshooting at normal frame rates.
       transform.position = Vector3.Lerp(transform.position,cursorPosObjs[currentPos].transform.position, 15 * dt);
   }

   /// <summary>
   /// Local play: after 0.5 s it slides the menu holder's localLerp target to x -33 and spawns the
   /// player-count menu.
   /// </summary>
   public virtual IEnumerator PlayLocal()
   {
       cursorGraphic.GetComponent<Renderer>().enabled = false;
       cursorGraphicBlink.GetComponent<Renderer>().enabled = true;
       
       AudioSource.PlayClipAtPoint(menuSelect, Vector3.zero, SfxManager.GetSoundVolume()); 
       
       yield return new WaitForSeconds(0.5f);

           cursorGraphicBlink.GetComponent<Renderer>().enabled = false;


           ((localLerp) menuHolderObj.GetComponent(typeof(localLerp))).newLocalPos.x = -33;

           var howManyObj = Instantiate(howManyPlayersObj, new Vector3(0,0,0), Quaternion.Euler(90,180,0)) as Transform;
           // Requires the spawned prefab to contain menuHolder/vallarioHighlightNew with a
           // howManyPlayersCursor; prevCursorObj gives that menu a reference back to this cursor.
           var howManyPlayersScript = howManyObj.Find("menuHolder/vallarioHighlightNew").GetComponent(typeof(howManyPlayersCursor)) as howManyPlayersCursor;
           howManyPlayersScript.prevCursorObj = transform;
           
   }

   /// <summary>
   /// Online transition: 0.45 s of blink, then the circle transition, then 0.7 s more before either
   /// starting the network path in this scene or loading sceneOnline.
   /// </summary>
   public virtual IEnumerator PlayOnline()
   {
       AudioSource.PlayClipAtPoint(menuSelect, Vector3.zero, SfxManager.GetSoundVolume()); 
       
       cursorGraphic.GetComponent<Renderer>().enabled = false;
       cursorGraphicBlink.GetComponent<Renderer>().enabled = true;
       
       Debug.Log("onOnlineButtonPressed()");
       
       cursorGraphic.GetComponent<Renderer>().enabled = false;
       cursorGraphicBlink.GetComponent<Renderer>().enabled = true;
       
       AudioSource.PlayClipAtPoint(menuSelect, Vector3.zero, SfxManager.GetSoundVolume()); 
       
       yield return new WaitForSeconds(0.45f);
       
       cursorGraphicBlink.GetComponent<Renderer>().enabled = false;

       Instantiate(circleTransObj, new Vector3(0,124.3479f,0), Quaternion.Euler(0,0,0));
       
       yield return new WaitForSeconds(0.7f);
       
       if(testNetworkMatch)
       {
           networkObj.transform.Find("NetworkManager").gameObject.active = true;
           
           Globals.UnetMultiplayer = true;
           print("Global.UnetMultiplayer set to true");

           ((LevelPopper) popperObj.GetComponent(typeof(LevelPopper))).OnlineTestFunction();
           
           // Destroys the cursor's grandparent, which is the whole menu, plus the named title
           // decorations; each GameObject.Find must succeed or the call throws.
           Destroy(transform.parent.parent.gameObject);
           Destroy(GameObject.Find("circleBG").gameObject);
           Destroy(GameObject.Find("stripHolder").gameObject);
           Destroy(GameObject.Find("emblem").gameObject);
           Destroy(GameObject.Find("vbText").gameObject);
       }
       else
       {
           Application.LoadLevel("sceneOnline");
       }
   }
   
   /// <summary>
   /// Challenge start: stops the current music and plays the orchestra clip, then after 1.15 s in
   /// total sets the globals that sceneOne reads and loads it.
   /// </summary>
   public virtual IEnumerator PlayChallenge()
   {
       
       cursorGraphic.GetComponent<Renderer>().enabled = false;
       cursorGraphicBlink.GetComponent<Renderer>().enabled = true;

       musicHandler.Instance.GetComponent<AudioSource>().Stop();
       AudioSource.PlayClipAtPoint(menuOrchestra, Vector3.zero, SfxManager.GetSoundVolume()); 
       
       yield return new WaitForSeconds(0.45f);
       
       Instantiate(circleTransObj, new Vector3(0,124.3479f,0), Quaternion.Euler(0,0,0));
       
       yield return new WaitForSeconds(0.7f);
       
       Globals.WhichSong = 5;
       
       Debug.Log("cyrinex, put challenge stuff here");
       
       Globals.ChallengeMode = true;
       // makeTitle reads this flag on scene start to spawn the arena select instead of the title.
       Globals.MakeLevelSelectOnStart = true;
       cursorLevelSelect.loadLevelSelectAtLevel = -1;

       musicHandler.MusicRefresh = true;
       
       Application.LoadLevel("sceneOne");
   }
   
   /// <summary>
   /// Uses the same 0.45 s + 0.7 s timing as Records before loading its scene.
   /// </summary>
   public virtual IEnumerator Options()
   {
       cursorGraphic.GetComponent<Renderer>().enabled = false;
       cursorGraphicBlink.GetComponent<Renderer>().enabled = true;
       
       AudioSource.PlayClipAtPoint(menuSelect, Vector3.zero, SfxManager.GetSoundVolume()); 
       
       yield return new WaitForSeconds(0.45f);
       
       Instantiate(circleTransObj, new Vector3(0,124.3479f,0), Quaternion.Euler(0,0,0));
       
       yield return new WaitForSeconds(0.7f);
     
       Application.LoadLevel("optionsMenu");
   }

   //use this to reset object for clipboard/tween menu behavior
   public virtual void resetObj()
   {
       
       // Reverses a selection: restores the cursor graphic, slides the holder back to x 0 and
       // unlocks input.
       cursorGraphic.GetComponent<Renderer>().enabled = true;
       ((localLerp) menuHolderObj.GetComponent(typeof(localLerp))).newLocalPos.x = 0;

       canPush = true;
       canMove = true;

       // Restarting the start delay means any Shoot release in the next 0.5 s is ignored.
       didStartWait = false;
       startWaitCount = 0;
   }
   
   public virtual IEnumerator Records()
   {
       cursorGraphic.GetComponent<Renderer>().enabled = false;
       cursorGraphicBlink.GetComponent<Renderer>().enabled = true;
       
       AudioSource.PlayClipAtPoint(menuSelect, Vector3.zero, SfxManager.GetSoundVolume()); 
       
       yield return new WaitForSeconds(0.45f);
       
       Instantiate(circleTransObj, new Vector3(0,124.3479f,0), Quaternion.Euler(0,0,0));
       
       yield return new WaitForSeconds(0.7f);
       
       Application.LoadLevel("sceneRecords");
   }
}
