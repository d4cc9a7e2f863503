/*
 * Bot picker cursor for team selection. It shows the selectable bot type names as a vertical
 * carousel cloned from a template text object and moves between a top spot and the list with one
 * player's stick. On Shoot it either returns to the previous menu or commits the highlighted bot.
 * Inputs only sets flags and indexes, and Update carries out the results: it blinks the button for
 * 1 s and acts on goBack or pickedBot after 0.7 s. A committed pick creates a ready marker, stores
 * it in Globals.BotSlots and records the bot index as that player's behavior.
 */
using System;
using UnityEngine;

[Serializable]
public class cursorChooseBot : MonoBehaviour {
    public Transform aiObj;
    public teamPick teamPickScript;
    public menuActive menuActiveScript;
    public menuActive prevMenuActiveScript;
    public cursorSignIn prevCursorScript;
    public menuActive readyActiveScript;
    public sliderTeamPickB sliderScriptB;
    public Transform readyObj;
    public int whichPlayer = 1;
    public Transform plane;
    public Transform planeBlink;
    string[] botTypesString;
    /// <summary>
    /// Holds at most 200 name objects, one per entry of botTypesString, filled in Start.
    /// </summary>
    Transform[] botNameHolders = new Transform[200];
    Vector3 firstPos;
    /// <summary>
    /// Index into botTypesString of the highlighted bot. Inputs wraps it back into range.
    /// </summary>
    public int currentSpot;
    bool canMove = true;
    /// <summary>
    /// False while the cursor sits at its top spot and true while it is in the bot list. It chooses
    /// the cursor's target position and what Shoot does.
    /// </summary>
    public bool bottomMenu;
    Vector3 cursorFirstPos = new Vector3(-1.485376f, -0.7800389f, 1.079978e-06f);
    Vector3 cursorSecondPos = new Vector3(-1.281883f, -1.898452f, 9.466524e-07f);
    public bool buttonPressed;
    public float buttonPressedCount;
    bool goBack;
    float goBackCount;
    public bool pickedBot;
    public float pickedBotCount;
    AudioClip menuSelect;
    AudioClip menuBack;
    AudioClip menuUpDown;
	// Use this for initialization
    public virtual void Start () {
        menuSelect = SfxManager.Instance().menuSelect;
        menuBack = SfxManager.Instance().menuBack;
        menuUpDown = SfxManager.Instance().menuUpDown;


        whichPlayer = teamPickScript.whichPlayer;
        // Replaces the preset position with where the cursor was placed in the scene.
        cursorFirstPos = transform.localPosition;
        firstPos = aiObj.transform.localPosition;
        botTypesString = MotherBrain.botTypesSelectable;
        // Each clone sits at the template's position with its bot name, under the cursor's parent.
        // The template is then hidden and its position becomes the carousel's centre, firstPos.
        for (int i = 0; i < botTypesString.Length; i++){
            botNameHolders[i] = Instantiate(aiObj, firstPos, Quaternion.Euler(90, -180, 0)) as Transform;
            ((TextMesh)botNameHolders[i].GetComponent(typeof(TextMesh))).text = botTypesString[i];
            botNameHolders[i].transform.parent = transform.parent.transform;
            botNameHolders[i].transform.localScale = new Vector3(0.0275f, 0.021f, 0.021f);
        }
        aiObj.GetComponent<Renderer>().enabled = false;

	}
	
