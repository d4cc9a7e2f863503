/*
 * Starts a match by loading a level and writing a fixed team setup into global state, but only
 * once the in-game title strip has been found. Update polls input every frame: holding "y" starts
 * an online test match, holding Pause for one second leaves shuffle party mode, and releasing
 * Shoot starts a four-player game in shuffle party or PAX mode. Each launch path disables bots and
 * loads a level through levelHandler. It then sets the timer, ball count, score limit and music,
 * fills the slot, side and captain tables, spawns the countdown prefab and destroys this object.
 * Awake zeroes the first two scores in those modes, and Start applies colors and, in PAX mode,
 * reads player names from a file.
 */
using System;
using System.IO;
using UnityEngine;

[Serializable]
public class LevelPopper : MonoBehaviour
{
    /// <summary>
    /// Prefab that each launch path instantiates at the origin once all globals are set.
    /// </summary>
    public Transform countdownObj;
    public Transform levelSelectObj;
    /// <summary>
    /// Title strip, cached by name in Update. The shuffle and PAX launch paths return without doing
    /// anything while it is still null.
    /// </summary>
    GameObject objToDestroy;

    /// <summary>
    /// Music pool. The random paths may pick any entry, and the PAX path indexes it through
    /// paxMusicPlaylist, which needs at least ten entries.
    /// </summary>
    public AudioClip[] bgms;
    /// <summary>
    /// Level names for shuffle party. This must be non-empty, since Random.Range(0, 0) returns 0
    /// and levels[0] would then throw.
    /// </summary>
    public string[] levels;

    /// <summary>
    /// Seconds that Pause must be held, measured in unscaled time.
    /// </summary>
    float holdPauseLength = 1.0f;
    /// <summary>
    /// Grows while Pause is held and drops to zero as soon as it is released.
    /// </summary>
    float holdPauseCounter;

    /// <summary>
    /// Static, so it is shared by all instances and keeps its value after a launch destroys this
    /// object. It cycles 0, 1, 2 and indexes both PAX playlists.
    /// </summary>
    [NonSerialized]
    public static int whichPaxMatch = 0;

