/*
 * Fills the post-game stats screen. The parameterless ShowStats routes the request through
 * MessageSender in networked play and otherwise uses the local tracker's team stats. The string
 * overload rebuilds two team records and six individual records from serialized strings and
 * assigns players to teams. The array overload hides unused player rows, writes each team's
 * possession percentage, shows the stats and highlights MVPs.
 */
using UnityEngine;

[System.Serializable]
public class postGameStats : MonoBehaviour
{
	public TextMesh longestTeamStreak;
	public TextMesh longestIndividualStreak;
	public TextMesh ballsSpawned;
	public TextMesh averageBallLife;
	public individualStatsDisplay[] individualStatsDisplays;
	public teamStatsDisplay[] teamStatsDisplays;
	public MVPMarker mvpMarker;
	private individualStatsDisplay[] playerOrderedStatsDisplays;
	
	public postGameStats()
	{
		return;
	}
	public virtual void ShowStats()
	{
		if (Globals.UnetMultiplayer && null != MessageSender.Instance)
		{
			MessageSender.Instance.AttemptShowPostGameStats();
		}
		else
		{
			this.ShowStats(gameStatTracker.Instance.teamStats);
		}
		return;
	}
	
	public virtual void ShowStats(string[] teamStatsStrings, string[] individualStatsStrings)
	{
		int i = default(int);
		liveGameTeamStats[] teamStats = new liveGameTeamStats[2];
		for (i = 0; i < teamStats.Length; i++)
		{
			teamStats[i] = new liveGameTeamStats();
			teamStats[i].FromString(teamStatsStrings[i]);
		}
		liveGameIndividualStats[] stats = new liveGameIndividualStats[6];
		for (i = 0; i < stats.Length; i++)
		{
			stats[i] = new liveGameIndividualStats();
			stats[i].FromString(individualStatsStrings[i]);
		}
		// Each team gets numberOfPlayers / 2 slots; with 4 players, stats 0–1 go to the first team
		// and 2–3 to the second. Both string arrays are read in full (two and six entries),
		// whatever the player count.
		teamStats[0].individualStats = new liveGameIndividualStats[Globals.numberOfPlayers / 2];
		teamStats[1].individualStats = new liveGameIndividualStats[Globals.numberOfPlayers / 2];
		if (Globals.numberOfPlayers == 2)
		{
			teamStats[0].individualStats[0] = stats[0];
			teamStats[1].individualStats[0] = stats[1];
		}
		else
		{
			if (Globals.numberOfPlayers == 4)
			{
				teamStats[0].individualStats[0] = stats[0];
				teamStats[0].individualStats[1] = stats[1];
				teamStats[1].individualStats[0] = stats[2];
				teamStats[1].individualStats[1] = stats[3];
			}
			else
			{
				if (Globals.numberOfPlayers == 6)
				{
					teamStats[0].individualStats[0] = stats[0];
					teamStats[0].individualStats[1] = stats[1];
					teamStats[0].individualStats[2] = stats[2];
					teamStats[1].individualStats[0] = stats[3];
					teamStats[1].individualStats[1] = stats[4];
					teamStats[1].individualStats[2] = stats[5];
				}
			}
		}
		this.ShowStats(teamStats);
		return;
	}
	
	public virtual void ShowStats(liveGameTeamStats[] teamStats)
	{
		// Each team's display has three rows: 4 players hide row 2, 2 players hide rows 1 and 2,
		// and 6 players leave all rows shown.
		if (Globals.numberOfPlayers == 4)
		{
			this.teamStatsDisplays[0].individualStats[2].gameObject.SetActive(false);
			this.teamStatsDisplays[1].individualStats[2].gameObject.SetActive(false);
		}
		else
		{
			if (Globals.numberOfPlayers == 2)
			{
				this.teamStatsDisplays[0].individualStats[1].gameObject.SetActive(false);
				this.teamStatsDisplays[0].individualStats[2].gameObject.SetActive(false);
				this.teamStatsDisplays[1].individualStats[1].gameObject.SetActive(false);
				this.teamStatsDisplays[1].individualStats[2].gameObject.SetActive(false);
			}
		}
		for (int i = 0; i < teamStats.Length && i < this.teamStatsDisplays.Length; i++)
		{
			// The proportion is a fraction, so 0.4567 becomes "45.67%", with at most two decimals.
			this.teamStatsDisplays[i].possessionProportion.text = string.Format("{0:0.##}%", gameStatTracker.Instance.TeamPossessionProportion(i) * 100f);
			this.teamStatsDisplays[i].ShowStats(teamStats[i]);
		}
		this.mvpMarker.HighlightMVPs();
		return;
	}
	
	public virtual int PlayerOnWhichTeam(int playerNumber)
	{
		int team = 0;
		// Player numbers are 1-based, and a true entry in playersOnLeft means team 0.
		if (Globals.playersOnLeft[playerNumber - 1])
		{
			team = 0;
		}
		else
		{
			team = 1;
		}
		return team;
	}
	
	public virtual void Main()
	{
		return;
	}
}
