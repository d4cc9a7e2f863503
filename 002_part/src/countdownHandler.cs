/*
 * Runs the pre-match countdown. Once both teams have enough ships selected, a timer falls from
 * just under 7 seconds, and each whole-second threshold it crosses shows a numbered graphic and
 * plays its sound once per run. Start prepares pools, clips and physics layers and plays a jingle.
 * Update ticks the timer and fires the steps, while beginCount, cancelCount and loadArenaSelect
 * are the calls a menu uses to start, reset or branch away. At Go it writes the team layout to
 * Globals, spawns players and an asteroid and starts tracking, and two seconds later it clears
 * ship select and destroys myParent.
 */
using System;
using UnityEngine;

[Serializable]
public class countdownHandler : MonoBehaviour {
    AudioClip sound7;
    AudioClip sound6;
    AudioClip sound5;
    AudioClip sound4;
    AudioClip sound3;
    AudioClip sound2;
    AudioClip sound1;
    AudioClip soundGo;
    AudioClip pumpUpJingle;
    public GameObject myParent;
    public colorScript script7;
    public colorScript script6;
    public colorScript script5;
    public colorScript script4;
    public colorScript script3;
    public colorScript script2;
    public colorScript script1;
    public colorScript scriptGo;
    public getReady getReadyScript;
    public Transform obj7;
    public Transform obj6;
    public Transform obj5;
    public Transform obj4;
    public Transform obj3;
    public Transform obj2;
    public Transform obj1;
    public Transform objGo;
    public Transform gameSplash;
    bool madeGameSplash;
    public bool countingDown;
    /// <summary>
    /// Seconds left in the countdown. Start sets it to 6.9 and cancelCount to 5, and it keeps
    /// falling below zero after Go, where the thresholds 0 and -2 end the sequence.
    /// </summary>
    public float canCountCounter = 5f;
    /// <summary>
    /// One flag per step, set when that step fires so it cannot fire again in the same run.
    /// cancelCount clears the flags from 5 down to Go.
    /// </summary>
    public bool did7;
    public bool did6;
    public bool did5;
    public bool did4;
    public bool did3;
    public bool did2;
    public bool did1;
    public bool didGo;
    public bool playerOneEnabled;
    public bool playerTwoEnabled;
    public bool playerThreeEnabled;
    public bool playerFourEnabled;
    public bool playerFiveEnabled;
    public bool playerSixEnabled;
    /// <summary>
    /// Indexed by player number minus one. Start replaces both arrays with the ones held in
    /// Globals.
    /// </summary>
    public bool[] enabledPlayers = new bool[6];
    public bool[] playersOnLeft = new bool[6];
    /// <summary>
    /// When true, myParent is destroyed as soon as the counter passes zero, and none of the Go
    /// actions run.
    /// </summary>
    public bool forTimer = false;
    // BELOW HAS COME FROM BEGIN TOUCH
    public bool P1Left = true;
    public bool P2Left = true;
    public bool P3Left = true;
    public bool P4Left = true;
    public bool P5Left = true;
    public bool P6Left = true;
    //END OF COME FROM BEGIN TOUCH
    public alphaChanger bgAlphaChanger;
    public arenaSelectMenu arenaSelectPrefab;
    public arenaSelectMenu customArenaSelectPrefab;
    /// <summary>
    /// Cleared when an arena select menu is opened from loadArenaSelect.
    /// </summary>
    public bool focused = true;
    public characterLine initialsLine;
    public bool loadScene = false;