    /// <summary>
    /// Index into bgms for each PAX match, at position whichPaxMatch.
    /// </summary>
    int[] paxMusicPlaylist = { 5, 9, 1 };
    /// <summary>
    /// Index passed to globalColors.SetColor for each PAX match, at the same position.
    /// </summary>
    int[] paxColorPlaylist = { 1, 10, 11 };
    /// <summary>
    /// Fixed four-player test setup on "vallarioTest": a 180 s timer, 3 balls and a score limit of
    /// 10.
    /// </summary>
    public void VallarioTestFunction ()
    {
        if ( objToDestroy )
            Destroy ( objToDestroy.gameObject );

        MotherBrain.DisableAllBots ();

        // Clears the initials for all six player numbers, which are 1-based.
        Globals.SetPlayerInitials ( 1, string.Empty );
        Globals.SetPlayerInitials ( 2, string.Empty );
        Globals.SetPlayerInitials ( 3, string.Empty );
        Globals.SetPlayerInitials ( 4, string.Empty );
        Globals.SetPlayerInitials ( 5, string.Empty );
        Globals.SetPlayerInitials ( 6, string.Empty );

        if ( objToDestroy )
            Destroy ( objToDestroy.gameObject );

        //Select level now
        string levelToLoad = "vallarioTest";

        Globals.CurrentLevelName = levelToLoad;
        Globals.CurrentLevelDisplayName = levelToLoad;

        ( (levelHandler)FindObjectOfType ( typeof ( levelHandler ) ) ).loadLevel ( levelToLoad );
        // A 180 s clock, where the other launch paths use an infinite start time.
        timerScript.Instance.SetStartTime ( 180f );

        SetVariables.TotalAsteroids = 3;
        displayScores.ScoreLimit = 10;


        // Integer Random.Range excludes its upper bound, so any index from 0 to Length-1 can come
        // up. An empty bgms would throw.
        musicHandler.Instance.musicPuzzle = bgms [UnityEngine.Random.Range ( 0, bgms.Length )];

        // Resets the color only outside shuffle party mode.
        if ( !SetVariables.ShufflePartyMode )
            globalColors.SetColor ( 0 );

        // These hold arrays and WhichPlayerSlot are zero-based (player minus one), while
        // PlayerOrder below is indexed by the player number itself. Players 1-4 are enabled here
        // and map to slots 0-3, and entries 4 and 5 get -1.
        Globals.TempEnabledPlayersHold [0] = true;
        Globals.TempEnabledPlayersHold [1] = true;
        Globals.TempEnabledPlayersHold [2] = true;
        Globals.TempEnabledPlayersHold [3] = true;
        Globals.TempEnabledPlayersHold [4] = false;
        Globals.TempEnabledPlayersHold [5] = false;

        Globals.WhichPlayerSlot [0] = 0;
        Globals.WhichPlayerSlot [1] = 1;
        Globals.WhichPlayerSlot [2] = 2;
        Globals.WhichPlayerSlot [3] = 3;
        Globals.WhichPlayerSlot [4] = -1;
        Globals.WhichPlayerSlot [5] = -1;

        //Initial enabled players
        Globals.P1Left = true;
        // Players 1 and 2 are on the left and 3 and 4 are not, which matches captainListLeft {1,2}
        // and TempPlayersOnLeftHold below.
        Globals.P2Left = true;
        Globals.P3Left = false;
        Globals.P4Left = false;

        //Initial Party members
        Globals.captainListLeft.Add ( 1 );
        // These are appends. This method does not clear the captain lists, so any earlier contents
        // stay ahead of these entries.
        Globals.captainListLeft.Add ( 2 );
        Globals.captainListRight.Add ( 3 );
        Globals.captainListRight.Add ( 4 );

        // x is the player's position within the team and y matches the side: 0 for left players 1
        // and 2, 1 for players 3 and 4. For example, player 3 gets (1,1).
        Globals.PlayerOrder [1].x = 1;
        Globals.PlayerOrder [1].y = 0;

        Globals.PlayerOrder [2].x = 2;
        Globals.PlayerOrder [2].y = 0;

        Globals.PlayerOrder [3].x = 1;
        Globals.PlayerOrder [3].y = 1;

        Globals.PlayerOrder [4].x = 2;
        Globals.PlayerOrder [4].y = 1;

        // Zero-based mirror of P1Left to P4Left.
        Globals.TempPlayersOnLeftHold [0] = true;
        Globals.TempPlayersOnLeftHold [1] = true;
        Globals.TempPlayersOnLeftHold [2] = false;
        Globals.TempPlayersOnLeftHold [3] = false;
        Globals.TempPlayersOnLeftHold [4] = false;
        Globals.TempPlayersOnLeftHold [5] = false;

        Globals.numberOfPlayers = 4;

        // Spawned only after every global above is written.
        Instantiate ( countdownObj, Vector3.zero, Quaternion.identity );

        Globals.VallarioTestShortCountdown = true;

        // Destroy takes effect at the end of the frame, so this launcher disappears after the
        // method returns.
        Destroy ( this.gameObject );
    }

