/*
 * Moves a vertical cursor over the visible rows of the leaderboard list, at most eight, and opens
 * a user profile for the chosen row. Update caps the slot count to the loaded rows, reads input
 * after a 0.6-second start delay, steps one row per tilt, adds auto-repeat through StickHolds, and
 * eases the cursor along z from its starting position. Stepping past either end wraps the slot and
 * asks LeaderboardHub to scroll. A sideways tilt calls EnableTopCursor, which hands control back
 * to cursorLeaderboards by swapping which object is active.
 */
#pragma warning disable 109

using System;
using System.Collections;
using System.Collections.Generic;
[System.Serializable]
public class cursorLeaderboardsVert : UnityEngine.MonoBehaviour {
    public LeaderboardHub leaderboardHub = null;
    public UnityEngine.Vector2 stickAmount = default(UnityEngine.Vector2);
    public bool buttonDown = false;
    public int currentSlot = 0;
    public float offset = 0;
    public int totalSlots = 8;
    public UnityEngine.Transform blinkObj = null;
    /// <summary>
    /// Reset to 0 by the top cursor on handover; input is ignored until it reaches 0.6 seconds.
    /// </summary>
    public float startWaitCount = 0;
    public UnityEngine.Transform topCursor = null;
    /// <summary>
    /// Gates stepping: cleared on each step and set again once the stick is back within ±0.2
    /// vertically, so one tilt gives one row.
    /// </summary>
    bool canPush = true;
    float canPushCount = 0;
    UnityEngine.Vector3 firstPos = default(UnityEngine.Vector3);
    /// <summary>
    /// Seconds the stick has been held past 0.5 down or up, used by StickHolds for auto-repeat.
    /// </summary>
    float stickHeldDownCount = 0;
    float stickHeldUpCount = 0;
    /// <summary>
    /// Set while a profile press is shown; it keeps canPush false until WaitSome clears it two
    /// seconds later.
    /// </summary>
    bool wasPushed = false;
    UnityEngine.AudioClip menuSelect = null;
    UnityEngine.AudioClip menuBack = null;
    UnityEngine.AudioClip menuCursorMove = null;
    public virtual void Start() {
        // The start position is row 0; every slot is placed relative to it.
        firstPos = this.transform.position;
        menuSelect = SfxManager.Instance().clickPop;
        menuBack = SfxManager.Instance().menuBack;
        menuCursorMove = SfxManager.Instance().clickPop;
    }
    public virtual void Update() {
        if (leaderboardHub.notificationStrip.activeInHierarchy) return;
        // Math.Min returns a double here and is cast back: 5 rows gives 5 slots, 20 rows gives 8.
        totalSlots = ((int)System.Math.Min((System.Int32)leaderboardHub.numLeaderboardRows, (double)8));
        if (totalSlots == 0) canPush = false;
        if (wasPushed) canPush = false;
        if (!(startWaitCount >= 0.6f)) startWaitCount += 1 * UnityEngine.Time.deltaTime;
        if (startWaitCount >= 0.6f) {
            Inputs();
            StickHolds();
        }
        ;
        if (!(stickAmount.y <= 0.5f) && canPush == true) {
            canPush = false;
            currentSlot += 1;
            UnityEngine.AudioSource.PlayClipAtPoint(menuCursorMove, UnityEngine.Vector3.zero, SfxManager.GetSoundVolume());
        }
        if (!(stickAmount.y >= -0.5f) && canPush == true) {
            canPush = false;
            currentSlot -= 1;
            UnityEngine.AudioSource.PlayClipAtPoint(menuCursorMove, UnityEngine.Vector3.zero, SfxManager.GetSoundVolume());
        }
        // A sideways tilt past 0.5 returns control to the top cursor.
        if (stickAmount.x > 0.5f || !(stickAmount.x >= -0.5f)) if (canPush == true) EnableTopCursor();
        // Stepping past the last slot wraps to the first and scrolls down, and stepping above row
        // 0 wraps to the last visible slot and scrolls up; with 8 slots, 7 + 1 gives 0.
        if (currentSlot > totalSlots - 1) {
            currentSlot = 0;
            leaderboardHub.ScrollLeaderboardDown();
        }
        if (currentSlot < 0) {
            currentSlot = totalSlots - 1;
            leaderboardHub.ScrollLeaderboardUp();
            UnityEngine.MonoBehaviour.print("do something here for top page");
        }
        if (canPush == false && !(stickAmount.y >= 0.2f) && !(stickAmount.y <= -0.2f)) canPush = true;
        // Target z is firstPos.z + currentSlot × offset; with offset 2, slot 3 lies 6 units along
        // z.
        this.transform.position = UnityEngine.Vector3.Lerp(this.transform.position, (UnityEngine.Vector3)((UnityEngine.Vector3)(firstPos + new UnityEngine.Vector3(0, 0, currentSlot * offset))), 10 * UnityEngine.Time.deltaTime);
        // ShowUserProfile decides whether the press takes effect; only when it returns true does
        // the cursor blink, wobble and lock for two seconds.
        if (buttonDown && canPush == true) if (leaderboardHub.ShowUserProfile(currentSlot)) {
            wasPushed = true;
            ((UnityEngine.Renderer)blinkObj.GetComponent<UnityEngine.Renderer>()).enabled = true;
            ((UnityEngine.Renderer)this.GetComponent<UnityEngine.Renderer>()).enabled = false;
            UnityEngine.AudioSource.PlayClipAtPoint(menuSelect, UnityEngine.Vector3.zero, SfxManager.GetSoundVolume());
            ((wobbleGeneral)this.gameObject.GetComponent(typeof(wobbleGeneral))).amountTemp = ((wobbleGeneral)this.gameObject.GetComponent(typeof(wobbleGeneral))).amount;
            UnityEngine.MonoBehaviour.print("button pushed");
            StartCoroutine(WaitSome());
        }
        ;
    }
    public virtual void Inputs() {
        stickAmount = InputWrapper.GetMoveAllPlayers();
        buttonDown = InputWrapper.GetButtonUpAnyPlayer("Shoot");
    }
    /// <summary>
    /// Holding past 0.5 for 0.8 seconds steps one row, and resetting the counter to 0.65 then
    /// repeats a step every further 0.15 seconds; the counter clears only when the stick falls back
    /// inside 0.2, so between 0.2 and 0.5 it neither grows nor resets.
    /// </summary>
    public virtual void StickHolds() {
        if (!(stickAmount.y <= 0.5f)) stickHeldUpCount += 1 * UnityEngine.Time.deltaTime;
        if (!(stickAmount.y >= 0.2f)) stickHeldUpCount = 0;
        if (stickHeldUpCount > 0.8f) {
            currentSlot += 1;
            stickHeldUpCount = 0.65f;
            UnityEngine.AudioSource.PlayClipAtPoint(menuCursorMove, UnityEngine.Vector3.zero, SfxManager.GetSoundVolume());
        }
        if (currentSlot < 0) {
            currentSlot = totalSlots - 1;
            leaderboardHub.ScrollLeaderboardUp();
        }
        if (!(stickAmount.y >= -0.5f)) stickHeldDownCount += 1 * UnityEngine.Time.deltaTime;
        if (!(stickAmount.y <= -0.2f)) stickHeldDownCount = 0;
        if (stickHeldDownCount > 0.8f) {
            currentSlot -= 1;
            stickHeldDownCount = 0.65f;
            UnityEngine.AudioSource.PlayClipAtPoint(menuCursorMove, UnityEngine.Vector3.zero, SfxManager.GetSoundVolume());
        }
        if (currentSlot > totalSlots - 1) {
            currentSlot = 0;
            leaderboardHub.ScrollLeaderboardDown();
        }
    }
    public virtual IEnumerator WaitSome() {
        yield return (object)new UnityEngine.WaitForSeconds(((float)2));
        ((UnityEngine.Renderer)this.GetComponent<UnityEngine.Renderer>()).enabled = true;
        ((UnityEngine.Renderer)blinkObj.GetComponent<UnityEngine.Renderer>()).enabled = false;
        wasPushed = false;
    }
    /// <summary>
    /// stickAmount.x is zeroed because this cursor does not poll input for 0.6 seconds after it is
    /// next activated, and the stale tilt would send control straight back; the top cursor's
    /// startWaitCount is reset so it too waits before reading the stick.
    /// </summary>
    public virtual void EnableTopCursor() {
        canPush = false;
        currentSlot = 0;
        UnityEngine.AudioSource.PlayClipAtPoint(menuCursorMove, UnityEngine.Vector3.zero, SfxManager.GetSoundVolume());
        stickAmount.x = 0;
        ((cursorLeaderboards)topCursor.GetComponent(typeof(cursorLeaderboards))).startWaitCount = 0;
        topCursor.gameObject.SetActive(true);
        this.gameObject.SetActive(false);
    }
}
