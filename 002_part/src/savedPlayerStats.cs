/*
 * Counts one player's match events (goals by multi-goal count, shots, tackles, results by side)
 * and saves them as JSON in VideoballPrefs. Each player's stats are stored under their initials
 * plus a suffix for the game mode. GetPlayerStatsByMode loads each key from prefs once and keeps
 * the object in a static Hashtable, so all callers asking for the same initials and mode share one
 * instance. The Inc and Submit methods change that shared object, and SavePlayerStats writes it
 * back under the current mode. Totals, averages and percentages are worked out from the stored
 * counters each time they are asked for.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class savedPlayerStats {
	public int longestStreak;
	public int longestTeamStreak;
	public int[] goals; //<single, double, triple, quadruple, quintuple, highfive>
  public int allTeamGoals;
  public int homeruns;
  public int slamdunks;
  public int jams;
  public int grandslams;
  public int downtowns;
  public int assists;
  public int ownGoals;
	/// <summary>
	/// Indexed by shot level minus one, so levels 1 to 3 use slots 0 to 2.
	/// </summary>
	public int[] totalShotsFired;
	public int barriersMade;
	public int barriersDestroyed;
	public int slams;
	public int reversals;
	public int shotsOnBall;
	public int shotsHit;
	public int shotsMissed;
  public int ballTackles;
  public int friendlyTackles;
  public int tackles;
  public int tackleds;
	public int timePlayed;
	public int longestMatch;
	/// <summary>
	/// Index 0 counts games played from the left side and index 1 those from the right. These
	/// arrays are private, so they can be reached only through the Inc methods, the accessors and
	/// JSON.
	/// </summary>
	int[] wins;
	int[] losses;
	int[] ties;

	public savedPlayerStats(){
		goals = new int[6];
		totalShotsFired = new int[3];
		wins = new int[2];
		losses = new int[2];
		ties = new int[2];
	}

	[System.NonSerialized]
	static public Hashtable allPlayerStats = new Hashtable();


	public virtual int IncGoals( int multigoalCount ) {
		Debug.Log("(in IncGoals) " + multigoalCount);
		// Only the upper end is clamped, so counts above 5 all land in the last slot; for example,
		// 7 increments goals[5].
		multigoalCount = Mathf.Min(multigoalCount, goals.Length-1);
		goals[multigoalCount] = goals[multigoalCount]+1;
		return TotalGoals();
	}

	public virtual void IncWins( bool fromLeft ) {
		// The same index expression picks the slot: fromLeft true uses 0 and false uses 1.
		wins[((fromLeft)? (0) : (1))] = wins[((fromLeft)? (0) : (1))]+1;
	}

	public virtual void IncLosses( bool fromLeft ) {
		losses[((fromLeft)? (0) : (1))] = losses[((fromLeft)? (0) : (1))]+1;
	}

	public virtual void IncTies( bool fromLeft ) {
		ties[((fromLeft)? (0) : (1))] = ties[((fromLeft)? (0) : (1))]+1;
	}

  public virtual int IncTackles () {
    tackles++;
    return tackles;
  }

  public virtual int IncTackleds () {
    tackleds++;
    return tackleds;
  }

  public virtual int IncHomeruns () {
    homeruns++;
    return homeruns;
  }

  public virtual int IncSlamdunks () {
    slamdunks++;
    return slamdunks;
  }

  public virtual int IncJams () {
    jams++;
    return jams;
  }

  public virtual int IncGrandslams () {
    grandslams++;
    return grandslams;
  }

  public virtual int IncDowntowns () {
    downtowns++;
    return downtowns;
  }

  public virtual int IncAssists () {
    assists++;
    return assists;
  }

  public virtual int IncOwnGoals () {
    ownGoals++;
    return ownGoals;
  }

	public virtual void IncShotsFired( int shotLevel){
		// shotLevel must be 1 to 3; any other value falls outside the array.
		totalShotsFired[shotLevel-1] = totalShotsFired[shotLevel-1]+1;
	}

	public virtual int IncBarriersMade(){
		barriersMade++;
		return barriersMade;
	}

	public virtual int IncBarriersDestroyed(){
		barriersDestroyed++;
		return barriersDestroyed;
	}

	public virtual int IncSlams(){
		slams++;
		return slams;
	}

	public virtual int IncReversals(){
		reversals++;
		return reversals;
	}

	public virtual int IncShotsOnBall(){
		shotsOnBall++;
		return shotsOnBall;
	}

	public virtual int IncShotsHit(){
		shotsHit++;
		return shotsHit;
	}

	public virtual int IncShotsMissed(){
		shotsMissed++;
		return shotsMissed;
	}

  public virtual int IncBallTackles () {
    ballTackles++;
    return ballTackles;
  }

  public virtual int IncFriendlyTackles () {
    friendlyTackles++;
    return friendlyTackles;
  }

	public virtual void SubmitStreak( int streakLength){
		// Keeps the longest streak seen, so a shorter streak leaves it unchanged.
		longestStreak = Mathf.Max(longestStreak, streakLength);
	}

	public virtual void SubmitTeamStreak( int streakLength){
		longestTeamStreak = Mathf.Max(longestTeamStreak, streakLength);
	}

	public virtual void FromJSON( string json ) {
		// Only goals is reset before parsing, so if the text is not a JSON object, goals become
		// zero and the other fields keep their values.
		goals = new int[6];
		System.Collections.Generic.Dictionary<string, object> results = (MiniJSON.Json.Deserialize(json) as System.Collections.Generic.Dictionary<string, object>);
		if (results==null) {
			return;
		}
		
		// Each key must match the one ToJSON writes. A key that is missing loads as 0, so saves
		// made before a field existed still load.
		goals[0] = SafeGet(results, "s");
		goals[1] = SafeGet(results, "d");
		goals[2] = SafeGet(results, "t");
		goals[3] = SafeGet(results, "q");
		goals[4] = SafeGet(results, "p");
		goals[5] = SafeGet(results, "h");
		totalShotsFired[0] = SafeGet(results, "l1Shots");
		totalShotsFired[1] = SafeGet(results, "l2Shots");
		totalShotsFired[2] = SafeGet(results, "l3Shots");
    allTeamGoals = SafeGet(results, "allTeamGoals");
    longestStreak = SafeGet(results, "longestStreak");
    longestTeamStreak = SafeGet(results, "longestTeamStreak");
    homeruns = SafeGet(results, "homeruns");
    jams = SafeGet(results, "jams");
    grandslams = SafeGet(results, "grandslams");
    slamdunks = SafeGet(results, "slamdunks");
    downtowns = SafeGet(results, "downtowns");
    assists = SafeGet(results, "assists");
		slams = SafeGet(results, "slams");
		reversals = SafeGet(results, "reversals");
		shotsOnBall = SafeGet(results, "shotsOnBall");
		shotsHit = SafeGet(results, "shotsHit");
		shotsMissed = SafeGet(results, "shotsMissed");
    ballTackles = SafeGet(results, "ballTackles");
    friendlyTackles = SafeGet(results, "friendlyTackles");
		barriersMade = SafeGet(results, "barriersMade");
		barriersDestroyed = SafeGet(results, "barriersDestroyed");
		ownGoals = SafeGet(results, "ownGoals");
    tackles = SafeGet(results, "tackles");
    tackleds = SafeGet(results, "tackleds");
		timePlayed = SafeGet(results, "time");
		longestMatch = SafeGet(results, "longest");
		wins[0] = SafeGet(results, "winsL");
		wins[1] = SafeGet(results, "winsR");
		losses[0] = SafeGet(results, "lossesL");
		losses[1] = SafeGet(results, "lossesR");
		ties[0] = SafeGet(results, "tiesL");
		ties[1] = SafeGet(results, "tiesR");
	}

	/// <summary>
	/// The key set here and in FromJSON must be kept the same, or a field will read back as 0.
	/// </summary>
	public virtual string ToJSON() {
		System.Collections.IDictionary temp = new System.Collections.Generic.Dictionary<string, object>();
		temp.Add("s", goals[0]);
		temp.Add("d", goals[1]);
		temp.Add("t", goals[2]);
		temp.Add("q", goals[3]);
		temp.Add("p", goals[4]);
		temp.Add("h", goals[5]);
		temp.Add("l1Shots", totalShotsFired[0]);
		temp.Add("l2Shots", totalShotsFired[1]);
		temp.Add("l3Shots", totalShotsFired[2]);
    temp.Add("allTeamGoals", allTeamGoals);
    temp.Add("longestStreak", longestStreak);
    temp.Add("longestTeamStreak", longestTeamStreak);
    temp.Add("homeruns", homeruns);
    temp.Add("jams", jams);
    temp.Add("grandslams", grandslams);
    temp.Add("slamdunks", slamdunks);
    temp.Add("downtowns", downtowns);
    temp.Add("assists", assists);
		temp.Add("slams", slams);
		temp.Add("reversals", reversals);
		temp.Add("shotsOnBall", shotsOnBall);
		temp.Add("shotsHit", shotsHit);
		temp.Add("shotsMissed", shotsMissed);
    temp.Add("ballTackles", ballTackles);
    temp.Add("friendlyTackles", friendlyTackles);
		temp.Add("barriersMade", barriersMade);
		temp.Add("barriersDestroyed", barriersDestroyed);
		temp.Add("ownGoals", ownGoals);
    temp.Add("tackles", tackles);
    temp.Add("tackleds", tackleds);
		temp.Add("time", timePlayed);
		temp.Add("longest", longestMatch);
		temp.Add("winsL", wins[0]);
		temp.Add("winsR", wins[1]);
		temp.Add("lossesL", losses[0]);
		temp.Add("lossesR", losses[1]);
		temp.Add("tiesL", ties[0]);
		temp.Add("tiesR", ties[1]);
		return MiniJSON.Json.Serialize(temp);
	}


	//gets the player stat object from the Hashtable, and creates a new one if the player doesn't exist in table
	public static savedPlayerStats GetPlayerStatsByMode( string initials, int mode ) {
    // Null or empty initials map to the empty key with no mode suffix, so all modes share one
    // anonymous entry.
    if ( initials == null ) { initials = string.Empty; }
    string initialsKey = initials;
    if ( initials != string.Empty ) {
      initialsKey = initialsKey + allTimeStats.Instance().suffixes[mode];
      Debug.Log("loading initialsKey: " + initialsKey);
    }
		savedPlayerStats stats = null;

		// Stats are read from prefs only on the first request for a key; later requests return the
		// cached object.
		if (!allPlayerStats.ContainsKey(initialsKey)) {
			string jsonString = VideoballPrefs.GetString(initialsKey, string.Empty);

			// A missing or empty save gives a fresh object with all counters at zero; only a
			// non-empty string is parsed.
			if (jsonString==string.Empty) {
				stats = new savedPlayerStats();
			}
			else {
				stats = new savedPlayerStats();
				stats.FromJSON( jsonString );
			}

			allPlayerStats.Add(initialsKey, stats);
		}

		return (allPlayerStats[initialsKey] as savedPlayerStats);
	}

  public static savedPlayerStats GetPlayerStatsForCurrentMode( string initials ) {
    return GetPlayerStatsByMode( initials, allTimeStats.Instance().GetMode() );
  }

	public static void SavePlayerStats( string initials, savedPlayerStats stats ) {
    // Anonymous stats are never written to prefs. The key uses the current mode, so the caller
    // must pass stats loaded for that same mode.
    if ( initials == string.Empty || initials == null ) { return; }
    string initialsKey = initials;
    initialsKey = initialsKey + allTimeStats.Instance().suffixes[allTimeStats.Instance().GetMode()];
    Debug.Log("saving initialsKey: " + initialsKey);
		VideoballPrefs.SetString(initialsKey, stats.ToJSON());
	}

	public virtual int SafeGet(System.Collections.Generic.Dictionary<string, object> dict, string key){
		// A missing key gives 0. Convert.ToInt32 accepts whatever numeric type the JSON parser
		// produced.
		if (!dict.ContainsKey(key)) {
			return 0;
		}
		return System.Convert.ToInt32(dict[key]);
	}

	public virtual int TotalTime() {
		return timePlayed;
	}

	public virtual float AverageGameLength() {
		// For example, 600 seconds over 4 games gives 150. With no games it returns 0 so nothing
		// is divided by zero.
		return ((GamesPlayed() != 0)? (timePlayed * 1f / ((float)(GamesPlayed()))) : 0);
	}

	public virtual int TotalGoals() {
		int total = 0;
		for (int i = 0; i < goals.Length; i++) {
			total = total + goals[i];
		}
		return total;
	}

	public virtual int GetTotalShots() {
		int totalShots = 0;
		for (int i = 0; i < 3; i++) {
			totalShots = totalShots + totalShotsFired[i];
		}

		return totalShots;
	}

	public virtual float GetAccuracy() {
		// Gives a percentage from 0 to 100; for example, 3 hits and 1 miss give 75. With no shots
		// it returns 0.
		return (((shotsHit + shotsMissed) > 0)? (UnityScript.Lang.UnityBuiltins.parseFloat(shotsHit) / UnityScript.Lang.UnityBuiltins.parseFloat(shotsHit + shotsMissed) * 100f) : 0);
	}

  public virtual float PercentScoreContribution () {
    // Gives a ratio, not a percentage: 3 goals out of 12 team goals gives 0.25.
    return (allTeamGoals != 0)? (TotalGoals() * 1f / ((float)(allTeamGoals))) : 0;
  }

	public virtual int GamesPlayed() {
		// Games are counted only from recorded results, so a match with no win, loss or tie
		// recorded adds nothing.
		return TotalWins() + TotalLosses() + TotalTies();
	}

	public virtual int TotalWins() {
		return wins[0] + wins[1];
	}

	public virtual int TotalLosses() {
		return losses[0] + losses[1];
	}

	public virtual int TotalTies() {
		return ties[0] + ties[1];
	}

	public virtual int WinsFromLeft() {
		return wins[0];
	}

	public virtual int LossesFromLeft() {
		return losses[0];
	}

	public virtual int TiesFromLeft() {
		return ties[0];
	}

	public virtual int WinsFromRight() {
		return wins[1];
	}

	public virtual int LossesFromRight() {
		return losses[1];
	}

	public virtual int TiesFromRight() {
		return ties[1];
	}

	public static bool VerifyInitials( string initials ) {
		return ((initials!=null) && (initials!=string.Empty));
	}
}