    /// <summary>
    /// Starts a match from values already in Globals (UnetLevel, OnlineBallHolder,
    /// OnlineScoreHolder) with no time limit. Update calls it on every frame that "y" is held. It
    /// does not set numberOfPlayers; it reads it, filling team tables for 2, 4 or 6 players and
    /// leaving them untouched for any other count.
    /// </summary>
    public void OnlineTestFunction ()
    {
        if ( objToDestroy ) {
            Destroy ( objToDestroy.gameObject );
            print ( "destroyed object" );
        }

        MotherBrain.DisableAllBots ();

        //Select level now
        string levelToLoad = Globals.UnetLevel;

        Globals.CurrentLevelName = levelToLoad;
        Globals.CurrentLevelDisplayName = levelToLoad;

        ( (levelHandler)FindObjectOfType ( typeof ( levelHandler ) ) ).loadLevel ( levelToLoad );

        // An infinite start time means the match is not ended by the clock.
        timerScript.Instance.SetStartTime ( float.PositiveInfinity );

        // Ball count and score limit come from Globals instead of fixed values.
        SetVariables.TotalAsteroids = Globals.OnlineBallHolder;
        displayScores.ScoreLimit = Globals.OnlineScoreHolder;

        musicHandler.Instance.musicPuzzle = bgms [UnityEngine.Random.Range ( 0, bgms.Length )];

        // Two players: player 1 on the left and player 2 on the right, both at position 1 of their
        // team, so PlayerOrder gives (1,0) and (1,1).
        if ( Globals.numberOfPlayers == 2 ) {
            Globals.WhichPlayerSlot [0] = 0;
            Globals.WhichPlayerSlot [1] = 1;
            Globals.WhichPlayerSlot [2] = -1;
            Globals.WhichPlayerSlot [3] = -1;
            Globals.WhichPlayerSlot [4] = -1;
            Globals.WhichPlayerSlot [5] = -1;

            Globals.TempEnabledPlayersHold [0] = true;
            Globals.TempEnabledPlayersHold [1] = true;
            Globals.TempEnabledPlayersHold [2] = false;
            Globals.TempEnabledPlayersHold [3] = false;
            Globals.TempEnabledPlayersHold [4] = false;
            Globals.TempEnabledPlayersHold [5] = false;

            //Initial enabled players
            Globals.P1Left = true;
            Globals.P2Left = false;
            Globals.P3Left = false;
            Globals.P4Left = false;
            Globals.P5Left = false;
            Globals.P6Left = false;

            //Initial Party members
            Globals.captainListLeft.Add ( 1 );
            Globals.captainListRight.Add ( 2 );

            Globals.PlayerOrder [1].x = 1;
            Globals.PlayerOrder [1].y = 0;

            Globals.PlayerOrder [2].x = 1;
            Globals.PlayerOrder [2].y = 1;


            Globals.TempPlayersOnLeftHold [0] = true;
            Globals.TempPlayersOnLeftHold [1] = false;
            Globals.TempPlayersOnLeftHold [2] = false;
            Globals.TempPlayersOnLeftHold [3] = false;
            Globals.TempPlayersOnLeftHold [4] = false;
            Globals.TempPlayersOnLeftHold [5] = false;
        }

        // Same four-player layout as the other launch paths, and this branch also clears P5Left
        // and P6Left.
        if ( Globals.numberOfPlayers == 4 ) {
            Globals.WhichPlayerSlot [0] = 0;
            Globals.WhichPlayerSlot [1] = 1;
            Globals.WhichPlayerSlot [2] = 2;
            Globals.WhichPlayerSlot [3] = 3;
            Globals.WhichPlayerSlot [4] = -1;
            Globals.WhichPlayerSlot [5] = -1;

            Globals.TempEnabledPlayersHold [0] = true;
            Globals.TempEnabledPlayersHold [1] = true;
            Globals.TempEnabledPlayersHold [2] = true;
            Globals.TempEnabledPlayersHold [3] = true;
            Globals.TempEnabledPlayersHold [4] = false;
            Globals.TempEnabledPlayersHold [5] = false;

            //Initial enabled players
            Globals.P1Left = true;
            Globals.P2Left = true;
            Globals.P3Left = false;
            Globals.P4Left = false;
            Globals.P5Left = false;
            Globals.P6Left = false;

            //Initial Party members
            Globals.captainListLeft.Add ( 1 );
            Globals.captainListLeft.Add ( 2 );
            Globals.captainListRight.Add ( 3 );
            Globals.captainListRight.Add ( 4 );

            Globals.PlayerOrder [1].x = 1;
            Globals.PlayerOrder [1].y = 0;

            Globals.PlayerOrder [2].x = 2;
            Globals.PlayerOrder [2].y = 0;

            Globals.PlayerOrder [3].x = 1;
            Globals.PlayerOrder [3].y = 1;

            Globals.PlayerOrder [4].x = 2;
            Globals.PlayerOrder [4].y = 1;

            Globals.TempPlayersOnLeftHold [0] = true;
            Globals.TempPlayersOnLeftHold [1] = true;
            Globals.TempPlayersOnLeftHold [2] = false;
            Globals.TempPlayersOnLeftHold [3] = false;
            Globals.TempPlayersOnLeftHold [4] = false;
            Globals.TempPlayersOnLeftHold [5] = false;
        }

        // Six players: players 1-3 on the left at positions 1-3 with y 0, and players 4-6 on the
        // right with y 1. For example, player 5 gets (2,1).
        if ( Globals.numberOfPlayers == 6 ) {
            Globals.WhichPlayerSlot [0] = 0;
            Globals.WhichPlayerSlot [1] = 1;
            Globals.WhichPlayerSlot [2] = 2;
            Globals.WhichPlayerSlot [3] = 3;
            Globals.WhichPlayerSlot [4] = 4;
            Globals.WhichPlayerSlot [5] = 5;

            Globals.TempEnabledPlayersHold [0] = true;
            Globals.TempEnabledPlayersHold [1] = true;
            Globals.TempEnabledPlayersHold [2] = true;
            Globals.TempEnabledPlayersHold [3] = true;
            Globals.TempEnabledPlayersHold [4] = true;
            Globals.TempEnabledPlayersHold [5] = true;

            //Initial enabled players
            Globals.P1Left = true;
            Globals.P2Left = true;
            Globals.P3Left = true;
            Globals.P4Left = false;
            Globals.P5Left = false;
            Globals.P6Left = false;

            //Initial Party members
            Globals.captainListLeft.Add ( 1 );
            Globals.captainListLeft.Add ( 2 );
            Globals.captainListLeft.Add ( 3 );
            Globals.captainListRight.Add ( 4 );
            Globals.captainListRight.Add ( 5 );
            Globals.captainListRight.Add ( 6 );

            Globals.PlayerOrder [1].x = 1;
            Globals.PlayerOrder [1].y = 0;

            Globals.PlayerOrder [2].x = 2;
            Globals.PlayerOrder [2].y = 0;

            Globals.PlayerOrder [3].x = 3;
            Globals.PlayerOrder [3].y = 0;

            Globals.PlayerOrder [4].x = 1;
            Globals.PlayerOrder [4].y = 1;

            Globals.PlayerOrder [5].x = 2;
            Globals.PlayerOrder [5].y = 1;

            Globals.PlayerOrder [6].x = 3;
            Globals.PlayerOrder [6].y = 1;

            Globals.TempPlayersOnLeftHold [0] = true;
            Globals.TempPlayersOnLeftHold [1] = true;
            Globals.TempPlayersOnLeftHold [2] = true;
            Globals.TempPlayersOnLeftHold [3] = false;
            Globals.TempPlayersOnLeftHold [4] = false;
            Globals.TempPlayersOnLeftHold [5] = false;

        }

        Instantiate ( countdownObj, Vector3.zero, Quaternion.identity );

        Destroy ( this.gameObject );
        // Still runs after the Destroy call, because destruction is deferred to the end of the
        // frame.
        Time.timeScale = 1;


    }

