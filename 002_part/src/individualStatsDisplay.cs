/// <summary>
/// Writes one player's liveGameIndividualStats into the panel's TextMesh labels, one label per
/// counter. ShowStats needs a non-null stats object and every label assigned.
/// </summary>
[System.Serializable]
public class individualStatsDisplay : UnityEngine.MonoBehaviour
{
	public UnityEngine.TextMesh playerName;
	
	public UnityEngine.TextMesh goalsScored;
	
	public UnityEngine.TextMesh pointsScored;
	
	public UnityEngine.TextMesh touchdowns;
	
	public UnityEngine.TextMesh slamDunks;
	
	public UnityEngine.TextMesh jams;
	
	public UnityEngine.TextMesh homeruns;
	
	public UnityEngine.TextMesh grandslams;
	
	public UnityEngine.TextMesh downtowns;
	
	public UnityEngine.TextMesh doubles;
	
	public UnityEngine.TextMesh triples;
	
	public UnityEngine.TextMesh longestStreak;
	
	public UnityEngine.TextMesh assists;
	
	public UnityEngine.TextMesh ownGoals;
	
	public UnityEngine.TextMesh totalShotsFired;
	
	public UnityEngine.TextMesh shotsOnBall;
	
	public UnityEngine.TextMesh level1Shots;
	
	public UnityEngine.TextMesh level2Shots;
	
	public UnityEngine.TextMesh level3Shots;
	
	public UnityEngine.TextMesh slams;
	
	public UnityEngine.TextMesh counters;
	
	public UnityEngine.TextMesh accuracy;
	
	public UnityEngine.TextMesh tacklesMade;
	
	public UnityEngine.TextMesh tacklesReceived;
	
	public UnityEngine.TextMesh friendlyTackles;
	
	public UnityEngine.TextMesh tackledByBall;
	
	public UnityEngine.TextMesh barriersMade;
	
	public UnityEngine.TextMesh barriersDestroyed;
	
	public int whichPlayer = 1;
	
	public virtual void ShowStats(liveGameIndividualStats stats)
	{
		// The name label is cleared here, not filled from stats.
		this.playerName.text = string.Empty;
		this.whichPlayer = stats.playerNumber;
		this.goalsScored.text = stats.goalsScored.ToString();
		this.pointsScored.text = stats.pointsScored.ToString();
		this.touchdowns.text = stats.touchdowns.ToString();
		this.slamDunks.text = stats.slamdunks.ToString();
		this.jams.text = stats.jams.ToString();
		this.homeruns.text = stats.homeruns.ToString();
		this.grandslams.text = stats.grandslams.ToString();
		this.downtowns.text = stats.downtowns.ToString();
		this.doubles.text = stats.doubles.ToString();
		this.triples.text = stats.triples.ToString();
		this.longestStreak.text = stats.longestStreak.ToString();
		// Assists and friendly tackles are shown only when Globals.numberOfPlayers is above 2.
		// With 2 players the labels are blank instead of reading 0.
		if (Globals.numberOfPlayers > 2) {
			this.assists.text = stats.assists.ToString();
		} else {
			this.assists.text = string.Empty;
		}
		this.ownGoals.text = stats.ownGoals.ToString();
		// The total comes from GetTotalShots, while the three level labels read totalShotsFired
		// slots 0 to 2 directly, so that array needs at least three entries.
		this.totalShotsFired.text = stats.GetTotalShots().ToString();
		this.shotsOnBall.text = stats.shotsOnBall.ToString();
		this.level1Shots.text = stats.totalShotsFired[0].ToString();
		this.level2Shots.text = stats.totalShotsFired[1].ToString();
		this.level3Shots.text = stats.totalShotsFired[2].ToString();
		this.slams.text = stats.slams.ToString();
		this.counters.text = stats.reversalsExecuted.ToString();
		float acc = stats.GetAccuracy();
		// Exactly 100 prints as "100%" with no decimals. Any other value uses two decimals, so
		// 66.666 gives "66.67%". Both forms follow the current culture's decimal separator.
		if (acc == 100) {
			this.accuracy.text = acc.ToString() + "%";
		} else {
			this.accuracy.text = acc.ToString("F2") + "%";
		}
		// Tackles made and received come from stats methods rather than fields.
		this.tacklesMade.text = stats.GetTackles().ToString();
		this.tacklesReceived.text = stats.GetTimesTackled().ToString();
		if (Globals.numberOfPlayers > 2) {
			this.friendlyTackles.text = stats.friendlyTackles.ToString();
		} else {
			this.friendlyTackles.text = string.Empty;
		}
		this.barriersMade.text = stats.barriersMade.ToString();
		this.barriersDestroyed.text = stats.barriersDestroyed.ToString();
		this.tackledByBall.text = stats.ballTackles.ToString();
	}
}
