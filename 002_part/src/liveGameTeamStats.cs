/*
 * Holds one team's longest streak and ball possession time, and carries only those two through
 * JSON: ToString writes them, and FromString reads them back with liveGameIndividualStats' parsing
 * helpers.
 */
using System;
using System.Collections;
using System.Collections.Generic;

// One team's numbers for the current match. individualStats is filled where the stats are shown and does not travel.
[System.Serializable]
public class liveGameTeamStats {
	public liveGameIndividualStats[] individualStats;
	public float teamBallPossessionTime;
	public int longestStreak { get; private set; }

	/// <summary>
	/// Keeps the larger streak, so a shorter submission never lowers it.
	/// </summary>
	public virtual void SubmitStreak(streakTracker tracker) {
		longestStreak = Math.Max(longestStreak, tracker.streakLength);
	}

	public override string ToString() {
		IDictionary temp = new Dictionary<string, object>();
		temp.Add("teamBallPossessionTime", teamBallPossessionTime);
		temp.Add("longestStreak", longestStreak);
		return MiniJSON.Json.Serialize(temp);
	}

	public virtual void FromString(string json) {
		Dictionary<string, object> results = liveGameIndividualStats.ReadObject(json);
		if (results == null) {
			return;
		}
		// Convert.ToSingle takes whatever numeric type the parser returned; a missing key gives 0.
		teamBallPossessionTime = results.ContainsKey("teamBallPossessionTime") ? Convert.ToSingle(results["teamBallPossessionTime"]) : 0;
		longestStreak = liveGameIndividualStats.SafeGet(results, "longestStreak");
	}
}
