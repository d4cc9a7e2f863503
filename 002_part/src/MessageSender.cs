/*
 * Sends game events from the server to every connected client over UNET and acts on them locally
 * on each client: popup messages with localized words, the post-game stats screen, camera rattle,
 * sound effects and persistent all-time stat counters. Server code calls a CallRpc_ method,
 * directly or through an Attempt wrapper that checks isServer. That method packs a fixed header,
 * the RPC id, this object's netId and the arguments into a NetworkWriter. On each client, a static
 * InvokeRpc handler registered under the same id in the static constructor reads the arguments
 * back in the same order and runs the matching Rpc_ method. Two replicated fields, syncedLevel and
 * canRandomizeLevel, carry the server's level choice; their property setters raise dirty bits, and
 * OnSerialize and OnDeserialize use those bits to send only the changed values.
 */
using System;
using UnityEngine;
using UnityEngine.Networking;
using MiniJSON;
using Boo.Lang;
using System.Runtime.InteropServices;
using Unity;

/// <summary>
/// A single scene object that holds the level choice and every server-to-client RPC in this game;
/// other scripts reach it through the static Instance field.
/// </summary>
[System.Serializable]
public class MessageSender : NetworkBehaviour {
	/// <summary>
	/// Set by the first MessageSender whose Start runs while this field is null; a later copy that
	/// finds it already set destroys its own GameObject, so the field names the one surviving
	/// sender.
	/// </summary>
	public static MessageSender Instance;
	
	/// <summary>
	/// Token that the three popup RPCs look for in a phrase and replace with the localized word;
	/// the field is public, static and writable, so changing it changes every later substitution,
	/// and the server's phrases must contain the same text.
	/// </summary>
	public static string LOCALIZEKEY_PLACEHOLDER = "LOCALIZEWORD";
	
	/// <summary>
	/// Level name chosen by the server; it stays "basic" until SetLevel assigns through
	/// NetworksyncedLevel, which marks dirty bit 1 so clients receive the new value.
	/// </summary>
	[SyncVar] public string syncedLevel = "basic";
	/// <summary>
	/// Read by DoSetLevel as a gate; it stays false until the server runs SetLevel, so a client
	/// does not copy the default "basic" into Globals before any choice has been replicated.
	/// </summary>
	[SyncVar] public bool canRandomizeLevel;

	/// <summary>
	/// RPC ids, each assigned once in the static constructor; the same field is used both to tag an
	/// outgoing call and to register the incoming handler, so sender and receiver agree when every
	/// peer runs this class.
	/// </summary>
	private static int kRpcRpc_QueueMessageLocalized;
	private static int kRpcRpc_QueueLocalizedFormattedMessage;
	private static int kRpcRpc_QueueLocalizedFormattedCounterMessage;
	private static int kRpcRpc_ShowPostGameStats;
	private static int kRpcRpc_DoRattle;
	private static int kRpcRpc_PlayRandomTouchdown;
	private static int kRpcRpc_PlayRandomTouchdownStreak;
	private static int kRpcRpc_PlayRandomTouchdownSuperStreak;
	private static int kRpcRpc_PlayRandomSlamdunk;
	private static int kRpcRpc_PlayRandomHomerun;
	private static int kRpcRpc_PlayRandomGrandSlam;
	private static int kRpcRpc_PlayRandomJam;
	private static int kRpcRpc_PlayRandomDowntown;
	private static int kRpcRpc_PlayRandomDribble;
	private static int kRpcRpc_PlayRandomRally;
	private static int kRpcRpc_PlayRandomOwnGoal;
	private static int kRpcRpc_PlayRandomDouble;
	private static int kRpcRpc_PlayRandomTriple;
	private static int kRpcRpc_PlayHexagoal;
	private static int kRpcRpc_AllTimeStatsIncGoalsScored;
	private static int kRpcRpc_AllTimeStatsIncSlamDunks;
	private static int kRpcRpc_AllTimeStatsIncJams;
	private static int kRpcRpc_AllTimeStatsIncHomeruns;
	private static int kRpcRpc_AllTimeStatsIncGrandSlams;
	private static int kRpcRpc_AllTimeStatsIncDowntowns;
	private static int kRpcRpc_AllTimeStatsIncOwnGoals;
	private static int kRpcRpc_AllTimeStatsIncTackles;
	private static int kRpcRpc_AllTimeStatsIncLevelOnes;
	private static int kRpcRpc_AllTimeStatsIncLevelTwos;
	private static int kRpcRpc_AllTimeStatsIncLevelThrees;
	private static int kRpcRpc_AllTimeStatsIncShotsOnBall;
	private static int kRpcRpc_AllTimeStatsIncBarriersMade;
	private static int kRpcRpc_AllTimeStatsIncBarriersDestroyed;
	private static int kRpcRpc_AllTimeStatsIncReversals;
	private static int kRpcRpc_AllTimeStatsIncSlams;
	private static int kRpcRpc_AllTimeStatsEndGameInfo;
	
	/// <summary>
	/// Keeps one sender per process. Instance is static, so it survives scene loads for as long as
	/// the object it points at exists.
	/// </summary>
	public void Start () {
	    if (Instance == null)
        {
            Instance = this;
        }else {
            // Destroys the whole duplicate GameObject, not only this component, so its other
            // components (including any NetworkIdentity) go with it.
            Destroy(gameObject);
        }
	}
	public void OnDisable () {
        if (this == Instance && Instance == null)
        {
        }
    }

    /// <summary>
    /// Server-side random level pick based on the player count; on a client isServer is false and
    /// nothing happens. The result reaches clients only through the two SyncVar properties, not
    /// through an RPC.
    /// </summary>
    public void SetLevel() {
        if (isServer) {
            print("setting random level");

            // Index into whichever level set matches the player count; it stays 0 if no set
            // matches, but it is not read in that case.
            int levelCat = 0;
            // Random.Range with int arguments excludes the upper bound, so the index lies in
            // 0..Length-1; for a set of three names, Range(0,3) gives 0, 1 or 2. Each set must
            // hold at least one name, because Range(0,0) returns 0 and indexing an empty array
            // throws.
            if (Globals.numberOfPlayers == 2) {
                levelCat = UnityEngine.Random.Range(0,Globals.LevelSet1v1.Length);
                // Assigning through the property instead of the field sets dirty bit 1, which
                // makes OnSerialize send the new name to clients.
                NetworksyncedLevel = Globals.LevelSet1v1[levelCat];

            }
            // These are separate ifs rather than else-ifs, but the three counts exclude each
            // other, so at most one branch runs. Any count other than 2, 4 or 6 leaves syncedLevel
            // unchanged.
            if(Globals.numberOfPlayers == 4) {
                levelCat = UnityEngine.Random.Range(0,Globals.LevelSet2v2.Length);
                NetworksyncedLevel = Globals.LevelSet2v2[levelCat];
            }
            if(Globals.numberOfPlayers == 6) {
                levelCat = UnityEngine.Random.Range(0,Globals.LevelSet3v3.Length);
                NetworksyncedLevel = Globals.LevelSet3v3[levelCat];
            }

            // Raised even when no count matched; in that case clients later copy whatever
            // syncedLevel already held, such as the default "basic".
            NetworkcanRandomizeLevel = true;
        }
    }
    /// <summary>
    /// Copies the replicated level into Globals.UnetLevel once the server has signalled a choice.
    /// Calling it before canRandomizeLevel arrives leaves Globals untouched, so it must run after
    /// the SyncVar state has reached this client.
    /// </summary>
    public void DoSetLevel() {
        if (canRandomizeLevel) Globals.UnetLevel = syncedLevel;
    }
    
    
	//called when we get a message localize and queue it to the popup manager
	[ClientRpc]
	public void Rpc_QueueMessageLocalized(int team, string localizeKey, string messageFormat, int messageType) {
		// The whole message is dropped when no popup manager exists in the current scene; nothing
		// is queued for later.
		if (messagePopupManager.Instance != null) {
			// Looks up the word for this client's own language, so each client can show the same
			// event in a different language.
			string localizedString = LocalizationManager.Instance().GetLocalizedWordForKey(localizeKey);
			// Replace swaps every occurrence of the token. For example, a format of
			// "LOCALIZEWORD!" with a key whose word is "Goal" becomes "Goal!". A format with no
			// token is queued unchanged.
			string finalString = messageFormat.Replace(LOCALIZEKEY_PLACEHOLDER, localizedString);
			// team and messageType are passed through as received; what they select is decided by
			// the popup manager.
			messagePopupManager.Instance.QueuePopupMessage(team, finalString, messageType);
		}
	}
	
	/// <summary>
	/// Popup that combines a localized word with a number: first the token is replaced, then {0} is
	/// filled with insertedValue.
	/// </summary>
	[ClientRpc]
	public void Rpc_QueueLocalizedFormattedMessage(int team, string localizeKey, string fullPhraseToLocalize, int insertedValue, int messageType) {
		// No popup manager in the scene means the message is discarded.
		if (messagePopupManager.Instance != null) {
			string localizedString = LocalizationManager.Instance().GetLocalizedWordForKey(localizeKey);
			// The word is inserted before string.Format runs, so a localized word that contains
			// '{' or '}' would be read as format syntax; words used with this RPC must not contain
			// braces.
			string messageFormat = fullPhraseToLocalize.Replace(LOCALIZEKEY_PLACEHOLDER, localizedString);
			// For example, the phrase "LOCALIZEWORD x{0}" with the word "Streak" and insertedValue
			// 3 becomes "Streak x{0}" and then "Streak x3". A phrase without {0} ignores the
			// value.
			messageFormat = string.Format(messageFormat, insertedValue.ToString());
			messagePopupManager.Instance.QueuePopupMessage(team, messageFormat, messageType);
		}
	}
	
