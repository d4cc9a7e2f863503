/*
 * Counts one player's match events: the Inc methods bump single counters, the arrays split tackles
 * and shots by index, and the Get methods total or derive figures from them. ToString writes every
 * field into a MiniJSON dictionary, private counters included, and FromString reads the same keys
 * back, so a client rebuilds the whole record. ReadObject, SafeGet and SafeGetArray are shared
 * with liveGameTeamStats for that parsing.
 */
using System;
using System.Collections;
using System.Collections.Generic;

// One player's numbers for the current match; ToString/FromString carry them as JSON to online clients.
[System.Serializable]
public class liveGameIndividualStats {
	public int playerNumber;
	public int team;
	public bool botControlled;
	public int[] tackledBy;
	public int[] tackledWho;
	public int[] totalShotsFired;
	public int ownGoals;

	/// <summary>
	/// Only the Inc methods, SubmitStreak and FromString change these, through the private setters.
	/// </summary>
	public int goalsScored { get; private set; }
	public int pointsScored { get; private set; }
	public int touchdowns { get; private set; }
	public int slamdunks { get; private set; }
	public int jams { get; private set; }
	public int homeruns { get; private set; }
	public int grandslams { get; private set; }
	public int downtowns { get; private set; }
	public int doubles { get; private set; }
	public int triples { get; private set; }
	public int longestStreak { get; private set; }
	public int assists { get; private set; }
	public int shotsOnBall { get; private set; }
	public int slams { get; private set; }
	public int reversalsExecuted { get; private set; }
	public int friendlyTackles { get; private set; }
	public int barriersMade { get; private set; }
	public int barriersDestroyed { get; private set; }
	public int ballTackles { get; private set; }
	private int shotsHit;
	private int shotsMissed;
	private int reversalsAllowed;
	private int dribbles;

	/// <summary>
	/// The arrays start at the same sizes FromString uses, 6, 6 and 3, so both paths give the same
	/// shapes.
	/// </summary>
	public liveGameIndividualStats() {
		tackledBy = new int[6];
		tackledWho = new int[6];
		totalShotsFired = new int[3];
	}

	/// <summary>
	/// Level is 1 to 3 and is stored at index level - 1; level 0 or 4 falls outside the array and
	/// throws.
	/// </summary>
	public virtual void IncShotsFired(int level) { totalShotsFired[level - 1]++; }
	public virtual void IncBarriersMade() { barriersMade++; }
	public virtual void IncFriendlyTackles() { friendlyTackles++; }
	public virtual void IncShotsOnBall() { shotsOnBall++; }
	public virtual void IncShotsHit() { shotsHit++; }
	public virtual void IncShotsMissed() { shotsMissed++; }
	public virtual void IncSlams() { slams++; }
	public virtual void IncReversalsExecuted() { reversalsExecuted++; }
	public virtual void IncReversalsAllowed() { reversalsAllowed++; }
	public virtual void IncBarriersDestroyed() { barriersDestroyed++; }
	public virtual void IncDoubles() { doubles++; }
	public virtual void IncTriples() { triples++; }
	public virtual void IncTouchdowns() { touchdowns++; }
	public virtual void IncGoalsScored() { goalsScored++; }
	public virtual void IncBallTackles() { ballTackles++; }
	public virtual void IncPointsScored(int points) { pointsScored += points; }

	// These return the new count, shown in the pop-up.
	public virtual int IncSlamdunks() { return ++slamdunks; }
	public virtual int IncAssists() { return ++assists; }
	public virtual int IncHomeruns() { return ++homeruns; }
	public virtual int IncDribbles() { return ++dribbles; }
	public virtual int IncJams() { return ++jams; }
	public virtual int IncDowntowns() { return ++downtowns; }
	public virtual int IncGrandSlams() { return ++grandslams; }

	/// <summary>
	/// Keeps the longest streak submitted; 5 then 3 leaves 5.
	/// </summary>
	public virtual void SubmitStreak(streakTracker tracker) {
		longestStreak = Math.Max(longestStreak, tracker.streakLength);
	}

	/// <summary>
	/// Times tackled and tackles made are totals over the six entries of tackledBy and tackledWho.
	/// </summary>
	public virtual int GetTimesTackled() { return Sum(tackledBy); }
	public virtual int GetTackles() { return Sum(tackledWho); }
	/// <summary>
	/// Shots fired across all three levels; {2, 1, 0} gives 3.
	/// </summary>
	public virtual int GetTotalShots() { return Sum(totalShotsFired); }

	public virtual float GetAccuracy() {
		// Percent of shots that hit, e.g. 3 hit and 1 missed gives 75; 0 with no shots counted.
		return ((shotsHit + shotsMissed) > 0) ? ((float)shotsHit / (float)(shotsHit + shotsMissed) * 100f) : 0;
	}

	private static int Sum(int[] values) {
		int total = 0;
		// A null array sums to 0.
		for (int i = 0; values != null && i < values.Length; i++) {
			total += values[i];
		}
		return total;
	}