    /// <summary>
    /// PAX launch. It returns at once until the title strip is found, and it always plays level
    /// "pro" with 3 balls, a score limit of 10 and no time limit.
    /// </summary>
    public void StartPAXGame(){
		if ( !objToDestroy )
			return;
		
		MotherBrain.DisableAllBots ();

		//Destroy player initials
		Globals.SetPlayerInitials ( 5, string.Empty );
		// Only slots 5 and 6 are cleared, so names 1-4 read from the file in Start are kept.
		Globals.SetPlayerInitials ( 6, string.Empty );

		Destroy ( objToDestroy.gameObject );

		//Select level/music/color for specific PAX match
		string levelToLoad = "pro";

		Globals.CurrentLevelName = levelToLoad;
		Globals.CurrentLevelDisplayName = levelToLoad;

		( (levelHandler)FindObjectOfType ( typeof ( levelHandler ) ) ).loadLevel ( levelToLoad );

		timerScript.Instance.SetStartTime ( float.PositiveInfinity );

		SetVariables.TotalAsteroids = 3;
		displayScores.ScoreLimit = 10;


		// Rotation example: whichPaxMatch 0 uses bgms[5] and color 1, 1 uses bgms[9] and color 10,
		// and 2 uses bgms[1] and color 11. The increment then wraps 3 back to 0.
		musicHandler.Instance.musicPuzzle = bgms [ paxMusicPlaylist [whichPaxMatch] ];
		globalColors.SetColor ( paxColorPlaylist [whichPaxMatch] );
		if ( ++whichPaxMatch > 2 )
			whichPaxMatch = 0;

		//Character selection
		Globals.TempEnabledPlayersHold [0] = true;
		Globals.TempEnabledPlayersHold [1] = true;
		Globals.TempEnabledPlayersHold [2] = true;
		Globals.TempEnabledPlayersHold [3] = true;
		Globals.TempEnabledPlayersHold [4] = false;
		Globals.TempEnabledPlayersHold [5] = false;

		Globals.WhichPlayerSlot [0] = 0;
		Globals.WhichPlayerSlot [1] = 1;
		Globals.WhichPlayerSlot [2] = 2;
		Globals.WhichPlayerSlot [3] = 3;
		Globals.WhichPlayerSlot [4] = -1;
		Globals.WhichPlayerSlot [5] = -1;
		
		//Initial enabled players
		Globals.P1Left = true;
		Globals.P2Left = true;
		Globals.P3Left = false;
		Globals.P4Left = false;
		
		//Initial Party members
		Globals.captainListLeft.Add ( 1 );
		Globals.captainListLeft.Add ( 2 );
		Globals.captainListRight.Add ( 3 );
		Globals.captainListRight.Add ( 4 );
		
		Globals.PlayerOrder [1].x = 1;
		Globals.PlayerOrder [1].y = 0;
		
		Globals.PlayerOrder [2].x = 2;
		Globals.PlayerOrder [2].y = 0;
		
		Globals.PlayerOrder [3].x = 1;
		Globals.PlayerOrder [3].y = 1;
		
		Globals.PlayerOrder [4].x = 2;
		Globals.PlayerOrder [4].y = 1;
		
		Globals.TempPlayersOnLeftHold [0] = true;
		Globals.TempPlayersOnLeftHold [1] = true;
		Globals.TempPlayersOnLeftHold [2] = false;
		Globals.TempPlayersOnLeftHold [3] = false;
		Globals.TempPlayersOnLeftHold [4] = false;
		Globals.TempPlayersOnLeftHold [5] = false;
		
		Globals.numberOfPlayers = 4;

        //Settings
        BallDecal.decalIsRandom = true;
        // PAX matches use a random ball decal and a fixed background index.
        BackgroundSelector.bgIndex = 2;

		Instantiate ( countdownObj, Vector3.zero, Quaternion.identity );
		
		Destroy ( this.gameObject );

	}