    // Use this for initialization
    public virtual void Start() {
        bool value;
        value = true;
        // Pools are sized for the current player count and asteroid total before anything is
        // spawned at Go.
        ObjectPool.current.InitializePools(Globals.numberOfPlayers, SetVariables.TotalAsteroids);
        BackgroundSelector.RefreshBackground();

        //Find SFX
        sound7 = SfxManager.Instance().sound7;
        sound6 = SfxManager.Instance().sound6;
        sound5 = SfxManager.Instance().sound5;
        sound4 = SfxManager.Instance().sound4;
        sound3 = SfxManager.Instance().sound3;
        sound2 = SfxManager.Instance().sound2;
        sound1 = SfxManager.Instance().sound1;
        soundGo = SfxManager.Instance().soundGo;
        pumpUpJingle = SfxManager.Instance().pumpUpJingle;
        //Find SFX

        enabledPlayers = Globals.TempEnabledPlayersHold;
        playersOnLeft = Globals.TempPlayersOnLeftHold;

        // Stays true for the whole countdown. The Go step sets it back to false.
        Globals.DestroyExtraLevels = true;

        musicHandler.Instance.GetComponent<AudioSource>().Pause();
        // The jingle uses the music volume rather than the sound volume, and the music track is
        // paused while it plays.
        AudioSource.PlayClipAtPoint(pumpUpJingle, Vector3.zero, SfxManager.GetMusicVolume());

        // 6.9 is already below 7, so step 7 is marked done here. On this path the first step to
        // fire is 6, about 0.9 s after counting starts.
        canCountCounter = 6.9f;
        did7 = true;

        // Short path: the counter starts at 0.9 and steps 7 to 1 are marked done, so only Go
        // fires, about 0.9 s after counting starts. The flag is cleared so the shortcut applies
        // once.
        if (Globals.VallarioTestShortCountdown) {
            Globals.VallarioTestShortCountdown = false;
            canCountCounter = 0.9f;
            did7 = true;
            did6 = true;
            did5 = true;
            did4 = true;
            did3 = true;
            did2 = true;
            did1 = true;
        }

        // UNET code
        if (Globals.UnetMultiplayer && Globals.IsDialogBoxOpen == value) {
            GameObject.Find("DialogSystem").GetComponent("DialogSystem").SendMessage("CloseMessageDialog");
        }

        // Passing false turns collisions back on between each of these layer pairs.
        Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Player"), LayerMask.NameToLayer("Asteroid"), false);
        Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Player"), LayerMask.NameToLayer("Bullet"), false);
        Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Asteroid"), LayerMask.NameToLayer("Bullet"), false);
    }
    // Update is called once per frame
    public virtual void Update()
    {
        // In a network game the countdown starts by itself as soon as readyToCount passes, checked
        // every frame. Otherwise beginCount must start it.
        if (readyToCount() && Globals.enterNetworkGame == true)
            countingDown = true;

        if (countingDown) {
            if (getReadyScript) {
                getReadyScript.enabled = true;
            } else {
                print("SCRIPT IS NULL");
            }
            // The counter falls by elapsed seconds only while countingDown is set, so cancelCount
            // stops it.
            canCountCounter -= 1 * Time.deltaTime;
        }

        // Each step fires when the counter first drops below its threshold. The checks are
        // independent, so one long frame that crosses several thresholds fires all of them in that
        // frame.
        if (canCountCounter < 7 && !did7) {
            did7 = true;
            script7.myAlphaOverride = 1;
            obj7.transform.localScale = new Vector3(0.99f, 0.99f, 0.99f);
            AudioSource.PlayClipAtPoint(sound7, new Vector3(0, 0, 0), SfxManager.GetSoundVolume());
        }
        if (canCountCounter < 6 && !did6) {
            did6 = true;
            script6.myAlphaOverride = 1;
            obj6.transform.localScale = new Vector3(0.99f, 0.99f, 0.99f);
            AudioSource.PlayClipAtPoint(sound6, new Vector3(0, 0, 0), SfxManager.GetSoundVolume());
        }
        if (canCountCounter < 5 && !did5) {
            did5 = true;
            script5.myAlphaOverride = 1;
            obj5.transform.localScale = new Vector3(0.99f, 0.99f, 0.99f);
            AudioSource.PlayClipAtPoint(sound5, new Vector3(0, 0, 0), SfxManager.GetSoundVolume());
        }
        if (canCountCounter < 4 && !did4) {
            did4 = true;
            script4.myAlphaOverride = 1;
            obj4.transform.localScale = new Vector3(0.99f, 0.99f, 0.99f);
            AudioSource.PlayClipAtPoint(sound4, new Vector3(0, 0, 0), SfxManager.GetSoundVolume());
        }
        if (canCountCounter < 3 && !did3) {
            did3 = true;
            script3.myAlphaOverride = 1;
            obj3.transform.localScale = new Vector3(0.99f, 0.99f, 0.99f);
            AudioSource.PlayClipAtPoint(sound3, new Vector3(0, 0, 0), SfxManager.GetSoundVolume());
        }
        if (canCountCounter < 2 && !did2) {
            did2 = true;
            script2.myAlphaOverride = 1;
            obj2.transform.localScale = new Vector3(0.99f, 0.99f, 0.99f);
            AudioSource.PlayClipAtPoint(sound2, new Vector3(0, 0, 0), SfxManager.GetSoundVolume());
        }
        if (canCountCounter < 1 && !did1) {
            did1 = true;
            script1.myAlphaOverride = 1;
            obj1.transform.localScale = new Vector3(0.99f, 0.99f, 0.99f);
            AudioSource.PlayClipAtPoint(sound1, new Vector3(0, 0, 0), SfxManager.GetSoundVolume());
        }
        // Go also starts the match. In timer mode it is skipped and the object is removed at zero
        // instead.
        if (canCountCounter < 0 && (!didGo && forTimer == false)) {
            didGo = true;
            scriptGo.myAlphaOverride = 1;
            objGo.transform.localScale = new Vector3(0.99f, 0.99f, 0.99f);
            AudioSource.PlayClipAtPoint(soundGo, new Vector3(0, 0, 0), SfxManager.GetSoundVolume());

            Globals.FirstSpawn = true;
            musicHandler.MusicRefresh = true;
            Globals.WhichSong = 1;
            // A fresh array is filled element by element, so Globals does not share this object's
            // array.
            Globals.playersOnLeft = new bool[6];
            for (int i = 0; i < 6; i++) {
                Globals.playersOnLeft[i] = playersOnLeft[i];
            }
            Globals.DestroyExtraLevels = false;
            gameStatTracker.InitTracking();
            messagePopupManager.Instance.Initialize();
            multigoalTracker.Instance.Initialize();

            // The first asteroid is made through the generator found in the scene.
            generateAsteroids2 asteroidGenerator = (generateAsteroids2)FindObjectOfType(typeof(generateAsteroids2));
            asteroidGenerator.MakeAsteroid();

            // Only enabled players get their flag and side written. The entries for other players
            // are not touched here.
            if (enabledPlayers[0]) {
                Globals.playerEnabled1 = true;
                Globals.P1Left = playersOnLeft[0];
            }
            if (enabledPlayers[1]) {
                Globals.playerEnabled2 = true;
                Globals.P2Left = playersOnLeft[1];
            }
            if (enabledPlayers[2]) {
                Globals.playerEnabled3 = true;
                Globals.P3Left = playersOnLeft[2];
            }
            if (enabledPlayers[3]) {
                Globals.playerEnabled4 = true;
                Globals.P4Left = playersOnLeft[3];
            }
            if (enabledPlayers[4]) {
                Globals.playerEnabled5 = true;
                Globals.P5Left = playersOnLeft[4];
            }
            if (enabledPlayers[5]) {
                Globals.playerEnabled6 = true;
                Globals.P6Left = playersOnLeft[5];
            }

            // Spawning comes after the per-player flags and sides above have been written to
            // Globals.
            togglePlayers.current.SpawnPlayers();

            BarrierLimiter.ClearAll();

        }

        if (canCountCounter < 0 && forTimer == true) {
            Destroy(myParent);
        }

        // Two seconds after Go, about 8.9 s after counting starts on the default path, the ship
        // select counts are zeroed, so readyToCount fails again. Players are paused if the
        // controller-disconnected dialog is open, and myParent is destroyed.
        if (canCountCounter < -2 && forTimer == false) {
            InitialsMarkerManager.ShowMarkers(4);

            Globals.ShipSelectLeftTeam = 0;
            Globals.ShipSelectRightTeam = 0;
            Globals.ShipSelect = false;
            if (ControllerDisconnectedNotification.DialogOpen) {
                this.gameObject.SendMessage("PauseAllPlayers");
            }
            Destroy(myParent);
        }
    }
   
