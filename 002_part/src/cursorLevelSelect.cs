/*
 * Runs an arena select screen: a row of level slots that the player scrolls along, with negative
 * positions for the Back and Random entries. Start builds the slots, snapshots the arena colours
 * and reads saved progress. Update then runs each frame, handling stick movement with auto-repeat,
 * confirmation, joining an arcade partner and a delayed preview load. LateUpdate moves a freshly
 * loaded preview level into view. currentPos is the shared state the methods read and write, and
 * the static loadLevelSelectAtLevel keeps it across scene reloads. Challenge mode changes the slot
 * set, the bounds, the unlock count and which input is read.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class cursorLevelSelect : MonoBehaviour
{
    /// <summary>
    /// Static so the cursor position survives a scene reload. Update writes it every frame, and in
    /// Start a value of -1 means "pick the default position".
    /// </summary>
    [NonSerialized]
    public static int loadLevelSelectAtLevel;

    /// <summary>
    /// Scene names for normal mode. Each one is passed to levelHandler.loadLevel as a preview and
    /// used as a localization key for the displayed name.
    /// </summary>
    public string[] levels;

    /// <summary>
    /// Preview materials for normal mode, indexed in parallel with levels, so this array must be at
    /// least as long as levels.
    /// </summary>
    public Material[] levelsMaterials;
    
    /// <summary>
    /// Challenge scene names. Names containing "challenge" must end in the challenge number,
    /// because GetLevelName parses it.
    /// </summary>
    public string[] challengeLevels;

    /// <summary>
    /// These three arrays are indexed by currentPos in parallel with challengeLevels and applied
    /// when a challenge preview loads.
    /// </summary>
    public int[] challengeLevelColors;

    public int[] challengeLevelBackgrounds;

    public int[] challengeLevelFieldLines;

    /// <summary>
    /// World spacing between slots. Slot i sits at -offset*i and the holder slides to
    /// +offset*currentPos, which centres the selected slot.
    /// </summary>
    public float offset = (float)5;

    public Transform levelSlotObj;

    public Transform levelTextObj;

    public Transform levelSlotsHolder;

    public Transform levelNameText;

    private Vector3 levelNameTextScale;

    public Transform cursorBlink;

    public Transform confirmMenu;

    public Transform pregameOptionsObj;

    public Transform previewText;

    public Transform cubePos;

    public Transform cubePosRight;

    public Transform cubePosUp;

    public Transform swipeInObj;

    private Vector3 cubePosPosition;

    private Vector3 cubePosRightPosition;

    private Vector3 cubePosUpPosition;

    public Camera windowCam;

    public arenaSelectMenu myArenaSelectMenu;

    public menuCursor myCursorScript;

    public loadingCircle loadingCircleScript;

    public wobbleGeneral leftWobble;

    public wobbleGeneral rightWobble;

    public TextMesh localGameText;

    public TextMesh localGameTextShadow;

    public TextMesh bestTimeText;

    /// <summary>
    /// Index of the selected slot. Values 0 and up are levels. -1 is Random in normal mode and Back
    /// in challenge mode, and -2 is Back in normal mode.
    /// </summary>
    public int currentPos;

    private int prevCurrentPos;

    /// <summary>
    /// canPush blocks all navigation and confirmation while an option is running. canMove only
    /// gates the single step taken on a fresh stick push.
    /// </summary>
    private bool canPush = true;

    private bool canMove = true;

    /// <summary>
    /// Seconds the stick has been held past the threshold, used for auto-repeat.
    /// </summary>
    private float cursorJumpCount;

    /// <summary>
    /// Stays true: no shown code ever changes it.
    /// </summary>
    private bool didStartWait = true;

    private GameObject levelGameObject;

    private bool previewLoaded;

    private Vector3 previewTextScale;

    private bool windowWaited;

    private float slotIdleCount;

    /// <summary>
    /// Set once the preview for the current slot has been requested, so the idle timer loads each
    /// selection only once.
    /// </summary>
    private bool currentSlotHasPreview;

    private AudioClip menuSelect;

    private AudioClip menuBack;

    private AudioClip menuUpDown;

    private AudioClip menuOrchestra;

    private Vector3 leftWobblePos;

    private Vector3 rightWobblePos;

    private int unlockedLevels;

    /// <summary>
    /// Lowest reachable position, which is the Back entry: -1 in challenge mode and -2 in normal
    /// mode.
    /// </summary>
    private int minPosition;

    private int maxPosition;

    /// <summary>
    /// These three fields snapshot the colour scheme, background and field lines on entry, so
    /// ResetArenaAppearance can undo the per-challenge styling.
    /// </summary>
    private int originalColorScheme;

    private int originalBackground;

    private int originalFieldLine;

    /// <summary>
    /// Loop counter for the slot-building loop in Start, kept as a field.
    /// </summary>
    private int i;

    public Transform shutterObj;

    public Transform shtuterObjUp;

    private Vector3 shutterDownPos;

    /// <summary>
    /// While true, ShutterPos lerps the shutter down. It lifts again 0.77 s later, but only on
    /// level slots.
    /// </summary>
    private bool shutterDown;

    private float shutterDownCount;

    /// <summary>
    /// Set when Back is chosen, so WindowCamScale shrinks the preview window toward the origin
    /// instead of growing it.
    /// </summary>
    public bool windowScaleDown;

    public ArcadePlayerPreview arcadeCaptainGraphic;

    public ArcadePlayerPreview arcadeCaptainPartner;

    /// <summary>
    /// Grace period after player 2 joins, so the same Shoot release cannot immediately sign them
    /// out.
    /// </summary>
    private float partnerSignOutInvulnerabilityLength = 0.3f;

    private float partnerSignOutInvulnerabilityTimer;

    public float textObjY = (float)2;

    public float textObjZ;

    /// <summary>
    /// Together with wasWindowCamActive, tracks the controller-disconnect dialog, so the preview
    /// camera is hidden while the dialog is open and restored to its prior state afterwards.
    /// </summary>
    public bool lastDialogOpen;

    public bool wasWindowCamActive;

    public virtual void Start()
    {
        // Stores the marker positions and then collapses them to the origin, so WindowCamScale
        // starts the preview window at zero size and grows it out.
        this.cubePosPosition = this.cubePos.transform.position;
        this.cubePos.transform.position = Vector3.zero;
        this.cubePosRightPosition = this.cubePosRight.transform.position;
        this.cubePosRight.transform.position = Vector3.zero;
        this.cubePosUpPosition = this.cubePosUp.transform.position;
        this.cubePosUp.transform.position = Vector3.zero;
        this.shutterDownPos = this.shutterObj.transform.position;
        this.levelNameTextScale = this.levelNameText.transform.localScale;
        string text;
        // In challenge mode the unlock count comes from saved progress (default 1), or covers
        // every challenge when a global unlock flag is set. In normal mode unlockedLevels stays 0
        // and is not used.
        if ((bool)Globals.ChallengeMode)
        {
            text = LocalizationManager.Instance().GetLocalizedWordForKey("arcadeMode");
            this.localGameText.text = text;
            this.localGameTextShadow.text = text;
            if ((bool)SetVariables.UnlockChallengeLevels) this.unlockedLevels = this.challengeLevels.Length;
            else this.unlockedLevels = VideoballPrefs.GetInt("currentChallengeLvl", 1);
        }
        this.originalColorScheme = globalColors.GetColor();
        this.originalBackground = BackgroundSelector.bgIndex;
        this.originalFieldLine = BackgroundSelector.fieldLineIndex;
        i = 0;
        Transform slotObj;
        string txt;
        Transform txtObj;
        colorScript script;
        Transform slotObj2;
        Transform txtObj2;
        colorScript script2;
        Transform slotObj3;
        Transform txtObj3;
        colorScript script3;
        Transform slotObj4;
        Transform txtObj4;
        colorScript script4;
        // Builds one slot per level, spaced to the left. Challenge slots show their number, or the
        // localized "locked" word when index >= unlockedLevels. Their goals and preview are
        // removed and they are coloured as plain walls.
        while (i < (Globals.ChallengeMode ? this.challengeLevels.Length : this.levels.Length))
        {
            slotObj = (Transform)UnityEngine.Object.Instantiate(this.levelSlotObj, this.transform.position + new Vector3((float)(-this.offset * i), 0.1f, (float)0), Quaternion.Euler((float)(-90), (float)(-360), (float)0));
            slotObj.transform.parent = this.levelSlotsHolder;
            if ((bool)Globals.ChallengeMode)
            {
                txt = null;
                if (i < this.unlockedLevels) txt = (i + 1).ToString();
                else txt = LocalizationManager.Instance().GetLocalizedWordForKey("locked");
                txtObj = (Transform)UnityEngine.Object.Instantiate(this.levelTextObj, this.transform.position + new Vector3((float)(-this.offset * i), this.textObjY, this.textObjZ), Quaternion.Euler((float)90, (float)(-540), (float)0));
                ((TextMesh)txtObj.GetComponent(typeof(TextMesh))).text = txt;
                txtObj.transform.parent = slotObj;
                UnityEngine.Object.Destroy(((Transform)slotObj.transform.Find("leftGoal")).gameObject);
                UnityEngine.Object.Destroy(((Transform)slotObj.transform.Find("rightGoal")).gameObject);
                UnityEngine.Object.Destroy(((Transform)slotObj.transform.Find("preview")).gameObject);
                script = (colorScript)slotObj.GetComponent(typeof(colorScript));
                script.Walls = true;
                script.Background = false;
            }
            else ((Transform)slotObj.transform.Find("preview")).GetComponent<Renderer>().material = this.levelsMaterials[i];
            // Sets the window camera width to zero on each pass, so the preview window stays
            // hidden until WindowCamScale sizes it.
            windowCam.rect = new Rect(windowCam.rect.x, windowCam.rect.y, (float)0, windowCam.rect.height);
            i++;
        }
        // Extra slots go to the right at +offset and +offset*2 for positions -1 and -2. Normal
        // mode gets a "?" Random slot and a Back slot, and hides the arcade player graphics.
        if (!Globals.ChallengeMode)
        {
            slotObj2 = (Transform)UnityEngine.Object.Instantiate(this.levelSlotObj, this.transform.position + new Vector3((float)(this.offset * 1), 0.1f, (float)0), Quaternion.Euler((float)(-90), (float)(-360), (float)0));
            slotObj2.transform.parent = this.levelSlotsHolder;
            txtObj2 = (Transform)UnityEngine.Object.Instantiate(this.levelTextObj, this.transform.position + new Vector3((float)(this.offset * 1), this.textObjY, this.textObjZ), Quaternion.Euler((float)90, (float)(-540), (float)0));
            ((TextMesh)txtObj2.GetComponent(typeof(TextMesh))).text = "?";
            txtObj2.transform.parent = slotObj2;
            UnityEngine.Object.Destroy(((Transform)slotObj2.transform.Find("leftGoal")).gameObject);
            UnityEngine.Object.Destroy(((Transform)slotObj2.transform.Find("rightGoal")).gameObject);
            UnityEngine.Object.Destroy(((Transform)slotObj2.transform.Find("preview")).gameObject);
            script2 = (colorScript)slotObj2.GetComponent(typeof(colorScript));
            script2.Walls = true;
            script2.Background = false;
            slotObj3 = (Transform)UnityEngine.Object.Instantiate(this.levelSlotObj, this.transform.position + new Vector3((float)(this.offset * 2), 0.1f, (float)0), Quaternion.Euler((float)(-90), (float)(-360), (float)0));
            slotObj3.transform.parent = this.levelSlotsHolder;
            txtObj3 = (Transform)UnityEngine.Object.Instantiate(this.levelTextObj, this.transform.position + new Vector3((float)(this.offset * 2), this.textObjY, this.textObjZ), Quaternion.Euler((float)90, (float)(-540), (float)0));
            ((TextMesh)txtObj3.GetComponent(typeof(TextMesh))).text = LocalizationManager.Instance().GetLocalizedWordForKey("back");
            txtObj3.transform.parent = slotObj3;
            UnityEngine.Object.Destroy(((Transform)slotObj3.transform.Find("leftGoal")).gameObject);
            UnityEngine.Object.Destroy(((Transform)slotObj3.transform.Find("rightGoal")).gameObject);
            UnityEngine.Object.Destroy(((Transform)slotObj3.transform.Find("preview")).gameObject);
            script3 = (colorScript)slotObj3.GetComponent(typeof(colorScript));
            script3.Walls = true;
            script3.Background = false;
            this.arcadeCaptainGraphic.gameObject.SetActive(false);
            this.arcadeCaptainPartner.gameObject.SetActive(false);
        }
        else
        {
            slotObj4 = (Transform)UnityEngine.Object.Instantiate(this.levelSlotObj, this.transform.position + new Vector3((float)(this.offset * 1), 0.1f, (float)0), Quaternion.Euler((float)(-90), (float)(-360), (float)0));
            slotObj4.transform.parent = this.levelSlotsHolder;
            txtObj4 = (Transform)UnityEngine.Object.Instantiate(this.levelTextObj, this.transform.position + new Vector3((float)(this.offset * 1), this.textObjY, this.textObjZ), Quaternion.Euler((float)90, (float)(-540), (float)0));
            ((TextMesh)txtObj4.GetComponent(typeof(TextMesh))).text = LocalizationManager.Instance().GetLocalizedWordForKey("back");
            txtObj4.transform.parent = slotObj4;
            UnityEngine.Object.Destroy(((Transform)slotObj4.transform.Find("leftGoal")).gameObject);
            UnityEngine.Object.Destroy(((Transform)slotObj4.transform.Find("rightGoal")).gameObject);
            UnityEngine.Object.Destroy(((Transform)slotObj4.transform.Find("preview")).gameObject);
            script4 = (colorScript)slotObj4.GetComponent(typeof(colorScript));
            script4.Walls = true;
            script4.Background = false;
            this.arcadeCaptainGraphic.SetPlayer(arenaSelectMenu.arcadeSlotOne);
            this.arcadeCaptainPartner.SetPlayer(arenaSelectMenu.arcadeSlotTwo);
        }
        // With no saved position, challenge mode starts on the last reachable level. For example,
        // 3 unlocked of 10 challenges gives min(3,10)-1 = 2. Normal mode starts on level 0.
        if (loadLevelSelectAtLevel == -1) this.currentPos = !Globals.ChallengeMode ? 0 : Mathf.Min(this.unlockedLevels, this.challengeLevels.Length) - 1;
        else this.currentPos = loadLevelSelectAtLevel;
        if ((bool)Globals.ChallengeMode) this.minPosition = -1;
        else this.minPosition = -2;
        // Locked challenges are drawn but can't be reached. For example, 10 challenges with 3
        // unlocked gives maxPosition 2. The clamp below keeps a saved position inside this bound.
        this.maxPosition = (!Globals.ChallengeMode ? this.levels.Length : Mathf.Min(this.challengeLevels.Length, this.unlockedLevels)) - 1;
        if (this.currentPos > this.maxPosition) this.currentPos = this.maxPosition;
        ((TextMesh)this.levelNameText.GetComponent(typeof(TextMesh))).text = this.GetLevelName();
        this.menuSelect = SfxManager.Instance().menuSelect;
        this.menuBack = SfxManager.Instance().menuBack;
        this.menuUpDown = SfxManager.Instance().menuUpDown;
        this.menuOrchestra = SfxManager.Instance().orchestra;
        this.leftWobblePos = this.leftWobble.transform.position;
        this.rightWobblePos = this.rightWobble.transform.position;
        this.previewTextScale = this.previewText.transform.localScale;
        ((TextMesh)this.previewText.GetComponent(typeof(TextMesh))).text = " ";
    }

    /// <summary>
    /// Restores the colour scheme, background and field lines captured in Start. Update calls it
    /// when a challenge-mode cursor leaves the level slots.
    /// </summary>
    public virtual void ResetArenaAppearance()
    {
        globalColors.SetColor(this.originalColorScheme);
        BackgroundSelector.bgIndex = this.originalBackground;
        BackgroundSelector.fieldLineIndex = this.originalFieldLine;
    }

    /// <summary>
    /// Toggles arcade partner registration. An empty slot two (-1) takes the given player and a
    /// matching player is removed. A different occupant is left alone. The partner graphic is
    /// refreshed in every case.
    /// </summary>
    public virtual void TryToRegisterArcadePartner(int partner)
    {
        if (arenaSelectMenu.arcadeSlotTwo == -1)
        {
            arenaSelectMenu.arcadeSlotTwo = partner;
            AudioSource.PlayClipAtPoint(this.menuSelect, Vector3.zero, SfxManager.GetSoundVolume());
            print((object)("it's me, player " + partner));
        }
        else if (arenaSelectMenu.arcadeSlotTwo == partner)
        {
            arenaSelectMenu.arcadeSlotTwo = -1;
            AudioSource.PlayClipAtPoint(this.menuBack, Vector3.zero, SfxManager.GetSoundVolume());
            print((object)"goodbye!!");
        }
        this.arcadeCaptainPartner.SetPlayer(arenaSelectMenu.arcadeSlotTwo);
    }

    public virtual void Update()
    {
        // While the disconnect dialog is open, the frame does nothing except hide the preview
        // camera once on the dialog's first frame.
        if ((bool)ControllerDisconnectedNotification.DialogOpen)
        {
            if (!this.lastDialogOpen)
            {
                this.wasWindowCamActive = this.windowCam.gameObject.active;
                this.windowCam.gameObject.active = false;
            }
            this.lastDialogOpen = true;
        }
        else
        {
            if ((bool)this.lastDialogOpen)
            {
                this.windowCam.gameObject.active = this.wasWindowCamActive;
                this.lastDialogOpen = false;
            }
            // Every timer and lerp below uses unscaled time, so the menu keeps animating if
            // Time.timeScale is changed.
            float deltaTime = Time.unscaledDeltaTime;
            // A new coroutine starts each frame. Instances started during the first 1.3 s wait.
            // Once windowWaited is set, each instance runs straight through within the same frame,
            // so in effect this is a per-frame window resize.
            StartCoroutine(WindowCamScale());
            ShutterPos();
            this.levelNameText.transform.localScale = Vector3.Lerp(this.levelNameText.transform.localScale, this.levelNameTextScale, (float)10 * Time.unscaledDeltaTime);
            this.leftWobble.transform.position = Vector3.Lerp(this.leftWobble.transform.position, this.leftWobblePos, (float)5 * deltaTime);
            this.rightWobble.transform.position = Vector3.Lerp(this.rightWobble.transform.position, this.rightWobblePos, (float)5 * deltaTime);
            Vector2 v = new Vector2();
            // Normal mode accepts the stick from any player. Challenge mode listens only to the
            // player in arcade slot one.
            if (!Globals.ChallengeMode) v = InputWrapper.GetMoveAllPlayers();
            else v = InputWrapper.GetMove(arenaSelectMenu.arcadeSlotOne);
            if (!this.canPush) v = Vector2.zero;
            // A fresh push past 0.5 steps once, then sets canMove false so no further single step
            // happens until the stick returns inside the ±0.2 dead zone. Right moves toward lower
            // indices. Unlike the repeat branch it has no bound check and relies on the wrap
            // below. Any loaded preview object is destroyed first.
            if (!(v.x <= 0.5f) && (bool)this.canMove && (bool)this.canPush)
            {
                if (this.currentPos >= 0)
                {
                    levelGameObject = GameObject.Find("levelObj");
                    UnityEngine.Object.Destroy(levelGameObject);
                }
                this.canMove = false;
                this.currentPos--;
                this.shutterDown = true;
                this.shutterDownCount = (float)0;
                this.levelNameText.transform.localScale = Vector3.zero;
                AudioSource.PlayClipAtPoint(this.menuUpDown, Vector3.zero, SfxManager.GetSoundVolume());
                this.loadingCircleScript.alphaAmount = (int)0;
                // The left arrow's wobble is doubled and it is pushed out 2 units, and the
                // per-frame lerps ease it back. Shutter, name text and loading circle reset the
                // same way on every step.
                this.leftWobble.amountTemp = this.leftWobble.amount * 2;
                Vector3 leftPos = this.leftWobble.transform.position;
                leftPos.x = leftWobblePos.x + 2;
                this.leftWobble.transform.position = leftPos;
            }
            if (!(v.x >= -0.5f) && (bool)this.canMove && (bool)this.canPush)
            {
                if (this.currentPos >= 0)
                {
                    levelGameObject = GameObject.Find("levelObj");
                    UnityEngine.Object.Destroy(levelGameObject);
                }
                this.canMove = false;
                this.currentPos++;
                this.shutterDown = true;
                this.shutterDownCount = (float)0;
                this.levelNameText.transform.localScale = Vector3.zero;
                AudioSource.PlayClipAtPoint(this.menuUpDown, Vector3.zero, SfxManager.GetSoundVolume());
                this.loadingCircleScript.alphaAmount = (int)0;
                this.rightWobble.amountTemp = this.rightWobble.amount * 2;
                Vector3 rightPos = this.rightWobble.transform.position;
                rightPos.x = rightWobblePos.x - 2;
                this.rightWobble.transform.position = rightPos;
            }
            // Auto-repeat: while the stick is held, the counter grows. Once it passes 0.3 s the
            // cursor steps, and the counter is reset to 0.2, so further steps come about every 0.1
            // s. This branch stops at minPosition instead of wrapping.
            if (!(v.x <= 0.5f) && (bool)this.canPush)
            {
                this.cursorJumpCount = this.cursorJumpCount + (float)1 * deltaTime;
                if (!(this.cursorJumpCount <= 0.3f) && (bool)(this.currentPos > this.minPosition))
                {
                    this.currentPos--;
                    this.shutterDown = true;
                    this.shutterDownCount = (float)0;
                    this.levelNameText.transform.localScale = Vector3.zero;
                    this.cursorJumpCount = 0.2f;
                    AudioSource.PlayClipAtPoint(this.menuUpDown, Vector3.zero, SfxManager.GetSoundVolume());
                    this.loadingCircleScript.alphaAmount = (int)0;
                    this.leftWobble.amountTemp = this.leftWobble.amount * 2;
                    Vector3 leftPos = this.leftWobble.transform.position;
                    leftPos.x = leftWobblePos.x + 2;
                    this.leftWobble.transform.position = leftPos;
                }
            }
            // Mirror of the left repeat for the other direction, stopping at maxPosition.
            if (!(v.x >= -0.5f) && (bool)this.canPush)
            {
                this.cursorJumpCount = this.cursorJumpCount + (float)1 * deltaTime;
                if (!(this.cursorJumpCount <= 0.3f) && (bool)(this.currentPos < this.maxPosition))
                {
                    this.currentPos++;
                    this.shutterDown = true;
                    this.shutterDownCount = (float)0;
                    this.levelNameText.transform.localScale = Vector3.zero;
                    this.cursorJumpCount = 0.2f;
                    AudioSource.PlayClipAtPoint(this.menuUpDown, Vector3.zero, SfxManager.GetSoundVolume());
                    this.loadingCircleScript.alphaAmount = (int)0;
                    this.rightWobble.amountTemp = this.rightWobble.amount * 2;
                    Vector3 rightPos = this.rightWobble.transform.position;
                    rightPos.x = rightWobblePos.x - 2;
                    this.rightWobble.transform.position = rightPos;
                }
            }
            if ((int)this.currentPos > (int)this.maxPosition)
                if ((int)this.currentPos != 1) this.currentPos = 0;
                else this.currentPos = (int)(-1);
            // Stepping below the Back entry wraps around to the last reachable level.
            if ((int)this.currentPos < (int)this.minPosition) this.currentPos = this.maxPosition;
            // The stick is back inside the ±0.2 dead zone, so the next push steps immediately and
            // the repeat timer restarts.
            if (!(v.x >= 0.2f) && !(v.x <= -0.2f))
            {
                this.canMove = true;
                this.cursorJumpCount = (float)0;
            }
            // Saved each frame, so a reload of this scene resumes on the same slot.
            loadLevelSelectAtLevel = this.currentPos;
            if ((bool)Globals.ChallengeMode)
            {
                // In challenge mode player 2 can join by pressing a button. The early return skips
                // the rest of the frame, so that press neither confirms nor counts as a sign-out.
                if ((int)arenaSelectMenu.arcadeSlotTwo == -1 && InputWrapper.PollForInputAndAssignPlayer(2))
                {
                    this.TryToRegisterArcadePartner(2);
                    this.partnerSignOutInvulnerabilityTimer = this.partnerSignOutInvulnerabilityLength;
                    return;
                }
                // Player 2 signs out on a Shoot release, but only once the 0.3 s grace timer has
                // run out.
                if (InputWrapper.GetButtonUp("Shoot", 2) && !((double)this.partnerSignOutInvulnerabilityTimer > 0))
                {
                    this.TryToRegisterArcadePartner(2);
                    return;
                }
                this.partnerSignOutInvulnerabilityTimer = this.partnerSignOutInvulnerabilityTimer - Time.unscaledDeltaTime;
            }
            if (InputWrapper.GetButtonUpAnyPlayer("Shoot") && (bool)this.canPush && (bool)this.didStartWait)
            {
                // Player 2's Shoot release is reserved for joining or leaving, so it never
                // confirms a menu choice.
                if ((bool)Globals.ChallengeMode && InputWrapper.GetButtonUp("Shoot", 2)) return;
                // Back has priority. Random is checked next and applies only in normal mode,
                // because there minPosition is -2. Any level slot opens the confirm menu.
                if ((int)this.currentPos == (int)this.minPosition)
                {
                    this.windowScaleDown = true;
                    StartCoroutine(OptionNegTwo());
                }
                else if ((int)this.currentPos == (int)(-1)) StartCoroutine(OptionNegOne());
                if ((int)this.currentPos >= 0) OptionZero();
            }
            // Texts refresh only when the position changes. The best-time line is cleared first
            // and GetLevelName fills it in again for challenges that have a saved time.
            if ((int)this.prevCurrentPos != (int)this.currentPos)
            {
                this.bestTimeText.text = string.Empty;
                if (this.currentPos >= 0)
                {
                    ((TextMesh)this.levelNameText.GetComponent(typeof(TextMesh))).text = this.GetLevelName();
                    ((TextMesh)this.previewText.GetComponent(typeof(TextMesh))).text = " ";
                }
                if ((int)this.currentPos == (int)this.minPosition)
                {
                    ((TextMesh)this.levelNameText.GetComponent(typeof(TextMesh))).text = LocalizationManager.Instance().GetLocalizedWordForKey("back");
                    if (!Globals.ChallengeMode) ((TextMesh)this.previewText.GetComponent(typeof(TextMesh))).text = LocalizationManager.Instance().GetLocalizedWordForKey("Go back to team select");
                    else ((TextMesh)this.previewText.GetComponent(typeof(TextMesh))).text = LocalizationManager.Instance().GetLocalizedWordForKey("Go back to title screen");
                    // The preview text scale is zeroed so the lerp below pops it back in.
                    this.previewText.transform.localScale = Vector3.zero;
                }
                else if ((int)this.currentPos == (int)(-1))
                {
                    ((TextMesh)this.levelNameText.GetComponent(typeof(TextMesh))).text = LocalizationManager.Instance().GetLocalizedWordForKey("random");
                    ((TextMesh)this.previewText.GetComponent(typeof(TextMesh))).text = LocalizationManager.Instance().GetLocalizedWordForKey("Choose a random level");
                    this.previewText.transform.localScale = Vector3.zero;
                }
                // Leaving the challenge levels for Back undoes the preview colours a challenge
                // applied.
                if ((bool)Globals.ChallengeMode && this.currentPos < 0) this.ResetArenaAppearance();
            }
            this.previewText.transform.localScale = Vector3.Lerp(this.previewText.transform.localScale, this.previewTextScale, (float)10 * deltaTime);
            // Slides the slot row so that the selected slot sits at this object's position.
            this.levelSlotsHolder.transform.position = Vector3.Lerp(this.levelSlotsHolder.transform.position, this.transform.position + new Vector3((float)(this.offset * this.currentPos), (float)0, (float)0), (float)15 * deltaTime);
            // A preview loads only after the cursor has rested 0.65 s on one level slot, so quick
            // scrolling never loads scenes. The idle counter restarts on every move.
            if ((int)this.prevCurrentPos == (int)this.currentPos)
            {
                if (!this.currentSlotHasPreview && (0 <= this.currentPos))
                {
                    this.slotIdleCount = this.slotIdleCount + (float)1 * deltaTime;
                    if (!(this.slotIdleCount <= 0.65f))
                    {
                        this.slotIdleCount = (float)0;
                        ((levelHandler)UnityEngine.Object.FindObjectOfType(typeof(levelHandler))).loadLevel((bool)Globals.ChallengeMode ? this.challengeLevels[this.currentPos] : this.levels[this.currentPos]);
                        this.levelGameObject = GameObject.Find("levelObj");
                        this.previewLoaded = true;
                        this.currentSlotHasPreview = true;
                        if ((bool)Globals.ChallengeMode)
                        {
                            globalColors.SetColor(this.challengeLevelColors[this.currentPos]);
                            BackgroundSelector.bgIndex = this.challengeLevelBackgrounds[this.currentPos];
                            BackgroundSelector.fieldLineIndex = this.challengeLevelFieldLines[this.currentPos];
                            BackgroundSelector.RefreshBackground();
                        }
                    }
                }
            }
            else
            {
                this.slotIdleCount = (float)0;
                this.currentSlotHasPreview = false;
            }
            // On Random or Back the loading circle is kept visible at twice its speed value.
            if ((int)this.currentPos == (int)(-1) || (int)this.currentPos == (int)(-2)) this.loadingCircleScript.alphaAmount = this.loadingCircleScript.speed * 2;
            this.prevCurrentPos = this.currentPos;
        }
    }

    /// <summary>
    /// One frame after a preview load request, finds the loaded root and sets its scale to 1 and
    /// its height to y = 35. It then moves the whole hierarchy to layer 19. If the object is not
    /// there yet, previewLoaded stays set and the check runs again next frame.
    /// </summary>
    public virtual void LateUpdate()
    {
        if ((bool)this.previewLoaded)
        {
            GameObject levelObj = GameObject.Find("levelObj");
            if (!(bool)levelObj) return;
            levelObj.transform.localScale = (Vector3)new Vector3((float)1, (float)1, (float)1);
            int newYPos = 35;
            Vector3 levelPos = levelObj.transform.position;
            levelPos.y = newYPos;
            levelObj.transform.position = levelPos;
            SetLayerRecursively(levelObj, 19);
            this.previewLoaded = false;
        }
    }

    /// <summary>
    /// Back: locks input, shows the blinking cursor and plays a swipe. After 0.7 s it loads the
    /// team-select scene. In challenge mode it instead stops the music, clears ChallengeMode and
    /// returns to the title scene.
    /// </summary>
    public virtual IEnumerator OptionNegTwo()
    {
        this.canPush = false;
        this.canMove = false;
        this.cursorBlink.GetComponent<Renderer>().enabled = true;
        this.GetComponent<Renderer>().enabled = false;
        if (!Globals.ChallengeMode) AudioSource.PlayClipAtPoint(this.menuBack, Vector3.zero, SfxManager.GetSoundVolume());
        else
        {
            musicHandler.Instance.GetComponent<AudioSource>().Stop();
            AudioSource.PlayClipAtPoint(this.menuOrchestra, Vector3.zero, SfxManager.GetSoundVolume());
        }
        this.windowCam.gameObject.SetActive(false);
        UnityEngine.Object.Instantiate(this.swipeInObj, (Vector3)new Vector3((float)0, (float)130, (float)0), Quaternion.Euler((float)0, (float)0, (float)0));
        yield return new WaitForSeconds(0.7f);
        if (!Globals.ChallengeMode) Application.LoadLevel("controlSelect");
        else
        {
            print((object)"went to sceneOne");
            Globals.ChallengeMode = false;
            Application.LoadLevel("sceneOne");
        }
    }

    /// <summary>
    /// Random: after a 0.5 s blink, jumps to a random index in levels and lowers the shutter. The
    /// normal idle timer then loads the preview. Input is unlocked at the end.
    /// </summary>
    public virtual IEnumerator OptionNegOne()
    {
        this.canPush = false;
        this.canMove = false;
        this.cursorBlink.GetComponent<Renderer>().enabled = true;
        this.GetComponent<Renderer>().enabled = false;
        AudioSource.PlayClipAtPoint(this.menuSelect, Vector3.zero, SfxManager.GetSoundVolume());
        yield return new WaitForSeconds(0.5f);
        this.shutterDown = true;
        this.shutterDownCount = (float)0;
        this.loadingCircleScript.alphaAmount = (int)0;
        this.currentPos = UnityEngine.Random.Range(0, this.levels.Length);
        this.cursorBlink.GetComponent<Renderer>().enabled = false;
        this.GetComponent<Renderer>().enabled = true;
        this.canMove = true;
        this.canPush = true;
    }

    /// <summary>
    /// Confirm: locks this cursor, slides the confirm menu to x = 0 and enables its cursor after a
    /// 0.4 s input delay. ResetCursor undoes the lock on this cursor.
    /// </summary>
    public virtual void OptionZero()
    {
        this.canPush = false;
        this.canMove = false;
        this.cursorBlink.GetComponent<Renderer>().enabled = true;
        this.GetComponent<Renderer>().enabled = false;
        AudioSource.PlayClipAtPoint(this.menuSelect, Vector3.zero, SfxManager.GetSoundVolume());
        Vector3 confirmPos = this.confirmMenu.transform.position;
        confirmPos.x = 0;
        this.confirmMenu.transform.position = confirmPos;
        ((Behaviour)((cursorConfirmArena)((Transform)this.confirmMenu.transform.Find("cursor")).GetComponent(typeof(cursorConfirmArena)))).enabled = true;
        ((cursorConfirmArena)((Transform)this.confirmMenu.transform.Find("cursor")).GetComponent(typeof(cursorConfirmArena))).canPushWait = 0.4f;
    }

    /// <summary>
    /// Loads a scene additively in the background. The isLoadingLevel check turns a second request
    /// during a load into a log message.
    /// </summary>
    public virtual IEnumerator LoadLevel(string arenaFileName)
    {
        if (!Application.isLoadingLevel)
        {
            AsyncOperation levelLoad = Application.LoadLevelAdditiveAsync(arenaFileName);
            yield return levelLoad;
        }
        else Debug.Log((object)"(Tried to load level twice)");
    }

    /// <summary>
    /// Depth-first, so every descendant ends up on the same layer as the root.
    /// </summary>
    public virtual void SetLayerRecursively(GameObject obj, int newLayer)
    {
        obj.layer = (int)newLayer;
        foreach (Transform child in obj.transform)
        {
            this.SetLayerRecursively(child.gameObject, newLayer);
        }
    }

    public virtual void ResetCursor()
    {
        this.canPush = true;
        this.canMove = true;
        this.cursorBlink.GetComponent<Renderer>().enabled = false;
        this.GetComponent<Renderer>().enabled = true;
    }

    /// <summary>
    /// Grows the preview window out of the origin by lerping three markers back to their stored
    /// places, or shrinks it toward the origin when windowScaleDown is set. The screen-space
    /// distances from the base marker to the right and up markers become the window camera's pixel
    /// width and height.
    /// </summary>
    public virtual IEnumerator WindowCamScale()
    {
        if (!this.windowWaited)
        {
            yield return new WaitForSeconds(1.3f);
            this.windowWaited = true;
        }
        Camera mainCam = GameObject.Find("1Elements/Main Camera").GetComponent<Camera>();
        if ((bool)this.windowWaited)
        {
            if (!this.windowScaleDown)
            {
                this.cubePos.transform.position = Vector3.Lerp(this.cubePos.transform.position, this.cubePosPosition, (float)4 * Time.unscaledDeltaTime);
                this.cubePosRight.transform.position = Vector3.Lerp(this.cubePosRight.transform.position, this.cubePosRightPosition, (float)4 * Time.unscaledDeltaTime);
                this.cubePosUp.transform.position = Vector3.Lerp(this.cubePosUp.transform.position, this.cubePosUpPosition, (float)4 * Time.unscaledDeltaTime);
            }
            else
            {
                this.cubePos.transform.position = Vector3.Lerp(this.cubePos.transform.position, Vector3.zero, (float)15 * Time.unscaledDeltaTime);
                this.cubePosRight.transform.position = Vector3.Lerp(this.cubePosRight.transform.position, Vector3.zero, (float)15 * Time.unscaledDeltaTime);
                this.cubePosUp.transform.position = Vector3.Lerp(this.cubePosUp.transform.position, Vector3.zero, (float)15 * Time.unscaledDeltaTime);
            }
            Vector3 pos1 = mainCam.WorldToScreenPoint(this.cubePos.position);
            Vector3 posRight = mainCam.WorldToScreenPoint(this.cubePosRight.position);
            Vector3 posUp = mainCam.WorldToScreenPoint(this.cubePosUp.position);
            float width = Vector3.Distance(pos1, posRight);
            float height = Vector3.Distance(pos1, posUp);
            this.windowCam.pixelRect = new Rect(pos1.x, pos1.y, width, height);
        }
    }

    /// <summary>
    /// Uses currentPos as an index, so it must be at least 0. For names containing "challenge",
    /// Substring(9) skips that 9-letter word: "challenge12" gives 12, and the saved "ch12time"
    /// value is shown with two decimals. The name is also stored globally before being upper-cased.
    /// </summary>
    private string GetLevelName()
    {
        string currentLevel = (bool)Globals.ChallengeMode ? this.challengeLevels[this.currentPos] : this.levels[this.currentPos];
        string levelName = LocalizationManager.Instance().GetLocalizedWordForKey(currentLevel);
        if (currentLevel.IndexOf("challenge") != -1)
        {
            int challengeNumber = int.Parse(currentLevel.Substring(9));
            if (VideoballPrefs.HasKey("ch" + challengeNumber + "time"))
            {
                string bestTime = LocalizationManager.Instance().GetLocalizedWordForKey("bestTime");
                this.bestTimeText.text = string.Format(bestTime, VideoballPrefs.GetFloat("ch" + challengeNumber + "time").ToString("F2"));
            }
        }
        Globals.CurrentLevelDisplayName = levelName;
        return levelName.ToUpper();
    }

    public virtual void ShutterPos()
    {
        if ((bool)this.shutterDown) this.shutterObj.transform.position = Vector3.Lerp(this.shutterObj.transform.position, this.shutterDownPos, (float)16 * Time.unscaledDeltaTime);
        else this.shutterObj.transform.position = Vector3.Lerp(this.shutterObj.transform.position, this.shtuterObjUp.transform.position, (float)10 * Time.unscaledDeltaTime);
        // The shutter lifts 0.77 s after a move, but only on level slots. On Random or Back the
        // counter doesn't advance, so the shutter stays down.
        if ((bool)this.shutterDown && this.currentPos > -1)
        {
            this.shutterDownCount = this.shutterDownCount + (float)1 * Time.unscaledDeltaTime;
            if (!(this.shutterDownCount <= 0.77f)) this.shutterDown = false;
        }
    }
}