	/// <summary>
	/// Same two-step build as the formatted message, but the inserted word depends on the number:
	/// both keys and insertedValue go to LocalizationManager, which returns the word to use.
	/// </summary>
	[ClientRpc]
	public void Rpc_QueueLocalizedFormattedCounterMessage(int team, string localizeKey1, string localizeKey2, string fullPhraseToLocalize, int insertedValue, int messageType) {
		if (messagePopupManager.Instance != null) {
			// insertedValue is used twice: here to choose the word, and below as the number put in
			// place of {0}.
			string localizedString = LocalizationManager.Instance().GetLocalizedCounterWordForKey(insertedValue, localizeKey1, localizeKey2);
			
			string messageFormat = fullPhraseToLocalize.Replace(LOCALIZEKEY_PLACEHOLDER, localizedString);
			// If the phrase is "{0} LOCALIZEWORD" and insertedValue is 2, the token is replaced
			// first and {0} becomes "2".
			messageFormat = string.Format(messageFormat, insertedValue.ToString());
			messagePopupManager.Instance.QueuePopupMessage(team, messageFormat, messageType);
		}
	}
	
	//client
	[ClientRpc]
	public void Rpc_ShowPostGameStats(string[] teamStatsStrings, string[] individualStatsStrings) {
		//we're going to show post game stats
        postGameStats thePostGameStats = (postGameStats) FindObjectOfType(typeof(postGameStats));
        // Looks up the first active postGameStats in the scene. One must exist when this RPC
        // arrives; otherwise thePostGameStats is null and this line throws a
        // NullReferenceException. The team strings come first, the same order
        // AttemptShowPostGameStats uses.
        thePostGameStats.ShowStats(teamStatsStrings, individualStatsStrings);
	}
	
	/// <summary>
	/// Sets mySmoothLook.rattle to the amount sent by the server, on every client, whatever its
	/// current value.
	/// </summary>
	[ClientRpc]
	public void Rpc_DoRattle(float rattleAmount) {
		mySmoothLook.rattle = rattleAmount;
	}
	
	//server
	public void AttemptShowPostGameStats() 
	{
		
		// Only the server builds and sends the stats; on a client this method does nothing, and
		// clients receive the result through Rpc_ShowPostGameStats.
		if (isServer) {
			//we are good to go!
			//convert the live stats to JSON, send them
			
			liveGameIndividualStats[] individualStats = gameStatTracker.Instance.individualStats;  //array
			liveGameTeamStats[] teamStats = gameStatTracker.Instance.teamStats;  //array
			
			// The output array has the same length as its source, so element i is the JSON for
			// individual entry i; an empty stats array sends an empty string array.
			string[] individualStatsStrings = new string[individualStats.Length];
			for (int i = 0; i < individualStatsStrings.Length; i++) {
				// Each entry is serialized on its own with MiniJSON, and the receiving side gets
				// one string per entry rather than one combined document.
				string serializedString = Json.Serialize(individualStats[i]);
				individualStatsStrings[i] = serializedString;
			}
			
			// The same per-entry conversion is done for team stats; index order is kept.
			string[] teamStatsStrings = new string[teamStats.Length];
			for (int i = 0; i < teamStatsStrings.Length; i++) {
				string serializedString = Json.Serialize(teamStats[i]);
				teamStatsStrings[i] = serializedString;
			}
			
			// The team array is the first argument and the individual array the second; the reader
			// on the client must take them in this order.
			CallRpc_ShowPostGameStats(teamStatsStrings, individualStatsStrings);
		}
	}



//SOUND RPCS

   [ClientRpc]
    public void Rpc_PlayRandomTouchdown()  {
        // The server sends no choice of sound; SfxManager.PlayRandomTouchdownLocal picks the sound
        // on each client, so the picks may differ from client to client.
        SfxManager.PlayRandomTouchdownLocal();
    }

   /// <summary>
   /// Streak sound for the player number sent by the server; the number is passed through unchanged
   /// to SfxManager.
   /// </summary>
   [ClientRpc]
    public void Rpc_PlayRandomTouchdownStreak(int whichPlayer)
    {
        SfxManager.PlayRandomTouchdownStreakLocal(whichPlayer);
    }

   /// <summary>
   /// Super-streak variant, passing the same player number through to SfxManager.
   /// </summary>
   [ClientRpc]
    public void Rpc_PlayRandomTouchdownSuperStreak(int whichPlayer)  {
        SfxManager.PlayRandomTouchdownSuperStreakLocal(whichPlayer);
    }

   /// <summary>
   /// Slam dunk sound; whichPlayer is forwarded as received.
   /// </summary>
   [ClientRpc]
    public void Rpc_PlayRandomSlamdunk(int whichPlayer)  {
        SfxManager.PlayRandomSlamdunkLocal(whichPlayer);
    }

   /// <summary>
   /// Home run sound for the given player.
   /// </summary>
   [ClientRpc]
    public void Rpc_PlayRandomHomerun(int whichPlayer)  {
        SfxManager.PlayRandomHomerunLocal(whichPlayer);
    }

   /// <summary>
   /// Grand slam sound for the given player.
   /// </summary>
   [ClientRpc]
    public void Rpc_PlayRandomGrandSlam(int whichPlayer)  {
        SfxManager.PlayRandomGrandSlamLocal(whichPlayer);
    }

   /// <summary>
   /// Jam sound for the given player.
   /// </summary>
   [ClientRpc]
    public void Rpc_PlayRandomJam(int whichPlayer)  {
        SfxManager.PlayRandomJamLocal(whichPlayer);
    }

   /// <summary>
   /// Downtown sound for the given player.
   /// </summary>
   [ClientRpc]
    public void Rpc_PlayRandomDowntown(int whichPlayer)  {
        SfxManager.PlayRandomDowntownLocal(whichPlayer);
    }

   /// <summary>
   /// Dribble sound; every client plays it, with the player number passed along.
   /// </summary>
   [ClientRpc]
    public void Rpc_PlayRandomDribble(int whichPlayer)  {
        SfxManager.PlayRandomDribbleLocal(whichPlayer);
    }

   /// <summary>
   /// Like the touchdown RPC, this takes no player number; each client runs
   /// SfxManager.PlayRandomRallyLocal with no arguments.
   /// </summary>
   [ClientRpc]
    public void Rpc_PlayRandomRally()  {
        SfxManager.PlayRandomRallyLocal();
    }

   /// <summary>
   /// Own-goal sound for the given player.
   /// </summary>
   [ClientRpc]
    public void Rpc_PlayRandomOwnGoal(int whichPlayer)  {
        SfxManager.PlayRandomOwnGoalLocal(whichPlayer);
    }

   /// <summary>
   /// Double sound for the given player.
   /// </summary>
   [ClientRpc]
    public void Rpc_PlayRandomDouble(int whichPlayer)  {
        SfxManager.PlayRandomDoubleLocal(whichPlayer);
    }

   /// <summary>
   /// Triple sound for the given player.
   /// </summary>
   [ClientRpc]
    public void Rpc_PlayRandomTriple(int whichPlayer)  {
        SfxManager.PlayRandomTripleLocal(whichPlayer);
    }

   /// <summary>
   /// Hexagoal sound; unlike the others its name has no Random, and it is forwarded to
   /// PlayHexagoalLocal with the player number.
   /// </summary>
   [ClientRpc]
    public void Rpc_PlayHexagoal(int whichPlayer)  {
        SfxManager.PlayHexagoalLocal(whichPlayer);
    }








  //ALL TIME STATS in game

   [ClientRpc]
    public void Rpc_AllTimeStatsIncGoalsScored(int whichPlayer)  {
        // Sent to every client, but only the client whose local player number equals whichPlayer
        // increments its all-time count; the others ignore it. For whichPlayer 2, only the client
        // with localPlayer 2 counts the goal.
        if (playerNetworkSetup.localPlayer ==whichPlayer) allTimeStats.Instance().IncGoalsScored();
    }

   /// <summary>
   /// Same per-player filter, applied to the slam dunk counter.
   /// </summary>
   [ClientRpc]
    public void Rpc_AllTimeStatsIncSlamDunks(int whichPlayer)  {
        if (playerNetworkSetup.localPlayer ==whichPlayer) allTimeStats.Instance().IncSlamDunks();
    }

   /// <summary>
   /// Increments jams for the matching local player only.
   /// </summary>
   [ClientRpc]
    public void Rpc_AllTimeStatsIncJams(int whichPlayer)  {
        if (playerNetworkSetup.localPlayer ==whichPlayer) allTimeStats.Instance().IncJams();
    }

   /// <summary>
   /// Increments home runs for the matching local player only.
   /// </summary>
   [ClientRpc]
    public void Rpc_AllTimeStatsIncHomeruns(int whichPlayer)  {
        if (playerNetworkSetup.localPlayer ==whichPlayer) allTimeStats.Instance().IncHomeruns();
    }

   /// <summary>
   /// Increments grand slams for the matching local player only.
   /// </summary>
   [ClientRpc]
    public void Rpc_AllTimeStatsIncGrandSlams(int whichPlayer)  {
        if (playerNetworkSetup.localPlayer ==whichPlayer) allTimeStats.Instance().IncGrandSlams();
    }

