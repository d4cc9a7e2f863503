/*
 * Fills the stats table for one set of initials, one column per mode index from 0 to 3, using
 * savedPlayerStats for that mode. It shows the stats panel and hides the all-time table and the
 * online marker by name. A best-friend line comes from savedTeamStats. Mode 0 is treated as solo,
 * so its team-only cells are left blank. Every TextMesh array needs at least four entries.
 */
using UnityEngine;

// Single default stats table
[System.Serializable]
public class recordsInitialDisplay : MonoBehaviour {
		
	public Transform myInfoStrip;
	public TextMesh initialsText;
	public TextMesh[] gamesPlayed;
	public TextMesh[] winsLossesTies;
	public TextMesh[] winsLossesTiesFromLeft;
	public TextMesh[] winsLossesTiesFromRight;
	public TextMesh[] timeInGame;
	public TextMesh[] avgGameLength;
	public TextMesh[] longestGame;
	public TextMesh[] avgGoalsPerGame;
	public TextMesh[] percentTeamGoals;
	public TextMesh[] totalGoals;
	public TextMesh[] slamDunks;
	public TextMesh[] jams;
	public TextMesh[] homeRuns;
	public TextMesh[] downtowns;
	public TextMesh[] grandSlams;
	public TextMesh[] doubles;
	public TextMesh[] triples;
	public TextMesh[] bestStreak;
	public TextMesh[] teamStreak;
	public TextMesh[] assists;
	public TextMesh[] ownGoals;
	public TextMesh[] totalShots;
	public TextMesh[] shotsOnBall;
	public TextMesh[] lvl1Shots;
	public TextMesh[] lvl2Shots;
	public TextMesh[] lvl3Shots;
	public TextMesh[] slams;
	public TextMesh[] reversals;
	public TextMesh[] accuracy;
	public TextMesh[] tackles;
	public TextMesh[] tackled;
	public TextMesh[] friendlyTackles;
	public TextMesh[] touchedBall;
	public TextMesh[] barriersMade;
	public TextMesh[] barriersDestroyed;
	public TextMesh bestFriend;
	public Transform online;
	
	public recordsInitialDisplay() {
		
	}

	public virtual void  DisplayStats( string initials) {
		
		GameObject.Find("recordsStats(Clone)").SetActiveRecursively(true);
		GameObject.Find("recordsAll").SetActive(false);
		online.gameObject.SetActive(false);
		
		initialsText.text = initials;
		// The team record is fetched even when no best friend is found, but it is only read when
		// bestFriendInitial is non-empty.
		string bestFriendInitial = savedTeamStats.GetBestFriend(initials);
		savedTeamStats bestFriendStats = savedTeamStats.GetTeamStats(initials, bestFriendInitial);
		
		if(bestFriendInitial != string.Empty)
			bestFriend.text = bestFriendInitial + " (" + bestFriendStats.wins + "/" + bestFriendStats.losses + "/" + bestFriendStats.ties + ")";
		else
			bestFriend.text = string.Empty;
		
		for(int i = 0; i < 4; i++) {
			savedPlayerStats player = savedPlayerStats.GetPlayerStatsByMode(initials, i);
			// Games played is the sum of wins, losses and ties, rather than a stored count.
			gamesPlayed[i].text = (player.TotalWins() + player.TotalLosses() + player.TotalTies()).ToString();
			winsLossesTies[i].text = player.TotalWins() + "/" + player.TotalLosses() + "/" + player.TotalTies();
			winsLossesTiesFromLeft[i].text = player.WinsFromLeft() + "/" + player.LossesFromLeft() + "/" + player.TiesFromLeft();
			winsLossesTiesFromRight[i].text = player.WinsFromRight() + "/" + player.LossesFromRight() + "/" + player.TiesFromRight();
			
			// For example, 7384 s gives 2 h (7384/3600), 3 min (123 % 60) and 4 s, shown as
			// 02h03m04s.
			int seconds = player.timePlayed % 60;
			int minutes = (player.timePlayed / 60) % 60;
			int hours = player.timePlayed / 3600;
			timeInGame[i].text = hours.ToString("00") + "h" + minutes.ToString("00") + "m" + seconds.ToString("00") + "s";
			
			
			// The zero check avoids dividing by zero when no games were played. Both averages use
			// integer division, so 250 s over 3 games shows 83 s and 7 goals over 3 games shows 2.
			if(player.TotalWins() + player.TotalLosses() + player.TotalTies() != 0) {
				avgGameLength[i].text = player.timePlayed / (player.TotalWins() + player.TotalLosses() + player.TotalTies()) + " s";
				avgGoalsPerGame[i].text = player.TotalGoals() / (player.TotalWins() + player.TotalLosses() + player.TotalTies()) + "";
				
			} else {
				avgGameLength[i].text = 0 + " s";
				avgGoalsPerGame[i].text = 0 + "";
			}
			
			longestGame[i].text = player.longestMatch + " s";
			
			//No percent team goals and team streak and assists and friendly tackles if solo
			if(i == 0) {
				percentTeamGoals[i].text = string.Empty;
				teamStreak[i].text = string.Empty;
				assists[i].text = string.Empty;
				friendlyTackles[i].text = string.Empty;
			} else {
				// The contribution is multiplied by 100 with two decimals, so 0.4 shows as 40.00%.
				percentTeamGoals[i].text = (player.PercentScoreContribution() * 100).ToString("F2") + "%";
				assists[i].text = player.assists.ToString();
				friendlyTackles[i].text = player.friendlyTackles.ToString();
				teamStreak[i].text = player.longestTeamStreak.ToString();
			}
				
			totalGoals[i].text = player.TotalGoals().ToString();
			slamDunks[i].text = player.slamdunks.ToString();
			jams[i].text = player.jams.ToString();
			homeRuns[i].text = player.homeruns.ToString();
			downtowns[i].text = player.downtowns.ToString();
			grandSlams[i].text = player.grandslams.ToString();
			// Goals at index 2 show as doubles and index 3 as triples. Shot levels below read
			// totalShotsFired indices 0 to 2.
			doubles[i].text = player.goals[2].ToString();
			triples[i].text = player.goals[3].ToString();
			bestStreak[i].text = player.longestStreak.ToString();
			ownGoals[i].text = player.ownGoals.ToString();
			totalShots[i].text = player.GetTotalShots().ToString();
			shotsOnBall[i].text = player.shotsOnBall.ToString();
			lvl1Shots[i].text = player.totalShotsFired[0].ToString();
			lvl2Shots[i].text = player.totalShotsFired[1].ToString();
			lvl3Shots[i].text = player.totalShotsFired[2].ToString();
			slams[i].text = player.slams.ToString();	
			reversals[i].text = player.reversals.ToString();
			// Accuracy is formatted to two decimals with a percent sign added, and used as
			// returned with no scaling here.
			accuracy[i].text = player.GetAccuracy().ToString("F2") + "%";
			tackles[i].text = player.tackles.ToString();
			tackled[i].text = player.tackleds.ToString();
			touchedBall[i].text = player.ballTackles.ToString();
			barriersMade[i].text = player.barriersMade.ToString();
			barriersDestroyed[i].text = player.barriersDestroyed.ToString();
		}
		
	
	
		
		
	}


}
