/*
 * Fills a team's results panel with its longest streak and each player's stats. In challenge mode
 * it hides some of these.
 */
using UnityEngine;

[System.Serializable]
public class teamStatsDisplay : MonoBehaviour {

	public TextMesh longestStreak;
	public TextMesh possessionProportion;
	public individualStatsDisplay[] individualStats;
	
	public void ShowStats(liveGameTeamStats stats) {
		int differentVariable = stats.individualStats[0].playerNumber;
		// && binds before ||, so any two-player game hides the streak. Otherwise it is hidden only
		// in single-slot challenge mode when the first player's slot is in the first half.
		if(Globals.ChallengeMode && arenaSelectMenu.arcadeSlotTwo == -1 && Globals.WhichPlayerSlot[differentVariable - 1] < Globals.numberOfPlayers / 2 || Globals.numberOfPlayers == 2)
		    longestStreak.gameObject.SetActive(false);
        else
            longestStreak.text = stats.longestStreak.ToString();
		
		// Stops at the shorter of the two arrays.
		for(int i = 0; i < stats.individualStats.Length && i < individualStats.Length; i++){
			int whichPlayerNum = stats.individualStats[i].playerNumber;
			if(Globals.ChallengeMode && arenaSelectMenu.arcadeSlotTwo == -1 
			   && Globals.WhichPlayerSlot[whichPlayerNum - 1] < Globals.numberOfPlayers / 2
			   && whichPlayerNum != arenaSelectMenu.arcadeSlotOne){
				individualStats[i].gameObject.SetActive(false);
				continue;
			}
			individualStats[i].ShowStats(stats.individualStats[i]);
		}
	}
}