   /// <summary>
   /// Increments downtowns for the matching local player only.
   /// </summary>
   [ClientRpc]
    public void Rpc_AllTimeStatsIncDowntowns(int whichPlayer)  {
        if (playerNetworkSetup.localPlayer ==whichPlayer) allTimeStats.Instance().IncDowntowns();
    }

   /// <summary>
   /// Increments own goals for the matching local player only.
   /// </summary>
   [ClientRpc]
    public void Rpc_AllTimeStatsIncOwnGoals(int whichPlayer)  {
        if (playerNetworkSetup.localPlayer ==whichPlayer) allTimeStats.Instance().IncOwnGoals();
    }

   /// <summary>
   /// Increments tackles for the matching local player only.
   /// </summary>
   [ClientRpc]
    public void Rpc_AllTimeStatsIncTackles(int whichPlayer)  {
        if (playerNetworkSetup.localPlayer ==whichPlayer) allTimeStats.Instance().IncTackles();
    }

   /// <summary>
   /// Increments the level-one counter for the matching local player only.
   /// </summary>
   [ClientRpc]
    public void Rpc_AllTimeStatsIncLevelOnes(int whichPlayer)  {
        if (playerNetworkSetup.localPlayer ==whichPlayer) allTimeStats.Instance().IncLevelOnes();
    }

   /// <summary>
   /// Increments the level-two counter for the matching local player only.
   /// </summary>
   [ClientRpc]
    public void Rpc_AllTimeStatsIncLevelTwos(int whichPlayer)  {
        if (playerNetworkSetup.localPlayer ==whichPlayer) allTimeStats.Instance().IncLevelTwos();
    }

   /// <summary>
   /// Increments the level-three counter for the matching local player only.
   /// </summary>
   [ClientRpc]
    public void Rpc_AllTimeStatsIncLevelThrees(int whichPlayer)  {
        if (playerNetworkSetup.localPlayer ==whichPlayer) allTimeStats.Instance().IncLevelThrees();
    }

   /// <summary>
   /// Increments shots on ball for the matching local player only.
   /// </summary>
   [ClientRpc]
    public void Rpc_AllTimeStatsIncShotsOnBall(int whichPlayer)  {
        if (playerNetworkSetup.localPlayer ==whichPlayer) allTimeStats.Instance().IncShotsOnBall();
    }

   /// <summary>
   /// Increments barriers made for the matching local player only.
   /// </summary>
   [ClientRpc]
    public void Rpc_AllTimeStatsIncBarriersMade(int whichPlayer)  {
        if (playerNetworkSetup.localPlayer ==whichPlayer) allTimeStats.Instance().IncBarriersMade();
    }

    /// <summary>
    /// Server guard for barriers destroyed; a call on a client is silently ignored here, instead of
    /// reaching CallRpc and logging an error there.
    /// </summary>
    public void AttemptAllTimeStatsIncBarriersDestroyed(int whichPlayer)  {
        if (isServer) CallRpc_AllTimeStatsIncBarriersDestroyed(whichPlayer);
    }

   /// <summary>
   /// Increments barriers destroyed for the matching local player only.
   /// </summary>
   [ClientRpc]
    public void Rpc_AllTimeStatsIncBarriersDestroyed(int whichPlayer)  {
        if (playerNetworkSetup.localPlayer ==whichPlayer) allTimeStats.Instance().IncBarriersDestroyed();
    }

   /// <summary>
   /// Adds scoreDif, not 1, to the score difference total of the client whose local player matches.
   /// </summary>
   [ClientRpc]
    public void Rpc_AllTimeStatsIncScoreDifference(int whichPlayer, int scoreDif)  {
        if (playerNetworkSetup.localPlayer ==whichPlayer) allTimeStats.Instance().IncScoreDifference(scoreDif);
    }

   /// <summary>
   /// Increments reversals for the matching local player only.
   /// </summary>
   [ClientRpc]
    public void Rpc_AllTimeStatsIncReversals(int whichPlayer)
    {
        if (playerNetworkSetup.localPlayer ==whichPlayer) allTimeStats.Instance().IncReversals();
    }

   /// <summary>
   /// Increments slams for the matching local player only.
   /// </summary>
   [ClientRpc]
    public void Rpc_AllTimeStatsIncSlams(int whichPlayer)  {
        if (playerNetworkSetup.localPlayer ==whichPlayer) allTimeStats.Instance().IncSlams();
    }

   /// <summary>
   /// End-of-game wrapper that only the server acts on; the early return keeps clients from
   /// reaching CallRpc's error log.
   /// </summary>
   public void AttemptAllTimeStatsEndGameInfo(float timePlayed, int westSidePoints, int eastSidePoints) {
       if (!isServer) return;
       // The arguments are sent as given; the win and difference logic runs on each client.
       CallRpc_AllTimeStatsEndGameInfo(timePlayed, westSidePoints, eastSidePoints);
   }

   /// <summary>
   /// End-of-game totals with no player filter: every client records the game, its length and its
   /// outcome in its own all-time stats.
   /// </summary>
   [ClientRpc]
   public void Rpc_AllTimeStatsEndGameInfo(float timePlayed, int westSidePoints, int eastSidePoints) {
       // Each client counts one game played per RPC received, so sending this twice for the same
       // match counts two games.
       allTimeStats.Instance().IncGamesPlayed();
       allTimeStats.Instance().IncTimePlayed(timePlayed);
       // timePlayed is both added to the total and offered as a longest-game candidate.
       allTimeStats.Instance().SubmitLongestTime(timePlayed);
       // The difference is taken as an absolute value, so the side does not matter: west 5 and
       // east 3 give 2, as do west 3 and east 5.
       allTimeStats.Instance().IncScoreDifference(Mathf.Abs(eastSidePoints-westSidePoints));
       // A strictly higher west score counts a left-side win and a strictly higher east score a
       // right-side win; with equal scores neither counter moves.
       if (westSidePoints > eastSidePoints) {
           allTimeStats.Instance().IncGamesWonLeft();
       }else if (eastSidePoints > westSidePoints) {
           allTimeStats.Instance().IncGamesWonRight();
       }
       // Save runs last, after every counter above has changed, so one call writes all the updates
       // from this game together.
       allTimeStats.Instance().Save();
   }




	
	/// <summary>
	/// Writes to syncedLevel must go through this setter on the server; assigning the field
	/// directly changes it locally without marking it for replication.
	/// </summary>
	public string NetworksyncedLevel {
		get {
			return syncedLevel;
		}
		[param: In]
		set {
			// Bit 1 here must be the same bit that OnSerialize tests and OnDeserialize reads for
			// syncedLevel.
			SetSyncVar<string>(value, ref syncedLevel, 1u);
		}
	}

	/// <summary>
	/// Replicating wrapper for canRandomizeLevel; SetLevel uses it so the flag reaches clients.
	/// </summary>
	public bool NetworkcanRandomizeLevel {
		get {
			return canRandomizeLevel;
		}
		[param: In]
		set {
			// Bit 2 pairs with the canRandomizeLevel checks in OnSerialize and OnDeserialize.
			SetSyncVar<bool>(value, ref canRandomizeLevel, 2u);
		}
	}

