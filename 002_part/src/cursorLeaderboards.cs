/*
 * Drives a horizontal menu cursor across the leaderboard screen's header slots, reading any
 * player's stick and "Shoot" button through InputWrapper. Each frame Update waits out a 0.6-second
 * start delay, polls input and eases the cursor toward the Transform of the current slot. It then
 * either steps between slots, hands control to the list cursor on a vertical tilt, or acts on a
 * press. Control passes back and forth with cursorLeaderboardsVert by activating one object and
 * deactivating the other, and the receiving cursor's startWaitCount is reset each time. A press on
 * slot 0 starts LoadPrevScene, which leaves the screen.
 */
#pragma warning disable 109

using System;
using UnityScript.Lang;
using System.Collections;
using System.Collections.Generic;
[System.Serializable]
public class cursorLeaderboards : UnityEngine.MonoBehaviour {
    public LeaderboardHub leaderboardHub = null;
    public UnityEngine.Vector2 stickAmount = default(UnityEngine.Vector2);
    public bool buttonDown = false;
    public int currentSlot = 0;
    public int whichPlayer = 1;
    public UnityEngine.Transform[] cursorPositions = null;
    public UnityEngine.Transform smallCursor = null;
    public UnityEngine.Transform myCursor = null;
    public UnityEngine.Transform blinkCursor = null;
    public UnityEngine.Transform swipeInObj = null;
    public wobbleGeneral myWobbleScript = null;
    public UnityEngine.Transform listCursor = null;
    /// <summary>
    /// canMove makes one sideways tilt give one step: it is cleared on a step and set again only
    /// once the stick is back inside ±0.7.
    /// </summary>
    bool canMove = true;
    bool canPush = true;
    /// <summary>
    /// Seconds counted while canPush is false; a press is accepted again once this passes pushWait,
    /// which is 0.18 by default.
    /// </summary>
    float canPushCount = 0;
    UnityEngine.AudioClip menuSelect = null;
    UnityEngine.AudioClip menuBack = null;
    UnityEngine.AudioClip menuCursorMove = null;
    float pushWait = 0.18f;
    /// <summary>
    /// Public so the list cursor can reset it to 0 when it hands control back; input is ignored
    /// until it reaches 0.6 seconds.
    /// </summary>
    public float startWaitCount = 0;
    public virtual void Start() {
        // WaitForSeconds in LoadPrevScene and the deltaTime counters below run on scaled time, so
        // a zero timeScale left by a previous screen would freeze them.
        if (UnityEngine.Time.timeScale == 0) UnityEngine.Time.timeScale = 1;
        menuSelect = SfxManager.Instance().clickPop;
        menuBack = SfxManager.Instance().menuBack;
        menuCursorMove = SfxManager.Instance().clickPop;
    }
    public virtual void Update() {
        // While the notification strip is shown, the cursor does not read input, move or count its
        // delays.
        if (leaderboardHub.notificationStrip.activeInHierarchy) return;
        // Until the delay passes, Inputs is not called, so stickAmount and buttonDown keep
        // whatever values they last held.
        if (!(startWaitCount >= 0.6f)) startWaitCount += 1 * UnityEngine.Time.deltaTime;
        if (startWaitCount >= 0.6f) Inputs();
        ;
        if (buttonDown && canPush) myWobbleScript.amountTemp = 0.067f;
        // Covers 20 × deltaTime of the remaining distance each frame; it indexes cursorPositions
        // with the slot from before this frame's step, which is why the wrap below must run before
        // the next Update.
        this.transform.position = UnityEngine.Vector3.Lerp(this.transform.position, cursorPositions[currentSlot].transform.position, 20 * UnityEngine.Time.deltaTime);
        // Slot 0 shows the large cursor; every other slot shows the small one.
        if (currentSlot == 0) {
            ((UnityEngine.Renderer)myCursor.GetComponent<UnityEngine.Renderer>()).enabled = true;
            ((UnityEngine.Renderer)smallCursor.GetComponent<UnityEngine.Renderer>()).enabled = false;
        } else {
            ((UnityEngine.Renderer)myCursor.GetComponent<UnityEngine.Renderer>()).enabled = false;
            ((UnityEngine.Renderer)smallCursor.GetComponent<UnityEngine.Renderer>()).enabled = true;
        }
        // A tilt left (x below -0.7) raises currentSlot and a tilt right lowers it.
        if (!(stickAmount.x >= -0.7f) && canMove && canPush == true) {
            currentSlot += 1;
            canMove = false;
            UnityEngine.AudioSource.PlayClipAtPoint(menuCursorMove, UnityEngine.Vector3.zero, SfxManager.GetSoundVolume());
        }
        if (!(stickAmount.x <= 0.7f) && canMove && canPush == true) {
            currentSlot -= 1;
            canMove = false;
            UnityEngine.AudioSource.PlayClipAtPoint(menuCursorMove, UnityEngine.Vector3.zero, SfxManager.GetSoundVolume());
        }
        // A vertical tilt past 0.7 either way, with at least one row loaded, gives control to the
        // list cursor; y is zeroed because after reactivation stickAmount is not refreshed until
        // the start delay passes, and a stale tilt would switch straight back.
        if (leaderboardHub.numLeaderboardRows != 0) if (!(stickAmount.y >= -0.7f) && canMove && canPush == true) {
            if (leaderboardHub.loadingObject.activeInHierarchy) { }
            canMove = false;
            stickAmount.y = 0;
            listCursor.gameObject.SetActive(true);
            ((cursorLeaderboardsVert)listCursor.GetComponent(typeof(cursorLeaderboardsVert))).startWaitCount = 0;
            this.gameObject.SetActive(false);
        }
        ;
        if (leaderboardHub.numLeaderboardRows != 0) if (!(stickAmount.y <= 0.7f) && canMove && canPush == true) {
            if (leaderboardHub.loadingObject.activeInHierarchy) { }
            canMove = false;
            stickAmount.y = 0;
            listCursor.gameObject.SetActive(true);
            ((cursorLeaderboardsVert)listCursor.GetComponent(typeof(cursorLeaderboardsVert))).startWaitCount = 0;
            this.gameObject.SetActive(false);
        }
        ;
        // Wraps at both ends: with five positions, stepping past 4 gives 0 and stepping below 0
        // gives 4.
        if (currentSlot > global::UnityScript.Lang.Extensions.get_length(cursorPositions) - 1) currentSlot = 0;
        if (currentSlot < 0) currentSlot = global::UnityScript.Lang.Extensions.get_length(cursorPositions) - 1;
        if (!(stickAmount.x >= 0.7f) && !(stickAmount.x <= -0.7f)) canMove = true;
        // Slot 0 leaves the screen and raises pushWait to 4 so no further press is taken while the
        // scene changes; slots 1 to 4 cycle the leaderboard and the view type through
        // LeaderboardHub.
        if (buttonDown && canPush == true) if (currentSlot == 0) {
            UnityEngine.AudioSource.PlayClipAtPoint(menuBack, UnityEngine.Vector3.zero, SfxManager.GetSoundVolume());
            canPush = false;
            pushWait = 4;
            ((UnityEngine.Renderer)myCursor.GetComponent<UnityEngine.Renderer>()).enabled = false;
            ((UnityEngine.Renderer)blinkCursor.GetComponent<UnityEngine.Renderer>()).enabled = true;
            StartCoroutine(LoadPrevScene());
        } else if (currentSlot == 1) {
            UnityEngine.AudioSource.PlayClipAtPoint(menuSelect, UnityEngine.Vector3.zero, SfxManager.GetSoundVolume());
            leaderboardHub.CycleLeaderboardBack();
        } else if (currentSlot == 2) {
            UnityEngine.AudioSource.PlayClipAtPoint(menuSelect, UnityEngine.Vector3.zero, SfxManager.GetSoundVolume());
            leaderboardHub.CycleLeaderboard();
        } else if (currentSlot == 3) {
            UnityEngine.AudioSource.PlayClipAtPoint(menuSelect, UnityEngine.Vector3.zero, SfxManager.GetSoundVolume());
            leaderboardHub.CycleViewTypeBack();
        } else if (currentSlot == 4) {
            UnityEngine.AudioSource.PlayClipAtPoint(menuSelect, UnityEngine.Vector3.zero, SfxManager.GetSoundVolume());
            leaderboardHub.CycleViewType();
        }
        ;
        // Any accepted press starts the cooldown, so slots 1 to 4 can be triggered at most once
        // per pushWait seconds.
        if (buttonDown && canPush == true) canPush = false;
        if (canPush == false) {
            canPushCount += 1 * UnityEngine.Time.deltaTime;
            if (canPushCount > pushWait) {
                canPush = true;
                canPushCount = 0;
            }
        }
    }
    public virtual void Inputs() {
        stickAmount = InputWrapper.GetMoveAllPlayers();
        buttonDown = InputWrapper.GetButtonUpAnyPlayer("Shoot");
    }
    /// <summary>
    /// Waits 0.35 seconds, spawns the swipe-in transition at (0, 130, 0), waits another 0.7 seconds
    /// and loads a scene chosen by LeaderboardHub.initialBoardIndex: -1 and -2 each have their own
    /// scene, and any other value loads sceneOne with challenge mode and level select on start
    /// switched on.
    /// </summary>
    public virtual IEnumerator LoadPrevScene() {
        yield return (object)new UnityEngine.WaitForSeconds(0.35f);
        if (LeaderboardHub.initialBoardIndex == -1) {
            UnityEngine.Object.Instantiate(swipeInObj, new UnityEngine.Vector3(0, 130, 0), UnityEngine.Quaternion.Euler(0, 0, 0));
            yield return (object)new UnityEngine.WaitForSeconds(0.7f);
            UnityEngine.Application.LoadLevel("sceneRecords");
        }
        else if (LeaderboardHub.initialBoardIndex == -2) {
            UnityEngine.Object.Instantiate(swipeInObj, new UnityEngine.Vector3(0, 130, 0), UnityEngine.Quaternion.Euler(0, 0, 0));
            yield return (object)new UnityEngine.WaitForSeconds(0.7f);
            UnityEngine.Application.LoadLevel("sceneOnline");
        }
        else {
            UnityEngine.Object.Instantiate(swipeInObj, new UnityEngine.Vector3(0, 130, 0), UnityEngine.Quaternion.Euler(0, 0, 0));
            yield return (object)new UnityEngine.WaitForSeconds(0.7f);
            Globals.ChallengeMode = true;
            Globals.MakeLevelSelectOnStart = true;
            UnityEngine.Application.LoadLevel("sceneOne");
        }
        ;
    }
}
