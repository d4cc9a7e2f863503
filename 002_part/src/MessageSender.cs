using System;
using UnityEngine;
using UnityEngine.Networking;
using MiniJSON;
using Boo.Lang;

[System.Serializable]
public class MessageSender : NetworkBehaviour {
	public static MessageSender Instance;
	
	public static string LOCALIZEKEY_PLACEHOLDER = "LOCALIZEWORD";
	
	[SyncVar] public string syncedLevel = "basic";
	[SyncVar] public bool canRandomizeLevel;
	
	public void Start () {
	    // The first instance to start becomes the shared Instance; later copies destroy their
	    // whole GameObject.
	    if (Instance == null)
        {
            Instance = this;
        }else {
            Destroy(gameObject);
        }
	}
	public void OnDisable () {
        if (this == Instance && Instance == null)
        {
        }
    }

    /// <summary>
    /// Server only; picks a level for 2, 4 or 6 players. Any other count leaves syncedLevel at its
    /// previous value ("basic" by default) but still sets canRandomizeLevel.
    /// </summary>
    public void SetLevel() {
        if (isServer) {
            print("setting random level");

            int levelCat = 0;
            if (Globals.numberOfPlayers == 2) {
                // Random.Range with int bounds excludes the maximum, so the index stays within the
                // array; an empty level set would make the index lookup throw.
                levelCat = UnityEngine.Random.Range(0,Globals.LevelSet1v1.Length);
                syncedLevel = Globals.LevelSet1v1[levelCat];

            }
            if(Globals.numberOfPlayers == 4) {
                levelCat = UnityEngine.Random.Range(0,Globals.LevelSet2v2.Length);
                syncedLevel = Globals.LevelSet2v2[levelCat];
            }
            if(Globals.numberOfPlayers == 6) {
                levelCat = UnityEngine.Random.Range(0,Globals.LevelSet3v3.Length);
                syncedLevel = Globals.LevelSet3v3[levelCat];
            }

            // Set after syncedLevel so DoSetLevel, once this flag arrives on clients, reads the
            // chosen level rather than the default.
            canRandomizeLevel = true;
        }
    }
    /// <summary>
    /// Until the server has run SetLevel, canRandomizeLevel is false and Globals.UnetLevel is left
    /// unchanged.
    /// </summary>
    public void DoSetLevel() {
        if (canRandomizeLevel) Globals.UnetLevel = syncedLevel;
    }
    
    
	//called when we get a message localize and queue it to the popup manager
	[ClientRpc]
	public void Rpc_QueueMessageLocalized(int team, string localizeKey, string messageFormat, int messageType) {
		if (messagePopupManager.Instance != null) {
			string localizedString = LocalizationManager.Instance().GetLocalizedWordForKey(localizeKey);
			// Every occurrence of the placeholder in messageFormat is replaced with the localized
			// word.
			string finalString = messageFormat.Replace(LOCALIZEKEY_PLACEHOLDER, localizedString);
			messagePopupManager.Instance.QueuePopupMessage(team, finalString, messageType);
		}
	}
	
	[ClientRpc]
	public void Rpc_QueueLocalizedFormattedMessage(int team, string localizeKey, string fullPhraseToLocalize, int insertedValue, int messageType) {
		if (messagePopupManager.Instance != null) {
			string localizedString = LocalizationManager.Instance().GetLocalizedWordForKey(localizeKey);
			string messageFormat = fullPhraseToLocalize.Replace(LOCALIZEKEY_PLACEHOLDER, localizedString);
			// After the placeholder swap, {0} in the phrase receives the value, e.g. "LOCALIZEWORD
			// x{0}" with 3 becomes "<word> x3". Literal braces in the localized word would make
			// string.Format throw.
			messageFormat = string.Format(messageFormat, insertedValue.ToString());
			messagePopupManager.Instance.QueuePopupMessage(team, messageFormat, messageType);
		}
	}
	
	[ClientRpc]
	public void Rpc_QueueLocalizedFormattedCounterMessage(int team, string localizeKey1, string localizeKey2, string fullPhraseToLocalize, int insertedValue, int messageType) {
		if (messagePopupManager.Instance != null) {
			// The counter lookup receives the value, so it can choose between the two keys based
			// on the number.
			string localizedString = LocalizationManager.Instance().GetLocalizedCounterWordForKey(insertedValue, localizeKey1, localizeKey2);
			
			string messageFormat = fullPhraseToLocalize.Replace(LOCALIZEKEY_PLACEHOLDER, localizedString);
			messageFormat = string.Format(messageFormat, insertedValue.ToString());
			messagePopupManager.Instance.QueuePopupMessage(team, messageFormat, messageType);
		}
	}
	
	//client
	[ClientRpc]
	public void Rpc_ShowPostGameStats(string[] teamStatsStrings, string[] individualStatsStrings) {
		//we're going to show post game stats
        postGameStats thePostGameStats = (postGameStats) FindObjectOfType(typeof(postGameStats));
        // Throws if no postGameStats object exists in the scene on this client.
        thePostGameStats.ShowStats(teamStatsStrings, individualStatsStrings);
	}
	