    /// <summary>
    /// Both sides need at least 2 ships, or at least 3 with 6 players. With 4 players a 2 and 2
    /// split passes, while with 6 players a 2 and 3 split fails.
    /// </summary>
    public virtual bool readyToCount() 
    {
        bool variable = false;	
        if (Globals.ShipSelectLeftTeam > 1 && Globals.ShipSelectRightTeam > 1 && Globals.numberOfPlayers != 6){
            variable = true;
        }
        if (Globals.ShipSelectLeftTeam > 2 && Globals.ShipSelectRightTeam > 2 && Globals.numberOfPlayers == 6){
            variable = true;
        }
        return variable;
    }
    /// <summary>
    /// With loadScene set, it flags level select and reloads sceneOne. Otherwise, once teams are
    /// ready, it opens an arena select menu that takes over the given cursor.
    /// </summary>
    public virtual void loadArenaSelect(menuCursor cursor) 
    {
        if (loadScene)
        {

            Globals.MakeLevelSelectOnStart = true;
            Application.LoadLevel("sceneOne");
        }
        else
        {
            if (!readyToCount())
                return;
            arenaSelectMenu temp = null;
            // SetVariables.FewerOptions picks the custom prefab instead of the standard one.
            if (SetVariables.FewerOptions)
                temp = Instantiate(customArenaSelectPrefab) as arenaSelectMenu;
            else
                temp = Instantiate(arenaSelectPrefab) as arenaSelectMenu;
            // The menu is placed at height 20 and receives the cursor and this handler, and this
            // handler gives up focus.
            temp.transform.position = new Vector3(0, 20, 0);
            temp.setCursor(cursor, this);
            focused = false;
        }
    }
    public virtual void beginCount()
    {
        if (readyToCount())
            countingDown = true;
    }
    public virtual void cancelCount()
    {
        //Deactivate everything
        countingDown = false;
        // The counter goes back to 5. Only steps 5 through Go are cleared and their graphics
        // hidden, while did7 and did6 keep their values.
        canCountCounter = 5;
        did5 = false;
        did4 = false;
        did3 = false;
        did2 = false;
        did1 = false;
        didGo = false;
        script5.myAlphaOverride = 0;
        script4.myAlphaOverride = 0;
        script3.myAlphaOverride = 0;
        script2.myAlphaOverride = 0;
        script1.myAlphaOverride = 0;
        bgAlphaChanger.fadeOut = false;
    }
}