    /// <summary>
    /// In shuffle party or PAX mode, scores 1 and 2 are zeroed as soon as this object loads.
    /// </summary>
    public void Awake ()
    {
	    if(SetVariables.ShufflePartyMode || SetVariables.PaxMode)
        {
            displayScores.P1Score = 0;
            displayScores.P2Score = 0;
        }
			
    }
    
    public void Start ()
    {
        if ( SetVariables.ShufflePartyMode )
            globalColors.SetColor ( 0 );

        // PAX mode uses color 1 and reads names from names.txt in the folder above
        // Application.dataPath.
        if(SetVariables.PaxMode)
        {
            //Set PAX colors
            globalColors.SetColor ( 1 );

            //Read in player names
            ReadPlayerNamesFromFile (Application.dataPath + "/../names.txt");
        }

    }

	/// <summary>
	/// Copies the file's first lines into player initials 1-4. A missing file only logs a message
	/// through DebugText.
	/// </summary>
	public void ReadPlayerNamesFromFile(string file)
	{
		if(File.Exists(file))
		{
			StreamReader namesFile = File.OpenText(file);
			string inputLine = namesFile.ReadLine();
			
			for(int i = 1; inputLine != null && i <= 4; Globals.SetPlayerInitials(i,inputLine), inputLine = namesFile.ReadLine(),++i);
		}
		else
			DebugText.Instance.Text("Error opening: " + file + " for reading.");
	}