	[ClientRpc]
	public void Rpc_DoRattle(float rattleAmount) {
		mySmoothLook.rattle = rattleAmount;
	}
	
	//server
	public void AttemptShowPostGameStats() 
	{
		
		// Only the server holds the live stat tracker, so clients skip this. Each stat entry is
		// serialized to its own JSON string so the arrays can be passed as RPC parameters.
		if (isServer) {
			//we are good to go!
			//convert the live stats to JSON, send them
			
			liveGameIndividualStats[] individualStats = gameStatTracker.Instance.individualStats;  //array
			liveGameTeamStats[] teamStats = gameStatTracker.Instance.teamStats;  //array
			
			string[] individualStatsStrings = new string[individualStats.Length];
			for (int i = 0; i < individualStatsStrings.Length; i++) {
				string serializedString = Json.Serialize(individualStats[i]);
				individualStatsStrings[i] = serializedString;
			}
			
			string[] teamStatsStrings = new string[teamStats.Length];
			for (int i = 0; i < teamStatsStrings.Length; i++) {
				string serializedString = Json.Serialize(teamStats[i]);
				teamStatsStrings[i] = serializedString;
			}
			
			Rpc_ShowPostGameStats(teamStatsStrings, individualStatsStrings);
		}
	}



//SOUND RPCS

   [ClientRpc]
    public void Rpc_PlayRandomTouchdown()  {
        SfxManager.PlayRandomTouchdownLocal();
    }

   [ClientRpc]
    public void Rpc_PlayRandomTouchdownStreak(int whichPlayer)
    {
        SfxManager.PlayRandomTouchdownStreakLocal(whichPlayer);
    }

   [ClientRpc]
    public void Rpc_PlayRandomTouchdownSuperStreak(int whichPlayer)  {
        SfxManager.PlayRandomTouchdownSuperStreakLocal(whichPlayer);
    }

   [ClientRpc]
    public void Rpc_PlayRandomSlamdunk(int whichPlayer)  {
        SfxManager.PlayRandomSlamdunkLocal(whichPlayer);
    }

   [ClientRpc]
    public void Rpc_PlayRandomHomerun(int whichPlayer)  {
        SfxManager.PlayRandomHomerunLocal(whichPlayer);
    }

   [ClientRpc]
    public void Rpc_PlayRandomGrandSlam(int whichPlayer)  {
        SfxManager.PlayRandomGrandSlamLocal(whichPlayer);
    }

   [ClientRpc]
    public void Rpc_PlayRandomJam(int whichPlayer)  {
        SfxManager.PlayRandomJamLocal(whichPlayer);
    }

   [ClientRpc]
    public void Rpc_PlayRandomDowntown(int whichPlayer)  {
        SfxManager.PlayRandomDowntownLocal(whichPlayer);
    }

   [ClientRpc]
    public void Rpc_PlayRandomDribble(int whichPlayer)  {
        SfxManager.PlayRandomDribbleLocal(whichPlayer);
    }

   [ClientRpc]
    public void Rpc_PlayRandomRally()  {
        SfxManager.PlayRandomRallyLocal();
    }

   [ClientRpc]
    public void Rpc_PlayRandomOwnGoal(int whichPlayer)  {
        SfxManager.PlayRandomOwnGoalLocal(whichPlayer);
    }

   [ClientRpc]
    public void Rpc_PlayRandomDouble(int whichPlayer)  {
        SfxManager.PlayRandomDoubleLocal(whichPlayer);
    }

   [ClientRpc]
    public void Rpc_PlayRandomTriple(int whichPlayer)  {
        SfxManager.PlayRandomTripleLocal(whichPlayer);
    }

   [ClientRpc]
    public void Rpc_PlayHexagoal(int whichPlayer)  {
        SfxManager.PlayHexagoalLocal(whichPlayer);
    }








  //ALL TIME STATS in game

   [ClientRpc]
    public void Rpc_AllTimeStatsIncGoalsScored(int whichPlayer)  {
        // Every client receives these RPCs, but only the client whose local player matches
        // whichPlayer updates its own lifetime stats.
        if (playerNetworkSetup.localPlayer ==whichPlayer) allTimeStats.Instance().IncGoalsScored();
    }

   [ClientRpc]
    public void Rpc_AllTimeStatsIncSlamDunks(int whichPlayer)  {
        if (playerNetworkSetup.localPlayer ==whichPlayer) allTimeStats.Instance().IncSlamDunks();
    }

   [ClientRpc]
    public void Rpc_AllTimeStatsIncJams(int whichPlayer)  {
        if (playerNetworkSetup.localPlayer ==whichPlayer) allTimeStats.Instance().IncJams();
    }

   [ClientRpc]
    public void Rpc_AllTimeStatsIncHomeruns(int whichPlayer)  {
        if (playerNetworkSetup.localPlayer ==whichPlayer) allTimeStats.Instance().IncHomeruns();
    }