	// Update is called once per frame
    public virtual void Update () {
        
        // Swaps the two planes for 1 s as a press blink. Inputs is ignored until the blink ends.
        if(buttonPressed){
            plane.GetComponent<Renderer>().enabled = false;
            planeBlink.GetComponent<Renderer>().enabled = true;
            buttonPressedCount += 1 * Time.deltaTime;
            if(buttonPressedCount > 1){
                buttonPressedCount = 0;
                buttonPressed = false;
                plane.GetComponent<Renderer>().enabled = true;
                planeBlink.GetComponent<Renderer>().enabled = false;
            }
        }
        if(goBack){
            goBackCount += 1 * Time.deltaTime;
            // After 0.7 s control goes back to the previous menu, and the cursor is reset to the
            // top spot and the first bot.
            if(goBackCount > 0.7f){
                goBackCount = 0;
                menuActiveScript.isActive = false;
                prevMenuActiveScript.isActive = true;
                prevCursorScript.nextMenuActive = false;
                goBack = false;
                currentSpot = 0;
                bottomMenu = false;
            }
        }
        if(pickedBot){
            pickedBotCount += 1 * Time.deltaTime;
            // After 0.7 s the pick is committed. The ready marker is placed 1.5 units to the right
            // of the cursor and shows the highlighted bot's name.
            if(pickedBotCount > 0.7f){
                pickedBotCount = 0;
                pickedBot = false;
                menuActiveScript.isActive = false;
                prevCursorScript.currentPos = 0; //This code won't work if the cursor is past the ready spot
                Transform temp = Instantiate(readyObj, transform.position + new Vector3(1.5f, 0, 0), Quaternion.Euler(90, 180, 0)) as Transform;
                ((TextMesh)temp.Find("botName").GetComponent(typeof(TextMesh))).text = ((TextMesh)botNameHolders[currentSpot].GetComponent(typeof(TextMesh))).text;
                Globals.BotSlots[sliderScriptB.currentSlot] = temp;
                Globals.ReadyCount++; //Should be when someone is ready
                Globals.EveryoneReadyButtonPress = true; //this line tells the game that someone pressed the button
                // playerBehavior is indexed by player number minus one and receives the chosen bot
                // index.
                MotherBrain.playerBehavior[whichPlayer - 1] = currentSpot;
                currentSpot = 0;

                bottomMenu = false;
            }
        }
        // Carousel layout, redone every frame. Names two or more away from currentSpot snap to a
        // ±1.3 local y offset (lower indexes positive) and are hidden, and direct neighbours glide
        // at half alpha toward ±0.52. The highlighted name gets full alpha and moves to firstPos.
        // For example, with currentSpot 2, index 1 sits above, 3 below, and 0 and 4 are hidden.
        for (int i = 0; i < botTypesString.Length; i++){
            ((colorScript)botNameHolders[i].GetComponent(typeof(colorScript))).myAlphaOverride = 0;
            if(i < currentSpot-1){
                botNameHolders[i].transform.localPosition = firstPos + new Vector3(-0.12f, 1.3f, 0);
            }
            if(i > currentSpot+1){
                botNameHolders[i].transform.localPosition = firstPos - new Vector3(-0.12f, 1.3f, 0);
            }
            if(i == currentSpot-1){
                ((colorScript)botNameHolders[i].GetComponent(typeof(colorScript))).myAlphaOverride = 0.5f;
                botNameHolders[i].transform.localPosition = Vector3.Lerp(botNameHolders[i].transform.localPosition, firstPos + new Vector3(-0.06f, 0.52f, 0), 10 * Time.deltaTime);
            }
            if(i == currentSpot+1){
                ((colorScript)botNameHolders[i].GetComponent(typeof(colorScript))).myAlphaOverride = 0.5f;
                botNameHolders[i].transform.localPosition = Vector3.Lerp(botNameHolders[i].transform.localPosition, firstPos - new Vector3(-0.06f, 0.52f, 0), 10 * Time.deltaTime);
            }
            // Every name eases toward the small scale, and in the same frame the highlighted one
            // also eases toward the large scale.
            botNameHolders[i].transform.localScale = Vector3.Lerp(botNameHolders[i].transform.localScale, new Vector3(0.0151f, 0.0115f, 0.0115f), 10 * Time.deltaTime);
            if(i == currentSpot){
                ((colorScript)botNameHolders[i].GetComponent(typeof(colorScript))).myAlphaOverride = 1;
                botNameHolders[i].transform.localScale = Vector3.Lerp(botNameHolders[i].transform.localScale, new Vector3(0.0275f, 0.021f, 0.021f), 10 * Time.deltaTime);
                botNameHolders[i].transform.localPosition = Vector3.Lerp(botNameHolders[i].transform.localPosition, firstPos, 10 * Time.deltaTime);
            }
        }
        if (!buttonPressed && menuActiveScript.isActive) {
			Inputs ();
		}

        if(!bottomMenu)
            transform.localPosition = Vector3.Lerp(transform.localPosition, cursorFirstPos, 10 * Time.deltaTime);
        else
            transform.localPosition = Vector3.Lerp(transform.localPosition, cursorSecondPos, 10 * Time.deltaTime);
    }
    /// <summary>
    /// Reads the vertical axis of the player bound to sliderScriptB and changes only bottomMenu,
    /// currentSpot and the press flags.
    /// </summary>
    public virtual void Inputs() {
        float y = InputWrapper.GetMoveVertical((int)sliderScriptB.whichPlayerInput);
        if (y > 0.5f && canMove) {
            canMove = false;
            AudioSource.PlayClipAtPoint(menuUpDown, Vector3.zero, SfxManager.GetSoundVolume());
            // The first positive move only enters the list, and further positive moves step
            // currentSpot forward.
            if (!bottomMenu) {
                bottomMenu = true;
            } else {
                bottomMenu = true;
                currentSpot++;
            }
        }


        if (y < -0.5f && canMove) {
            canMove = false;
            AudioSource.PlayClipAtPoint(menuUpDown, Vector3.zero, SfxManager.GetSoundVolume());
            // A negative move at index 0 leaves the list without changing currentSpot. Elsewhere
            // in the list it steps back, and at the top spot it changes nothing.
            if (bottomMenu) {
                if (currentSpot == 0) {
                    bottomMenu = false;
                }
            }
            if (bottomMenu) {
                currentSpot--;
            }
        }
        
        // Wraps at both ends. With 4 bot types, 4 becomes 0 and -1 becomes 3.
        if (currentSpot > botTypesString.Length-1)
            currentSpot = 0;
        if (currentSpot < 0)
            currentSpot = botTypesString.Length - 1;

        // The stick must come back within ±0.2 before another move counts, so holding it moves
        // only once.
        if (y < 0.2f && y > -0.2f) {
            canMove = true;
        }
        // Releasing Shoot always starts the blink. At the top spot it goes back, and in the list
        // it picks the highlighted bot.
        if(InputWrapper.GetButtonUp("Shoot", (int)sliderScriptB.whichPlayerInput)){
            buttonPressed = true;
            if(bottomMenu == false){
                goBack = true;
                AudioSource.PlayClipAtPoint(menuBack, Vector3.zero, SfxManager.GetSoundVolume());
            }
            if(bottomMenu == true){
                pickedBot = true;
                AudioSource.PlayClipAtPoint(menuSelect, Vector3.zero, SfxManager.GetSoundVolume());
            }
        }
    }
}