	/// <summary>
	/// Client-side handler registered for the localized popup id. It reads team, key, format and
	/// type in the same order CallRpc_QueueMessageLocalized wrote them. If no client is active, it
	/// logs an error and drops the call.
	/// </summary>
	protected static void InvokeRpcRpc_QueueMessageLocalized(NetworkBehaviour obj, NetworkReader reader) {
		if (!NetworkClient.active) {
			Debug.LogError("RPC Rpc_QueueMessageLocalized called on server.");
			return;
		}
		((MessageSender)obj).Rpc_QueueMessageLocalized((int)reader.ReadPackedUInt32(), reader.ReadString(), reader.ReadString(), (int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Reads team, key, phrase, value and type in write order; changing the order on one side
	/// without the other would pass strings and numbers to the wrong parameters.
	/// </summary>
	protected static void InvokeRpcRpc_QueueLocalizedFormattedMessage(NetworkBehaviour obj, NetworkReader reader) {
		if (!NetworkClient.active) {
			Debug.LogError("RPC Rpc_QueueLocalizedFormattedMessage called on server.");
			return;
		}
		((MessageSender)obj).Rpc_QueueLocalizedFormattedMessage((int)reader.ReadPackedUInt32(), reader.ReadString(), reader.ReadString(), (int)reader.ReadPackedUInt32(), (int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Reads three strings between team and the two packed numbers, matching
	/// CallRpc_QueueLocalizedFormattedCounterMessage.
	/// </summary>
	protected static void InvokeRpcRpc_QueueLocalizedFormattedCounterMessage(NetworkBehaviour obj, NetworkReader reader) {
		if (!NetworkClient.active) {
			Debug.LogError("RPC Rpc_QueueLocalizedFormattedCounterMessage called on server.");
			return;
		}
		((MessageSender)obj).Rpc_QueueLocalizedFormattedCounterMessage((int)reader.ReadPackedUInt32(), reader.ReadString(), reader.ReadString(), reader.ReadString(), (int)reader.ReadPackedUInt32(), (int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// The first array read is the team stats and the second the individual stats, the same order
	/// the sender writes them.
	/// </summary>
	protected static void InvokeRpcRpc_ShowPostGameStats(NetworkBehaviour obj, NetworkReader reader) {
		if (!NetworkClient.active) {
			Debug.LogError("RPC Rpc_ShowPostGameStats called on server.");
			return;
		}
		((MessageSender)obj).Rpc_ShowPostGameStats(GeneratedNetworkCode._ReadArrayString_None(reader), GeneratedNetworkCode._ReadArrayString_None(reader));
	}

	/// <summary>
	/// The rattle amount is read as a raw float with ReadSingle, because the sender wrote it as a
	/// float and not as a packed integer.
	/// </summary>
	protected static void InvokeRpcRpc_DoRattle(NetworkBehaviour obj, NetworkReader reader) {
		if (!NetworkClient.active) {
			Debug.LogError("RPC Rpc_DoRattle called on server.");
			return;
		}
		((MessageSender)obj).Rpc_DoRattle(reader.ReadSingle());
	}

	/// <summary>
	/// Takes no arguments beyond the header, so it reads nothing before calling
	/// Rpc_PlayRandomTouchdown.
	/// </summary>
	protected static void InvokeRpcRpc_PlayRandomTouchdown(NetworkBehaviour obj, NetworkReader reader) {
		if (!NetworkClient.active) {
			Debug.LogError("RPC Rpc_PlayRandomTouchdown called on server.");
			return;
		}
		((MessageSender)obj).Rpc_PlayRandomTouchdown();
	}

	/// <summary>
	/// Reads one packed player number for the streak sound.
	/// </summary>
	protected static void InvokeRpcRpc_PlayRandomTouchdownStreak(NetworkBehaviour obj, NetworkReader reader) {
		if (!NetworkClient.active) {
			Debug.LogError("RPC Rpc_PlayRandomTouchdownStreak called on server.");
			return;
		}
		((MessageSender)obj).Rpc_PlayRandomTouchdownStreak((int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Reads one packed player number for the super-streak sound.
	/// </summary>
	protected static void InvokeRpcRpc_PlayRandomTouchdownSuperStreak(NetworkBehaviour obj, NetworkReader reader) {
		if (!NetworkClient.active) {
			Debug.LogError("RPC Rpc_PlayRandomTouchdownSuperStreak called on server.");
			return;
		}
		((MessageSender)obj).Rpc_PlayRandomTouchdownSuperStreak((int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Reads one packed player number for the slam dunk sound.
	/// </summary>
	protected static void InvokeRpcRpc_PlayRandomSlamdunk(NetworkBehaviour obj, NetworkReader reader) {
		if (!NetworkClient.active) {
			Debug.LogError("RPC Rpc_PlayRandomSlamdunk called on server.");
			return;
		}
		((MessageSender)obj).Rpc_PlayRandomSlamdunk((int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Reads one packed player number for the home run sound.
	/// </summary>
	protected static void InvokeRpcRpc_PlayRandomHomerun(NetworkBehaviour obj, NetworkReader reader) {
		if (!NetworkClient.active) {
			Debug.LogError("RPC Rpc_PlayRandomHomerun called on server.");
			return;
		}
		((MessageSender)obj).Rpc_PlayRandomHomerun((int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Reads one packed player number for the grand slam sound.
	/// </summary>
	protected static void InvokeRpcRpc_PlayRandomGrandSlam(NetworkBehaviour obj, NetworkReader reader) {
		if (!NetworkClient.active) {
			Debug.LogError("RPC Rpc_PlayRandomGrandSlam called on server.");
			return;
		}
		((MessageSender)obj).Rpc_PlayRandomGrandSlam((int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Reads one packed player number for the jam sound.
	/// </summary>
	protected static void InvokeRpcRpc_PlayRandomJam(NetworkBehaviour obj, NetworkReader reader) {
		if (!NetworkClient.active) {
			Debug.LogError("RPC Rpc_PlayRandomJam called on server.");
			return;
		}
		((MessageSender)obj).Rpc_PlayRandomJam((int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Reads one packed player number for the downtown sound.
	/// </summary>
	protected static void InvokeRpcRpc_PlayRandomDowntown(NetworkBehaviour obj, NetworkReader reader) {
		if (!NetworkClient.active) {
			Debug.LogError("RPC Rpc_PlayRandomDowntown called on server.");
			return;
		}
		((MessageSender)obj).Rpc_PlayRandomDowntown((int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Reads one packed player number for the dribble sound.
	/// </summary>
	protected static void InvokeRpcRpc_PlayRandomDribble(NetworkBehaviour obj, NetworkReader reader) {
		if (!NetworkClient.active) {
			Debug.LogError("RPC Rpc_PlayRandomDribble called on server.");
			return;
		}
		((MessageSender)obj).Rpc_PlayRandomDribble((int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Rally carries no payload, so the reader is not touched.
	/// </summary>
	protected static void InvokeRpcRpc_PlayRandomRally(NetworkBehaviour obj, NetworkReader reader) {
		if (!NetworkClient.active) {
			Debug.LogError("RPC Rpc_PlayRandomRally called on server.");
			return;
		}
		((MessageSender)obj).Rpc_PlayRandomRally();
	}

	/// <summary>
	/// Reads one packed player number for the own-goal sound.
	/// </summary>
	protected static void InvokeRpcRpc_PlayRandomOwnGoal(NetworkBehaviour obj, NetworkReader reader) {
		if (!NetworkClient.active) {
			Debug.LogError("RPC Rpc_PlayRandomOwnGoal called on server.");
			return;
		}
		((MessageSender)obj).Rpc_PlayRandomOwnGoal((int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Reads one packed player number for the double sound.
	/// </summary>
	protected static void InvokeRpcRpc_PlayRandomDouble(NetworkBehaviour obj, NetworkReader reader) {
		if (!NetworkClient.active) {
			Debug.LogError("RPC Rpc_PlayRandomDouble called on server.");
			return;
		}
		((MessageSender)obj).Rpc_PlayRandomDouble((int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Reads one packed player number for the triple sound.
	/// </summary>
	protected static void InvokeRpcRpc_PlayRandomTriple(NetworkBehaviour obj, NetworkReader reader) {
		if (!NetworkClient.active) {
			Debug.LogError("RPC Rpc_PlayRandomTriple called on server.");
			return;
		}
		((MessageSender)obj).Rpc_PlayRandomTriple((int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Reads one packed player number for the hexagoal sound.
	/// </summary>
	protected static void InvokeRpcRpc_PlayHexagoal(NetworkBehaviour obj, NetworkReader reader) {
		if (!NetworkClient.active) {
			Debug.LogError("RPC Rpc_PlayHexagoal called on server.");
			return;
		}
		((MessageSender)obj).Rpc_PlayHexagoal((int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Reads the player number that Rpc_AllTimeStatsIncGoalsScored compares against the local
	/// player.
	/// </summary>
	protected static void InvokeRpcRpc_AllTimeStatsIncGoalsScored(NetworkBehaviour obj, NetworkReader reader) {
		if (!NetworkClient.active) {
			Debug.LogError("RPC Rpc_AllTimeStatsIncGoalsScored called on server.");
			return;
		}
		((MessageSender)obj).Rpc_AllTimeStatsIncGoalsScored((int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Reads the player number for the slam dunk counter.
	/// </summary>
	protected static void InvokeRpcRpc_AllTimeStatsIncSlamDunks(NetworkBehaviour obj, NetworkReader reader) {
		if (!NetworkClient.active) {
			Debug.LogError("RPC Rpc_AllTimeStatsIncSlamDunks called on server.");
			return;
		}
		((MessageSender)obj).Rpc_AllTimeStatsIncSlamDunks((int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Reads the player number for the jam counter.
	/// </summary>
	protected static void InvokeRpcRpc_AllTimeStatsIncJams(NetworkBehaviour obj, NetworkReader reader) {
		if (!NetworkClient.active) {
			Debug.LogError("RPC Rpc_AllTimeStatsIncJams called on server.");
			return;
		}
		((MessageSender)obj).Rpc_AllTimeStatsIncJams((int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Reads the player number for the home run counter.
	/// </summary>
	protected static void InvokeRpcRpc_AllTimeStatsIncHomeruns(NetworkBehaviour obj, NetworkReader reader) {
		if (!NetworkClient.active) {
			Debug.LogError("RPC Rpc_AllTimeStatsIncHomeruns called on server.");
			return;
		}
		((MessageSender)obj).Rpc_AllTimeStatsIncHomeruns((int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Reads the player number for the grand slam counter.
	/// </summary>
	protected static void InvokeRpcRpc_AllTimeStatsIncGrandSlams(NetworkBehaviour obj, NetworkReader reader) {
		if (!NetworkClient.active) {
			Debug.LogError("RPC Rpc_AllTimeStatsIncGrandSlams called on server.");
			return;
		}
		((MessageSender)obj).Rpc_AllTimeStatsIncGrandSlams((int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Reads the player number for the downtown counter.
	/// </summary>
	protected static void InvokeRpcRpc_AllTimeStatsIncDowntowns(NetworkBehaviour obj, NetworkReader reader) {
		if (!NetworkClient.active) {
			Debug.LogError("RPC Rpc_AllTimeStatsIncDowntowns called on server.");
			return;
		}
		((MessageSender)obj).Rpc_AllTimeStatsIncDowntowns((int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Reads the player number for the own goal counter.
	/// </summary>
	protected static void InvokeRpcRpc_AllTimeStatsIncOwnGoals(NetworkBehaviour obj, NetworkReader reader) {
		if (!NetworkClient.active) {
			Debug.LogError("RPC Rpc_AllTimeStatsIncOwnGoals called on server.");
			return;
		}
		((MessageSender)obj).Rpc_AllTimeStatsIncOwnGoals((int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Reads the player number for the tackle counter.
	/// </summary>
	protected static void InvokeRpcRpc_AllTimeStatsIncTackles(NetworkBehaviour obj, NetworkReader reader) {
		if (!NetworkClient.active) {
			Debug.LogError("RPC Rpc_AllTimeStatsIncTackles called on server.");
			return;
		}
		((MessageSender)obj).Rpc_AllTimeStatsIncTackles((int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Reads the player number for the level-one counter.
	/// </summary>
	protected static void InvokeRpcRpc_AllTimeStatsIncLevelOnes(NetworkBehaviour obj, NetworkReader reader) {
		if (!NetworkClient.active) {
			Debug.LogError("RPC Rpc_AllTimeStatsIncLevelOnes called on server.");
			return;
		}
		((MessageSender)obj).Rpc_AllTimeStatsIncLevelOnes((int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Reads the player number for the level-two counter.
	/// </summary>
	protected static void InvokeRpcRpc_AllTimeStatsIncLevelTwos(NetworkBehaviour obj, NetworkReader reader) {
		if (!NetworkClient.active) {
			Debug.LogError("RPC Rpc_AllTimeStatsIncLevelTwos called on server.");
			return;
		}
		((MessageSender)obj).Rpc_AllTimeStatsIncLevelTwos((int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Reads the player number for the level-three counter.
	/// </summary>
	protected static void InvokeRpcRpc_AllTimeStatsIncLevelThrees(NetworkBehaviour obj, NetworkReader reader) {
		if (!NetworkClient.active) {
			Debug.LogError("RPC Rpc_AllTimeStatsIncLevelThrees called on server.");
			return;
		}
		((MessageSender)obj).Rpc_AllTimeStatsIncLevelThrees((int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Reads the player number for the shots-on-ball counter.
	/// </summary>
	protected static void InvokeRpcRpc_AllTimeStatsIncShotsOnBall(NetworkBehaviour obj, NetworkReader reader) {
		if (!NetworkClient.active) {
			Debug.LogError("RPC Rpc_AllTimeStatsIncShotsOnBall called on server.");
			return;
		}
		((MessageSender)obj).Rpc_AllTimeStatsIncShotsOnBall((int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Reads the player number for the barriers-made counter.
	/// </summary>
	protected static void InvokeRpcRpc_AllTimeStatsIncBarriersMade(NetworkBehaviour obj, NetworkReader reader) {
		if (!NetworkClient.active) {
			Debug.LogError("RPC Rpc_AllTimeStatsIncBarriersMade called on server.");
			return;
		}
		((MessageSender)obj).Rpc_AllTimeStatsIncBarriersMade((int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Reads the player number for the barriers-destroyed counter.
	/// </summary>
	protected static void InvokeRpcRpc_AllTimeStatsIncBarriersDestroyed(NetworkBehaviour obj, NetworkReader reader) {
		if (!NetworkClient.active) {
			Debug.LogError("RPC Rpc_AllTimeStatsIncBarriersDestroyed called on server.");
			return;
		}
		((MessageSender)obj).Rpc_AllTimeStatsIncBarriersDestroyed((int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Reads the player number for the reversal counter.
	/// </summary>
	protected static void InvokeRpcRpc_AllTimeStatsIncReversals(NetworkBehaviour obj, NetworkReader reader) {
		if (!NetworkClient.active) {
			Debug.LogError("RPC Rpc_AllTimeStatsIncReversals called on server.");
			return;
		}
		((MessageSender)obj).Rpc_AllTimeStatsIncReversals((int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Reads the player number for the slam counter.
	/// </summary>
	protected static void InvokeRpcRpc_AllTimeStatsIncSlams(NetworkBehaviour obj, NetworkReader reader) {
		if (!NetworkClient.active) {
			Debug.LogError("RPC Rpc_AllTimeStatsIncSlams called on server.");
			return;
		}
		((MessageSender)obj).Rpc_AllTimeStatsIncSlams((int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Reads the float time first and then west and east points, the order
	/// CallRpc_AllTimeStatsEndGameInfo writes them.
	/// </summary>
	protected static void InvokeRpcRpc_AllTimeStatsEndGameInfo(NetworkBehaviour obj, NetworkReader reader) {
		if (!NetworkClient.active) {
			Debug.LogError("RPC Rpc_AllTimeStatsEndGameInfo called on server.");
			return;
		}
		((MessageSender)obj).Rpc_AllTimeStatsEndGameInfo(reader.ReadSingle(), (int)reader.ReadPackedUInt32(), (int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Server-side sender for the localized popup. On a process without an active server it logs an
	/// error and sends nothing. Otherwise it builds a fresh message and hands it to SendRPCInternal
	/// on channel 0.
	/// </summary>
	public void CallRpc_QueueMessageLocalized(int team, string localizeKey, string messageFormat, int messageType) {
		if (!NetworkServer.active) {
			Debug.LogError("RPC Function Rpc_QueueMessageLocalized called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		// Every sender here begins with the same two shorts, followed by the RPC id; only the id
		// and the payload differ between RPCs.
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		// The id tells clients which registered handler to run, and the netId that follows tells
		// them which object to run it on.
		networkWriter.WritePackedUInt32((uint)kRpcRpc_QueueMessageLocalized);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		// team, and later messageType, are written as packed uints; small values take fewer bytes
		// than a fixed 4-byte int.
		networkWriter.WritePackedUInt32((uint)team);
		networkWriter.Write(localizeKey);
		networkWriter.Write(messageFormat);
		networkWriter.WritePackedUInt32((uint)messageType);
		// The name passed here is only a label for the call; clients dispatch by the id written
		// above.
		SendRPCInternal(networkWriter, 0, "Rpc_QueueMessageLocalized");
	}

	/// <summary>
	/// Sends the formatted popup: team, key, phrase, then the number and type as packed uints, in
	/// the order the matching InvokeRpc handler reads them.
	/// </summary>
	public void CallRpc_QueueLocalizedFormattedMessage(int team, string localizeKey, string fullPhraseToLocalize, int insertedValue, int messageType) {
		if (!NetworkServer.active) {
			Debug.LogError("RPC Function Rpc_QueueLocalizedFormattedMessage called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpc_QueueLocalizedFormattedMessage);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.WritePackedUInt32((uint)team);
		networkWriter.Write(localizeKey);
		networkWriter.Write(fullPhraseToLocalize);
		networkWriter.WritePackedUInt32((uint)insertedValue);
		networkWriter.WritePackedUInt32((uint)messageType);
		SendRPCInternal(networkWriter, 0, "Rpc_QueueLocalizedFormattedMessage");
	}

	/// <summary>
	/// Sends the counter popup with both localize keys before the phrase; the client reads them in
	/// the same position to pick the word.
	/// </summary>
	public void CallRpc_QueueLocalizedFormattedCounterMessage(int team, string localizeKey1, string localizeKey2, string fullPhraseToLocalize, int insertedValue, int messageType) {
		if (!NetworkServer.active) {
			Debug.LogError("RPC Function Rpc_QueueLocalizedFormattedCounterMessage called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpc_QueueLocalizedFormattedCounterMessage);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.WritePackedUInt32((uint)team);
		networkWriter.Write(localizeKey1);
		networkWriter.Write(localizeKey2);
		networkWriter.Write(fullPhraseToLocalize);
		networkWriter.WritePackedUInt32((uint)insertedValue);
		networkWriter.WritePackedUInt32((uint)messageType);
		SendRPCInternal(networkWriter, 0, "Rpc_QueueLocalizedFormattedCounterMessage");
	}

	/// <summary>
	/// Sends both JSON string arrays through the GeneratedNetworkCode array writer, team array
	/// first.
	/// </summary>
	public void CallRpc_ShowPostGameStats(string[] teamStatsStrings, string[] individualStatsStrings) {
		if (!NetworkServer.active) {
			Debug.LogError("RPC Function Rpc_ShowPostGameStats called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpc_ShowPostGameStats);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		GeneratedNetworkCode._WriteArrayString_None(networkWriter, teamStatsStrings);
		GeneratedNetworkCode._WriteArrayString_None(networkWriter, individualStatsStrings);
		SendRPCInternal(networkWriter, 0, "Rpc_ShowPostGameStats");
	}

	/// <summary>
	/// Sends the rattle amount; as a float it is written at full precision with Write, not packed.
	/// </summary>
	public void CallRpc_DoRattle(float rattleAmount) {
		if (!NetworkServer.active) {
			Debug.LogError("RPC Function Rpc_DoRattle called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpc_DoRattle);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		// A float written here must be read with ReadSingle on the other side; a packed read would
		// misparse the rest of the message.
		networkWriter.Write(rattleAmount);
		SendRPCInternal(networkWriter, 0, "Rpc_DoRattle");
	}

	/// <summary>
	/// Touchdown sound call: header, id and netId only, with no payload.
	/// </summary>
	public void CallRpc_PlayRandomTouchdown() {
		if (!NetworkServer.active) {
			Debug.LogError("RPC Function Rpc_PlayRandomTouchdown called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpc_PlayRandomTouchdown);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		SendRPCInternal(networkWriter, 0, "Rpc_PlayRandomTouchdown");
	}

	/// <summary>
	/// Sends the streak sound with one packed player number.
	/// </summary>
	public void CallRpc_PlayRandomTouchdownStreak(int whichPlayer) {
		if (!NetworkServer.active) {
			Debug.LogError("RPC Function Rpc_PlayRandomTouchdownStreak called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpc_PlayRandomTouchdownStreak);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.WritePackedUInt32((uint)whichPlayer);
		SendRPCInternal(networkWriter, 0, "Rpc_PlayRandomTouchdownStreak");
	}

	/// <summary>
	/// Sends the super-streak sound with one packed player number.
	/// </summary>
	public void CallRpc_PlayRandomTouchdownSuperStreak(int whichPlayer) {
		if (!NetworkServer.active) {
			Debug.LogError("RPC Function Rpc_PlayRandomTouchdownSuperStreak called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpc_PlayRandomTouchdownSuperStreak);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.WritePackedUInt32((uint)whichPlayer);
		SendRPCInternal(networkWriter, 0, "Rpc_PlayRandomTouchdownSuperStreak");
	}

	/// <summary>
	/// Sends the slam dunk sound with one packed player number.
	/// </summary>
	public void CallRpc_PlayRandomSlamdunk(int whichPlayer) {
		if (!NetworkServer.active) {
			Debug.LogError("RPC Function Rpc_PlayRandomSlamdunk called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpc_PlayRandomSlamdunk);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.WritePackedUInt32((uint)whichPlayer);
		SendRPCInternal(networkWriter, 0, "Rpc_PlayRandomSlamdunk");
	}

	/// <summary>
	/// Sends the home run sound with one packed player number.
	/// </summary>
	public void CallRpc_PlayRandomHomerun(int whichPlayer) {
		if (!NetworkServer.active) {
			Debug.LogError("RPC Function Rpc_PlayRandomHomerun called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpc_PlayRandomHomerun);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.WritePackedUInt32((uint)whichPlayer);
		SendRPCInternal(networkWriter, 0, "Rpc_PlayRandomHomerun");
	}

	/// <summary>
	/// Sends the grand slam sound with one packed player number.
	/// </summary>
	public void CallRpc_PlayRandomGrandSlam(int whichPlayer) {
		if (!NetworkServer.active) {
			Debug.LogError("RPC Function Rpc_PlayRandomGrandSlam called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpc_PlayRandomGrandSlam);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.WritePackedUInt32((uint)whichPlayer);
		SendRPCInternal(networkWriter, 0, "Rpc_PlayRandomGrandSlam");
	}

	/// <summary>
	/// Sends the jam sound with one packed player number.
	/// </summary>
	public void CallRpc_PlayRandomJam(int whichPlayer) {
		if (!NetworkServer.active) {
			Debug.LogError("RPC Function Rpc_PlayRandomJam called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpc_PlayRandomJam);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.WritePackedUInt32((uint)whichPlayer);
		SendRPCInternal(networkWriter, 0, "Rpc_PlayRandomJam");
	}

	/// <summary>
	/// Sends the downtown sound with one packed player number.
	/// </summary>
	public void CallRpc_PlayRandomDowntown(int whichPlayer) {
		if (!NetworkServer.active) {
			Debug.LogError("RPC Function Rpc_PlayRandomDowntown called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpc_PlayRandomDowntown);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.WritePackedUInt32((uint)whichPlayer);
		SendRPCInternal(networkWriter, 0, "Rpc_PlayRandomDowntown");
	}

	/// <summary>
	/// Sends the dribble sound with one packed player number.
	/// </summary>
	public void CallRpc_PlayRandomDribble(int whichPlayer) {
		if (!NetworkServer.active) {
			Debug.LogError("RPC Function Rpc_PlayRandomDribble called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpc_PlayRandomDribble);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.WritePackedUInt32((uint)whichPlayer);
		SendRPCInternal(networkWriter, 0, "Rpc_PlayRandomDribble");
	}

	/// <summary>
	/// Rally call with no payload after the netId.
	/// </summary>
	public void CallRpc_PlayRandomRally() {
		if (!NetworkServer.active) {
			Debug.LogError("RPC Function Rpc_PlayRandomRally called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpc_PlayRandomRally);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		SendRPCInternal(networkWriter, 0, "Rpc_PlayRandomRally");
	}

	/// <summary>
	/// Sends the own-goal sound with one packed player number.
	/// </summary>
	public void CallRpc_PlayRandomOwnGoal(int whichPlayer) {
		if (!NetworkServer.active) {
			Debug.LogError("RPC Function Rpc_PlayRandomOwnGoal called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpc_PlayRandomOwnGoal);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.WritePackedUInt32((uint)whichPlayer);
		SendRPCInternal(networkWriter, 0, "Rpc_PlayRandomOwnGoal");
	}

	/// <summary>
	/// Sends the double sound with one packed player number.
	/// </summary>
	public void CallRpc_PlayRandomDouble(int whichPlayer) {
		if (!NetworkServer.active) {
			Debug.LogError("RPC Function Rpc_PlayRandomDouble called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpc_PlayRandomDouble);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.WritePackedUInt32((uint)whichPlayer);
		SendRPCInternal(networkWriter, 0, "Rpc_PlayRandomDouble");
	}

	/// <summary>
	/// Sends the triple sound with one packed player number.
	/// </summary>
	public void CallRpc_PlayRandomTriple(int whichPlayer) {
		if (!NetworkServer.active) {
			Debug.LogError("RPC Function Rpc_PlayRandomTriple called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpc_PlayRandomTriple);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.WritePackedUInt32((uint)whichPlayer);
		SendRPCInternal(networkWriter, 0, "Rpc_PlayRandomTriple");
	}

	/// <summary>
	/// Sends the hexagoal sound with one packed player number.
	/// </summary>
	public void CallRpc_PlayHexagoal(int whichPlayer) {
		if (!NetworkServer.active) {
			Debug.LogError("RPC Function Rpc_PlayHexagoal called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpc_PlayHexagoal);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.WritePackedUInt32((uint)whichPlayer);
		SendRPCInternal(networkWriter, 0, "Rpc_PlayHexagoal");
	}

	/// <summary>
	/// Broadcasts the goal to all clients with the scorer's number; each client decides for itself
	/// whether to count it.
	/// </summary>
	public void CallRpc_AllTimeStatsIncGoalsScored(int whichPlayer) {
		if (!NetworkServer.active) {
			Debug.LogError("RPC Function Rpc_AllTimeStatsIncGoalsScored called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpc_AllTimeStatsIncGoalsScored);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.WritePackedUInt32((uint)whichPlayer);
		SendRPCInternal(networkWriter, 0, "Rpc_AllTimeStatsIncGoalsScored");
	}

	/// <summary>
	/// Broadcasts a slam dunk with the player number used for the local filter.
	/// </summary>
	public void CallRpc_AllTimeStatsIncSlamDunks(int whichPlayer) {
		if (!NetworkServer.active) {
			Debug.LogError("RPC Function Rpc_AllTimeStatsIncSlamDunks called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpc_AllTimeStatsIncSlamDunks);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.WritePackedUInt32((uint)whichPlayer);
		SendRPCInternal(networkWriter, 0, "Rpc_AllTimeStatsIncSlamDunks");
	}

	/// <summary>
	/// Broadcasts a jam with the player number.
	/// </summary>
	public void CallRpc_AllTimeStatsIncJams(int whichPlayer) {
		if (!NetworkServer.active) {
			Debug.LogError("RPC Function Rpc_AllTimeStatsIncJams called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpc_AllTimeStatsIncJams);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.WritePackedUInt32((uint)whichPlayer);
		SendRPCInternal(networkWriter, 0, "Rpc_AllTimeStatsIncJams");
	}

	/// <summary>
	/// Broadcasts a home run with the player number.
	/// </summary>
	public void CallRpc_AllTimeStatsIncHomeruns(int whichPlayer) {
		if (!NetworkServer.active) {
			Debug.LogError("RPC Function Rpc_AllTimeStatsIncHomeruns called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpc_AllTimeStatsIncHomeruns);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.WritePackedUInt32((uint)whichPlayer);
		SendRPCInternal(networkWriter, 0, "Rpc_AllTimeStatsIncHomeruns");
	}

	/// <summary>
	/// Broadcasts a grand slam with the player number.
	/// </summary>
	public void CallRpc_AllTimeStatsIncGrandSlams(int whichPlayer) {
		if (!NetworkServer.active) {
			Debug.LogError("RPC Function Rpc_AllTimeStatsIncGrandSlams called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpc_AllTimeStatsIncGrandSlams);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.WritePackedUInt32((uint)whichPlayer);
		SendRPCInternal(networkWriter, 0, "Rpc_AllTimeStatsIncGrandSlams");
	}

	/// <summary>
	/// Broadcasts a downtown with the player number.
	/// </summary>
	public void CallRpc_AllTimeStatsIncDowntowns(int whichPlayer) {
		if (!NetworkServer.active) {
			Debug.LogError("RPC Function Rpc_AllTimeStatsIncDowntowns called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpc_AllTimeStatsIncDowntowns);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.WritePackedUInt32((uint)whichPlayer);
		SendRPCInternal(networkWriter, 0, "Rpc_AllTimeStatsIncDowntowns");
	}

	/// <summary>
	/// Broadcasts an own goal with the player number.
	/// </summary>
	public void CallRpc_AllTimeStatsIncOwnGoals(int whichPlayer) {
		if (!NetworkServer.active) {
			Debug.LogError("RPC Function Rpc_AllTimeStatsIncOwnGoals called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpc_AllTimeStatsIncOwnGoals);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.WritePackedUInt32((uint)whichPlayer);
		SendRPCInternal(networkWriter, 0, "Rpc_AllTimeStatsIncOwnGoals");
	}

	/// <summary>
	/// Broadcasts a tackle with the player number.
	/// </summary>
	public void CallRpc_AllTimeStatsIncTackles(int whichPlayer) {
		if (!NetworkServer.active) {
			Debug.LogError("RPC Function Rpc_AllTimeStatsIncTackles called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpc_AllTimeStatsIncTackles);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.WritePackedUInt32((uint)whichPlayer);
		SendRPCInternal(networkWriter, 0, "Rpc_AllTimeStatsIncTackles");
	}

	/// <summary>
	/// Broadcasts a level-one event with the player number.
	/// </summary>
	public void CallRpc_AllTimeStatsIncLevelOnes(int whichPlayer) {
		if (!NetworkServer.active) {
			Debug.LogError("RPC Function Rpc_AllTimeStatsIncLevelOnes called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpc_AllTimeStatsIncLevelOnes);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.WritePackedUInt32((uint)whichPlayer);
		SendRPCInternal(networkWriter, 0, "Rpc_AllTimeStatsIncLevelOnes");
	}

	/// <summary>
	/// Broadcasts a level-two event with the player number.
	/// </summary>
	public void CallRpc_AllTimeStatsIncLevelTwos(int whichPlayer) {
		if (!NetworkServer.active) {
			Debug.LogError("RPC Function Rpc_AllTimeStatsIncLevelTwos called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpc_AllTimeStatsIncLevelTwos);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.WritePackedUInt32((uint)whichPlayer);
		SendRPCInternal(networkWriter, 0, "Rpc_AllTimeStatsIncLevelTwos");
	}

	/// <summary>
	/// Broadcasts a level-three event with the player number.
	/// </summary>
	public void CallRpc_AllTimeStatsIncLevelThrees(int whichPlayer) {
		if (!NetworkServer.active) {
			Debug.LogError("RPC Function Rpc_AllTimeStatsIncLevelThrees called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpc_AllTimeStatsIncLevelThrees);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.WritePackedUInt32((uint)whichPlayer);
		SendRPCInternal(networkWriter, 0, "Rpc_AllTimeStatsIncLevelThrees");
	}

	/// <summary>
	/// Broadcasts a shot on ball with the player number.
	/// </summary>
	public void CallRpc_AllTimeStatsIncShotsOnBall(int whichPlayer) {
		if (!NetworkServer.active) {
			Debug.LogError("RPC Function Rpc_AllTimeStatsIncShotsOnBall called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpc_AllTimeStatsIncShotsOnBall);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.WritePackedUInt32((uint)whichPlayer);
		SendRPCInternal(networkWriter, 0, "Rpc_AllTimeStatsIncShotsOnBall");
	}

	/// <summary>
	/// Broadcasts a barrier made with the player number.
	/// </summary>
	public void CallRpc_AllTimeStatsIncBarriersMade(int whichPlayer) {
		if (!NetworkServer.active) {
			Debug.LogError("RPC Function Rpc_AllTimeStatsIncBarriersMade called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpc_AllTimeStatsIncBarriersMade);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.WritePackedUInt32((uint)whichPlayer);
		SendRPCInternal(networkWriter, 0, "Rpc_AllTimeStatsIncBarriersMade");
	}

	/// <summary>
	/// Broadcasts a barrier destroyed; AttemptAllTimeStatsIncBarriersDestroyed calls this only when
	/// isServer is true.
	/// </summary>
	public void CallRpc_AllTimeStatsIncBarriersDestroyed(int whichPlayer) {
		if (!NetworkServer.active) {
			Debug.LogError("RPC Function Rpc_AllTimeStatsIncBarriersDestroyed called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpc_AllTimeStatsIncBarriersDestroyed);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.WritePackedUInt32((uint)whichPlayer);
		SendRPCInternal(networkWriter, 0, "Rpc_AllTimeStatsIncBarriersDestroyed");
	}

	/// <summary>
	/// Broadcasts a reversal with the player number.
	/// </summary>
	public void CallRpc_AllTimeStatsIncReversals(int whichPlayer) {
		if (!NetworkServer.active) {
			Debug.LogError("RPC Function Rpc_AllTimeStatsIncReversals called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpc_AllTimeStatsIncReversals);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.WritePackedUInt32((uint)whichPlayer);
		SendRPCInternal(networkWriter, 0, "Rpc_AllTimeStatsIncReversals");
	}

	/// <summary>
	/// Broadcasts a slam with the player number.
	/// </summary>
	public void CallRpc_AllTimeStatsIncSlams(int whichPlayer) {
		if (!NetworkServer.active) {
			Debug.LogError("RPC Function Rpc_AllTimeStatsIncSlams called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpc_AllTimeStatsIncSlams);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.WritePackedUInt32((uint)whichPlayer);
		SendRPCInternal(networkWriter, 0, "Rpc_AllTimeStatsIncSlams");
	}

	/// <summary>
	/// Sends the end-of-game summary: a raw float for the time, then both scores packed.
	/// </summary>
	public void CallRpc_AllTimeStatsEndGameInfo(float timePlayed, int westSidePoints, int eastSidePoints) {
		if (!NetworkServer.active) {
			Debug.LogError("RPC Function Rpc_AllTimeStatsEndGameInfo called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpc_AllTimeStatsEndGameInfo);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		// The time goes first as a float; the client handler reads it with ReadSingle before the
		// two packed scores.
		networkWriter.Write(timePlayed);
		networkWriter.WritePackedUInt32((uint)westSidePoints);
		networkWriter.WritePackedUInt32((uint)eastSidePoints);
		SendRPCInternal(networkWriter, 0, "Rpc_AllTimeStatsEndGameInfo");
	}

	/// <summary>
	/// Runs once, before the class is first used. It assigns each RPC id and registers the static
	/// handler for it with UNET, so an incoming message tagged with that id is routed to the right
	/// InvokeRpc method. Every CallRpc method reads the same fields, so an id changed here changes
	/// both the sending and the receiving side.
	/// </summary>
	static MessageSender() {
		kRpcRpc_QueueMessageLocalized = 1752947290;
		// Each registration must come after its id is assigned; registering first would bind the
		// handler under the field's previous value of 0.
		NetworkBehaviour.RegisterRpcDelegate(typeof(MessageSender), kRpcRpc_QueueMessageLocalized, InvokeRpcRpc_QueueMessageLocalized);
		kRpcRpc_QueueLocalizedFormattedMessage = -610117408;
		NetworkBehaviour.RegisterRpcDelegate(typeof(MessageSender), kRpcRpc_QueueLocalizedFormattedMessage, InvokeRpcRpc_QueueLocalizedFormattedMessage);
		kRpcRpc_QueueLocalizedFormattedCounterMessage = -143687822;
		NetworkBehaviour.RegisterRpcDelegate(typeof(MessageSender), kRpcRpc_QueueLocalizedFormattedCounterMessage, InvokeRpcRpc_QueueLocalizedFormattedCounterMessage);
		kRpcRpc_ShowPostGameStats = 1568033157;
		NetworkBehaviour.RegisterRpcDelegate(typeof(MessageSender), kRpcRpc_ShowPostGameStats, InvokeRpcRpc_ShowPostGameStats);
		kRpcRpc_DoRattle = -1894387458;
		NetworkBehaviour.RegisterRpcDelegate(typeof(MessageSender), kRpcRpc_DoRattle, InvokeRpcRpc_DoRattle);
		kRpcRpc_PlayRandomTouchdown = 1196379711;
		NetworkBehaviour.RegisterRpcDelegate(typeof(MessageSender), kRpcRpc_PlayRandomTouchdown, InvokeRpcRpc_PlayRandomTouchdown);
		kRpcRpc_PlayRandomTouchdownStreak = 251633309;
		NetworkBehaviour.RegisterRpcDelegate(typeof(MessageSender), kRpcRpc_PlayRandomTouchdownStreak, InvokeRpcRpc_PlayRandomTouchdownStreak);
		kRpcRpc_PlayRandomTouchdownSuperStreak = 1319776026;
		NetworkBehaviour.RegisterRpcDelegate(typeof(MessageSender), kRpcRpc_PlayRandomTouchdownSuperStreak, InvokeRpcRpc_PlayRandomTouchdownSuperStreak);
		kRpcRpc_PlayRandomSlamdunk = 57524789;
		NetworkBehaviour.RegisterRpcDelegate(typeof(MessageSender), kRpcRpc_PlayRandomSlamdunk, InvokeRpcRpc_PlayRandomSlamdunk);
		kRpcRpc_PlayRandomHomerun = -2043836758;
		NetworkBehaviour.RegisterRpcDelegate(typeof(MessageSender), kRpcRpc_PlayRandomHomerun, InvokeRpcRpc_PlayRandomHomerun);
		kRpcRpc_PlayRandomGrandSlam = -402540209;
		NetworkBehaviour.RegisterRpcDelegate(typeof(MessageSender), kRpcRpc_PlayRandomGrandSlam, InvokeRpcRpc_PlayRandomGrandSlam);
		kRpcRpc_PlayRandomJam = -1853826444;
		NetworkBehaviour.RegisterRpcDelegate(typeof(MessageSender), kRpcRpc_PlayRandomJam, InvokeRpcRpc_PlayRandomJam);
		kRpcRpc_PlayRandomDowntown = -1316046698;
		NetworkBehaviour.RegisterRpcDelegate(typeof(MessageSender), kRpcRpc_PlayRandomDowntown, InvokeRpcRpc_PlayRandomDowntown);
		kRpcRpc_PlayRandomDribble = -1216795854;
		NetworkBehaviour.RegisterRpcDelegate(typeof(MessageSender), kRpcRpc_PlayRandomDribble, InvokeRpcRpc_PlayRandomDribble);
		kRpcRpc_PlayRandomRally = 891605832;
		NetworkBehaviour.RegisterRpcDelegate(typeof(MessageSender), kRpcRpc_PlayRandomRally, InvokeRpcRpc_PlayRandomRally);
		kRpcRpc_PlayRandomOwnGoal = 102781207;
		NetworkBehaviour.RegisterRpcDelegate(typeof(MessageSender), kRpcRpc_PlayRandomOwnGoal, InvokeRpcRpc_PlayRandomOwnGoal);
		kRpcRpc_PlayRandomDouble = 1482356403;
		NetworkBehaviour.RegisterRpcDelegate(typeof(MessageSender), kRpcRpc_PlayRandomDouble, InvokeRpcRpc_PlayRandomDouble);
		kRpcRpc_PlayRandomTriple = 1942849344;
		NetworkBehaviour.RegisterRpcDelegate(typeof(MessageSender), kRpcRpc_PlayRandomTriple, InvokeRpcRpc_PlayRandomTriple);
		kRpcRpc_PlayHexagoal = 892865656;
		NetworkBehaviour.RegisterRpcDelegate(typeof(MessageSender), kRpcRpc_PlayHexagoal, InvokeRpcRpc_PlayHexagoal);
		kRpcRpc_AllTimeStatsIncGoalsScored = -1744821776;
		NetworkBehaviour.RegisterRpcDelegate(typeof(MessageSender), kRpcRpc_AllTimeStatsIncGoalsScored, InvokeRpcRpc_AllTimeStatsIncGoalsScored);
		kRpcRpc_AllTimeStatsIncSlamDunks = -1279850402;
		NetworkBehaviour.RegisterRpcDelegate(typeof(MessageSender), kRpcRpc_AllTimeStatsIncSlamDunks, InvokeRpcRpc_AllTimeStatsIncSlamDunks);
		kRpcRpc_AllTimeStatsIncJams = 1933130975;
		NetworkBehaviour.RegisterRpcDelegate(typeof(MessageSender), kRpcRpc_AllTimeStatsIncJams, InvokeRpcRpc_AllTimeStatsIncJams);
		kRpcRpc_AllTimeStatsIncHomeruns = -1664686231;
		NetworkBehaviour.RegisterRpcDelegate(typeof(MessageSender), kRpcRpc_AllTimeStatsIncHomeruns, InvokeRpcRpc_AllTimeStatsIncHomeruns);
		kRpcRpc_AllTimeStatsIncGrandSlams = 854880612;
		NetworkBehaviour.RegisterRpcDelegate(typeof(MessageSender), kRpcRpc_AllTimeStatsIncGrandSlams, InvokeRpcRpc_AllTimeStatsIncGrandSlams);
		kRpcRpc_AllTimeStatsIncDowntowns = -881340867;
		NetworkBehaviour.RegisterRpcDelegate(typeof(MessageSender), kRpcRpc_AllTimeStatsIncDowntowns, InvokeRpcRpc_AllTimeStatsIncDowntowns);
		kRpcRpc_AllTimeStatsIncOwnGoals = 455961244;
		NetworkBehaviour.RegisterRpcDelegate(typeof(MessageSender), kRpcRpc_AllTimeStatsIncOwnGoals, InvokeRpcRpc_AllTimeStatsIncOwnGoals);
		kRpcRpc_AllTimeStatsIncTackles = -1035860125;
		NetworkBehaviour.RegisterRpcDelegate(typeof(MessageSender), kRpcRpc_AllTimeStatsIncTackles, InvokeRpcRpc_AllTimeStatsIncTackles);
		kRpcRpc_AllTimeStatsIncLevelOnes = 437141999;
		NetworkBehaviour.RegisterRpcDelegate(typeof(MessageSender), kRpcRpc_AllTimeStatsIncLevelOnes, InvokeRpcRpc_AllTimeStatsIncLevelOnes);
		kRpcRpc_AllTimeStatsIncLevelTwos = 437299913;
		NetworkBehaviour.RegisterRpcDelegate(typeof(MessageSender), kRpcRpc_AllTimeStatsIncLevelTwos, InvokeRpcRpc_AllTimeStatsIncLevelTwos);
		kRpcRpc_AllTimeStatsIncLevelThrees = -675352265;
		NetworkBehaviour.RegisterRpcDelegate(typeof(MessageSender), kRpcRpc_AllTimeStatsIncLevelThrees, InvokeRpcRpc_AllTimeStatsIncLevelThrees);
		kRpcRpc_AllTimeStatsIncShotsOnBall = 959500437;
		NetworkBehaviour.RegisterRpcDelegate(typeof(MessageSender), kRpcRpc_AllTimeStatsIncShotsOnBall, InvokeRpcRpc_AllTimeStatsIncShotsOnBall);
		kRpcRpc_AllTimeStatsIncBarriersMade = -1834364781;
		NetworkBehaviour.RegisterRpcDelegate(typeof(MessageSender), kRpcRpc_AllTimeStatsIncBarriersMade, InvokeRpcRpc_AllTimeStatsIncBarriersMade);
		kRpcRpc_AllTimeStatsIncBarriersDestroyed = 1014909275;
		NetworkBehaviour.RegisterRpcDelegate(typeof(MessageSender), kRpcRpc_AllTimeStatsIncBarriersDestroyed, InvokeRpcRpc_AllTimeStatsIncBarriersDestroyed);
		kRpcRpc_AllTimeStatsIncReversals = -1811048861;
		NetworkBehaviour.RegisterRpcDelegate(typeof(MessageSender), kRpcRpc_AllTimeStatsIncReversals, InvokeRpcRpc_AllTimeStatsIncReversals);
		kRpcRpc_AllTimeStatsIncSlams = -193854132;
		NetworkBehaviour.RegisterRpcDelegate(typeof(MessageSender), kRpcRpc_AllTimeStatsIncSlams, InvokeRpcRpc_AllTimeStatsIncSlams);
		kRpcRpc_AllTimeStatsEndGameInfo = -1863490945;
		NetworkBehaviour.RegisterRpcDelegate(typeof(MessageSender), kRpcRpc_AllTimeStatsEndGameInfo, InvokeRpcRpc_AllTimeStatsEndGameInfo);
		// Registers this behaviour's name with NetworkCRC, which UNET uses to check that peers
		// share compatible networked scripts.
		NetworkCRC.RegisterBehaviour("MessageSender", 0);
	}

	/// <summary>
	/// Writes the SyncVar state. With forceAll, which is used for a full snapshot, it writes both
	/// fields unconditionally and reports a change. Otherwise it writes the dirty mask once,
	/// followed only by the fields whose bits are set.
	/// </summary>
	public override bool OnSerialize(NetworkWriter writer, bool forceAll) {
		if (forceAll) {
			// The full snapshot has no mask, so OnDeserialize's initialState branch must read
			// exactly a string then a bool.
			writer.Write(syncedLevel);
			writer.Write(canRandomizeLevel);
			return true;
		}
		// Tracks whether the mask has been written yet, so it appears once before the first dirty
		// field and not before each one.
		bool flag1 = false;
		if ((base.syncVarDirtyBits & 1u) != 0u) {
			if (!flag1) {
				// The whole dirty mask is written, not just this field's bit. For example, if only
				// canRandomizeLevel changed the mask is 2, and the output is packed 2 followed by
				// the bool.
				writer.WritePackedUInt32(base.syncVarDirtyBits);
				flag1 = true;
			}
			writer.Write(syncedLevel);
		}
		if ((base.syncVarDirtyBits & 2u) != 0u) {
			if (!flag1) {
				writer.WritePackedUInt32(base.syncVarDirtyBits);
				flag1 = true;
			}
			writer.Write(canRandomizeLevel);
		}
		// When nothing is dirty, a zero mask is still written so the reader always finds one, and
		// the false return reports no change.
		if (!flag1) {
			writer.WritePackedUInt32(base.syncVarDirtyBits);
		}
		return flag1;
	}

	/// <summary>
	/// Mirror of OnSerialize: reads both fields directly for an initial snapshot, otherwise reads
	/// the mask and then only the fields whose bits are set.
	/// </summary>
	public override void OnDeserialize(NetworkReader reader, bool initialState) {
		if (initialState) {
			syncedLevel = reader.ReadString();
			canRandomizeLevel = reader.ReadBoolean();
			return;
		}
		// The mask is read once, and the bits are tested in the same order the writer used: bit 1
		// for the level string, bit 2 for the flag.
		int num = (int)reader.ReadPackedUInt32();
		// With a mask of 3, both fields follow, string before bool; with a mask of 0, nothing more
		// is read and both fields keep their values.
		if ((num & 1) != 0) {
			syncedLevel = reader.ReadString();
		}
		if ((num & 2) != 0) {
			canRandomizeLevel = reader.ReadBoolean();
		}
	}
}