	/// <summary>
	/// The keys here must match those FromString reads; a key renamed on one side reads back as 0.
	/// </summary>
	public override string ToString() {
		IDictionary temp = new Dictionary<string, object>();
		temp.Add("playerNumber", playerNumber);
		temp.Add("team", team);
		temp.Add("botControlled", botControlled);
		// The arrays go out as JSON lists, which SafeGetArray reads back.
		temp.Add("tackledBy", tackledBy);
		temp.Add("tackledWho", tackledWho);
		temp.Add("totalShotsFired", totalShotsFired);
		temp.Add("ownGoals", ownGoals);
		temp.Add("goalsScored", goalsScored);
		temp.Add("pointsScored", pointsScored);
		temp.Add("touchdowns", touchdowns);
		temp.Add("slamdunks", slamdunks);
		temp.Add("jams", jams);
		temp.Add("homeruns", homeruns);
		temp.Add("grandslams", grandslams);
		temp.Add("downtowns", downtowns);
		temp.Add("doubles", doubles);
		temp.Add("triples", triples);
		temp.Add("longestStreak", longestStreak);
		temp.Add("assists", assists);
		temp.Add("shotsOnBall", shotsOnBall);
		temp.Add("slams", slams);
		temp.Add("reversalsExecuted", reversalsExecuted);
		temp.Add("friendlyTackles", friendlyTackles);
		temp.Add("barriersMade", barriersMade);
		temp.Add("barriersDestroyed", barriersDestroyed);
		temp.Add("ballTackles", ballTackles);
		// The four private counters travel too, so GetAccuracy gives the same figure on the
		// receiving side.
		temp.Add("shotsHit", shotsHit);
		temp.Add("shotsMissed", shotsMissed);
		temp.Add("reversalsAllowed", reversalsAllowed);
		temp.Add("dribbles", dribbles);
		return MiniJSON.Json.Serialize(temp);
	}

	public virtual void FromString(string json) {
		Dictionary<string, object> results = ReadObject(json);
		// Text that does not parse to an object leaves every field as it was.
		if (results == null) {
			return;
		}
		// Missing keys read as 0.
		playerNumber = SafeGet(results, "playerNumber");
		team = SafeGet(results, "team");
		// An absent flag reads as false.
		botControlled = results.ContainsKey("botControlled") && Convert.ToBoolean(results["botControlled"]);
		// A shorter list leaves the tail at 0; a longer one is cut to 6.
		tackledBy = SafeGetArray(results, "tackledBy", 6);
		tackledWho = SafeGetArray(results, "tackledWho", 6);
		totalShotsFired = SafeGetArray(results, "totalShotsFired", 3);
		ownGoals = SafeGet(results, "ownGoals");
		goalsScored = SafeGet(results, "goalsScored");
		pointsScored = SafeGet(results, "pointsScored");
		touchdowns = SafeGet(results, "touchdowns");
		slamdunks = SafeGet(results, "slamdunks");
		jams = SafeGet(results, "jams");
		homeruns = SafeGet(results, "homeruns");
		grandslams = SafeGet(results, "grandslams");
		downtowns = SafeGet(results, "downtowns");
		doubles = SafeGet(results, "doubles");
		triples = SafeGet(results, "triples");
		longestStreak = SafeGet(results, "longestStreak");
		assists = SafeGet(results, "assists");
		shotsOnBall = SafeGet(results, "shotsOnBall");
		slams = SafeGet(results, "slams");
		reversalsExecuted = SafeGet(results, "reversalsExecuted");
		friendlyTackles = SafeGet(results, "friendlyTackles");
		barriersMade = SafeGet(results, "barriersMade");
		barriersDestroyed = SafeGet(results, "barriersDestroyed");
		ballTackles = SafeGet(results, "ballTackles");
		shotsHit = SafeGet(results, "shotsHit");
		shotsMissed = SafeGet(results, "shotsMissed");
		reversalsAllowed = SafeGet(results, "reversalsAllowed");
		dribbles = SafeGet(results, "dribbles");
	}

	// Json.Serialize(stats) wraps ToString() in a JSON string, so a string result is parsed once more.
	public static Dictionary<string, object> ReadObject(string json) {
		object parsed = MiniJSON.Json.Deserialize(json);
		// Any result that is not a dictionary, including a second parse that does not give one,
		// returns null.
		if (parsed is string) {
			parsed = MiniJSON.Json.Deserialize((string)parsed);
		}
		return parsed as Dictionary<string, object>;
	}

	public static int SafeGet(Dictionary<string, object> dict, string key) {
		// Convert.ToInt32 accepts whichever numeric type the parser produced; a value it cannot
		// convert throws.
		return dict.ContainsKey(key) ? Convert.ToInt32(dict[key]) : 0;
	}

	public static int[] SafeGetArray(Dictionary<string, object> dict, string key, int size) {
		int[] result = new int[size];
		// A value that is present but is not a list gives all zeros.
		IList list = dict.ContainsKey(key) ? dict[key] as IList : null;
		for (int i = 0; list != null && i < list.Count && i < size; i++) {
			result[i] = Convert.ToInt32(list[i]);
		}
		return result;
	}
}