    public void Update ()
    {
        // GetKey is true on every frame the key is down, not only the first.
        if ( Input.GetKey ( "y" ) )
            OnlineTestFunction ();

        // Looks up the title strip by name every frame until it appears.
        if ( !objToDestroy )
            objToDestroy = GameObject.Find ( "titleStripInGame(Clone)" );


        // Pause holding is ignored in PAX mode.
        if (InputWrapper.GetButtonAnyPlayer( "Pause" ) && !SetVariables.PaxMode)
        {
            // Unscaled time keeps the count moving even when Time.timeScale is 0.
            holdPauseCounter += Time.unscaledDeltaTime;

            // For example, after 1.1 s held the counter passes 1.0, and in shuffle party mode the
            // mode is switched off and the counter reset. Outside that mode it keeps growing until
            // Pause is released.
            if ( holdPauseCounter > holdPauseLength ) {
                if ( SetVariables.ShufflePartyMode ) {
                    holdPauseCounter = 0;
                    SetVariables.ShufflePartyMode = false;
                }
            }
        }
        else
            holdPauseCounter = 0;

        // Fires on the frame Shoot is released while shuffle party mode is on.
        if ( SetVariables.ShufflePartyMode && InputWrapper.GetButtonUpAnyPlayer ( "Shoot" ) )
        {
            if ( !objToDestroy )
                return;

            MotherBrain.DisableAllBots ();

            Globals.SetPlayerInitials(1,string.Empty);
            Globals.SetPlayerInitials(2,string.Empty);
            Globals.SetPlayerInitials(3,string.Empty);
            Globals.SetPlayerInitials(4,string.Empty);
            Globals.SetPlayerInitials(5,string.Empty);
            Globals.SetPlayerInitials(6,string.Empty);

            Destroy ( objToDestroy.gameObject );

            //Select level now
            string levelToLoad = levels [UnityEngine.Random.Range ( 0, levels.Length )];

            // The level is chosen at random from levels, and both the name and the display name
            // are set to that string.
            Globals.CurrentLevelName = levelToLoad;
            Globals.CurrentLevelDisplayName = levelToLoad;

            ( (levelHandler)FindObjectOfType ( typeof ( levelHandler ) ) ).loadLevel ( levelToLoad );

            timerScript.Instance.SetStartTime ( float.PositiveInfinity );

            SetVariables.TotalAsteroids = 3;
            displayScores.ScoreLimit = 10;

            musicHandler.Instance.musicPuzzle = bgms [UnityEngine.Random.Range ( 0, bgms.Length )];

            Globals.TempEnabledPlayersHold [0] = true;
            Globals.TempEnabledPlayersHold [1] = true;
            Globals.TempEnabledPlayersHold [2] = true;
            Globals.TempEnabledPlayersHold [3] = true;
            Globals.TempEnabledPlayersHold [4] = false;
            Globals.TempEnabledPlayersHold [5] = false;

            Globals.WhichPlayerSlot [0] = 0;
            Globals.WhichPlayerSlot [1] = 1;
            Globals.WhichPlayerSlot [2] = 2;
            Globals.WhichPlayerSlot [3] = 3;
            Globals.WhichPlayerSlot [4] = -1;
            Globals.WhichPlayerSlot [5] = -1;

            //Initial enabled players
            Globals.P1Left = true;
            Globals.P2Left = true;
            Globals.P3Left = false;
            Globals.P4Left = false;

            //Initial Party members
            Globals.captainListLeft.Add ( 1 );
            Globals.captainListLeft.Add ( 2 );
            Globals.captainListRight.Add ( 3 );
            Globals.captainListRight.Add ( 4 );

            Globals.PlayerOrder [1].x = 1;
            Globals.PlayerOrder [1].y = 0;

            Globals.PlayerOrder [2].x = 2;
            Globals.PlayerOrder [2].y = 0;

            Globals.PlayerOrder [3].x = 1;
            Globals.PlayerOrder [3].y = 1;

            Globals.PlayerOrder [4].x = 2;
            Globals.PlayerOrder [4].y = 1;

            Globals.TempPlayersOnLeftHold [0] = true;
            Globals.TempPlayersOnLeftHold [1] = true;
            Globals.TempPlayersOnLeftHold [2] = false;
            Globals.TempPlayersOnLeftHold [3] = false;
            Globals.TempPlayersOnLeftHold [4] = false;
            Globals.TempPlayersOnLeftHold [5] = false;

            Globals.numberOfPlayers = 4;

            //Must be the same asteroid type each round!
            BallDecal.decalIndex = UnityEngine.Random.Range ( 0, 7 );

            // Integer Random.Range(0, 7) above yields 0-6.
            Instantiate ( countdownObj, Vector3.zero, Quaternion.identity );
            Destroy ( this.gameObject );

        }

		// PAX mode launches on Shoot release, through StartPAXGame's own title-strip check.
		if ( SetVariables.PaxMode && InputWrapper.GetButtonUpAnyPlayer ( "Shoot" ) ) {
			StartPAXGame ();
		}

    }


}
