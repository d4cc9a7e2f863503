/*
 * Fills a set of TextMesh labels with one player's saved stats for the current mode, or with
 * dashes when cleared. Both showing and clearing also update the linked team panel.
 */
using UnityEngine;


[System.Serializable]
public class savedPlayerStatsDisplay : MonoBehaviour {
	public savedTeamStatsDisplay teamStat;
	public TextMesh initialMesh;
	public TextMesh totalGamesPlayed;
	public TextMesh wins;
	public TextMesh losses;
	public TextMesh totalShotsFired;
	public TextMesh longestStreak;
	public TextMesh totalGoals;
  public TextMesh favoriteSide;


  /// <summary>
  /// The display is cleared in both Awake and Start, so it begins blank.
  /// </summary>
  public virtual void Awake () {
    ClearDisplay();
  }
  
  public virtual void Start () {
    ClearDisplay();
  }
  
  public virtual void Update () {
  
  }
  
  public virtual void DisplayPlayerStats ( string initials ) {
    // Unknown initials get a new zeroed entry, so they show zeros rather than failing.
    savedPlayerStats stats = savedPlayerStats.GetPlayerStatsForCurrentMode(initials);
    initialMesh.text = initials;
    totalGamesPlayed.text = stats.GamesPlayed().ToString();
    wins.text = stats.TotalWins().ToString();
    losses.text = stats.TotalLosses().ToString();
    totalShotsFired.text = stats.GetTotalShots().ToString();
    longestStreak.text = stats.longestStreak.ToString();
    totalGoals.text = stats.TotalGoals().ToString();
    // The side with more games played; sides are named as in allTimeStats (west is left).
    int leftGames = stats.WinsFromLeft() + stats.LossesFromLeft() + stats.TiesFromLeft();
    // Ties go to West. For example, 3 left games out of 5 gives 3 >= 2, so West; with no games it
    // shows West.
    favoriteSide.text = leftGames >= stats.GamesPlayed() - leftGames ? "West" : "East";
    // The team panel pairs the initials shown on both player panels.
    teamStat.DisplayTeamStats();
  }
  
  public virtual void ClearDisplay () {
    string EMPTY_TEXT = "---";
    initialMesh.text = EMPTY_TEXT;
    wins.text = EMPTY_TEXT;
    losses.text = EMPTY_TEXT;
    longestStreak.text = EMPTY_TEXT;
    totalGamesPlayed.text = EMPTY_TEXT;
    totalGoals.text = EMPTY_TEXT;
    favoriteSide.text = EMPTY_TEXT;
    teamStat.ClearTeamStat();
  }
}