   [ClientRpc]
    public void Rpc_AllTimeStatsIncGrandSlams(int whichPlayer)  {
        if (playerNetworkSetup.localPlayer ==whichPlayer) allTimeStats.Instance().IncGrandSlams();
    }

   [ClientRpc]
    public void Rpc_AllTimeStatsIncDowntowns(int whichPlayer)  {
        if (playerNetworkSetup.localPlayer ==whichPlayer) allTimeStats.Instance().IncDowntowns();
    }

   [ClientRpc]
    public void Rpc_AllTimeStatsIncOwnGoals(int whichPlayer)  {
        if (playerNetworkSetup.localPlayer ==whichPlayer) allTimeStats.Instance().IncOwnGoals();
    }

   [ClientRpc]
    public void Rpc_AllTimeStatsIncTackles(int whichPlayer)  {
        if (playerNetworkSetup.localPlayer ==whichPlayer) allTimeStats.Instance().IncTackles();
    }

   [ClientRpc]
    public void Rpc_AllTimeStatsIncLevelOnes(int whichPlayer)  {
        if (playerNetworkSetup.localPlayer ==whichPlayer) allTimeStats.Instance().IncLevelOnes();
    }

   [ClientRpc]
    public void Rpc_AllTimeStatsIncLevelTwos(int whichPlayer)  {
        if (playerNetworkSetup.localPlayer ==whichPlayer) allTimeStats.Instance().IncLevelTwos();
    }

   [ClientRpc]
    public void Rpc_AllTimeStatsIncLevelThrees(int whichPlayer)  {
        if (playerNetworkSetup.localPlayer ==whichPlayer) allTimeStats.Instance().IncLevelThrees();
    }

   [ClientRpc]
    public void Rpc_AllTimeStatsIncShotsOnBall(int whichPlayer)  {
        if (playerNetworkSetup.localPlayer ==whichPlayer) allTimeStats.Instance().IncShotsOnBall();
    }

   [ClientRpc]
    public void Rpc_AllTimeStatsIncBarriersMade(int whichPlayer)  {
        if (playerNetworkSetup.localPlayer ==whichPlayer) allTimeStats.Instance().IncBarriersMade();
    }

    public void AttemptAllTimeStatsIncBarriersDestroyed(int whichPlayer)  {
        // Server gate; on a client this call does nothing.
        if (isServer) Rpc_AllTimeStatsIncBarriersDestroyed(whichPlayer);
    }

   [ClientRpc]
    public void Rpc_AllTimeStatsIncBarriersDestroyed(int whichPlayer)  {
        if (playerNetworkSetup.localPlayer ==whichPlayer) allTimeStats.Instance().IncBarriersDestroyed();
    }

   [ClientRpc]
    public void Rpc_AllTimeStatsIncScoreDifference(int whichPlayer, int scoreDif)  {
        if (playerNetworkSetup.localPlayer ==whichPlayer) allTimeStats.Instance().IncScoreDifference(scoreDif);
    }

   [ClientRpc]
    public void Rpc_AllTimeStatsIncReversals(object whichPlayer)
    {
        // whichPlayer is an object here, so the Boo runtime equality is used instead of ==, which
        // would compare object references.
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(playerNetworkSetup.localPlayer, whichPlayer)) allTimeStats.Instance().IncReversals();
    }

   [ClientRpc]
    public void Rpc_AllTimeStatsIncSlams(int whichPlayer)  {
        if (playerNetworkSetup.localPlayer ==whichPlayer) allTimeStats.Instance().IncSlams();
    }

   /// <summary>
   /// Server gate: clients calling this send nothing, so only the server's call reaches every
   /// client's lifetime stats.
   /// </summary>
   public void AttemptAllTimeStatsEndGameInfo(float timePlayed, int westSidePoints, int eastSidePoints) {
       if (!isServer) return;
       Rpc_AllTimeStatsEndGameInfo(timePlayed, westSidePoints, eastSidePoints);
   }

   /// <summary>
   /// Unlike the per-player increments, this runs on every client with no localPlayer check, so
   /// each player records the game once, then saves.
   /// </summary>
   [ClientRpc]
   public void Rpc_AllTimeStatsEndGameInfo(float timePlayed, int westSidePoints, int eastSidePoints) {
       allTimeStats.Instance().IncGamesPlayed();
       allTimeStats.Instance().IncTimePlayed(timePlayed);
       allTimeStats.Instance().SubmitLongestTime(timePlayed);
       // The margin is counted as an absolute value, so a 3 to 7 loss and a 7 to 3 win both add 4.
       allTimeStats.Instance().IncScoreDifference(Mathf.Abs(eastSidePoints-westSidePoints));
       // A tie increments neither win counter; games played, time and margin are still recorded.
       if (westSidePoints > eastSidePoints) {
           allTimeStats.Instance().IncGamesWonLeft();
       }else if (eastSidePoints > westSidePoints) {
           allTimeStats.Instance().IncGamesWonRight();
       }
       // Save comes last so the file holds all the increments above.
       allTimeStats.Instance().Save();
   }




	
}
