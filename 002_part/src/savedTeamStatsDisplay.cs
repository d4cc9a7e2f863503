using UnityEngine;

[System.Serializable]
public class savedTeamStatsDisplay : MonoBehaviour {
  public savedPlayerStatsDisplay[] playerStatsDisplays;
  public TextMesh teamName;
  public TextMesh totalGames;
  public TextMesh wins;
  public TextMesh losses;
  public TextMesh totalGoals;


  /// <summary>
  /// Builds the pair from the initials now shown on the first two player panels, so the array needs
  /// at least two entries.
  /// </summary>
  public virtual void DisplayTeamStats () {
    // The text on the panels is read, so a cleared panel's "---" is used as a name.
    string teamNameText = savedTeamStats.CreateTeamName(playerStatsDisplays[0].initialMesh.text, playerStatsDisplays[1].initialMesh.text);
    savedTeamStats teamStats = savedTeamStats.GetTeamStats(playerStatsDisplays[0].initialMesh.text, playerStatsDisplays[1].initialMesh.text);
    teamName.text = teamNameText;
    totalGames.text = (teamStats.wins + teamStats.losses + teamStats.ties).ToString();
    wins.text = teamStats.wins.ToString();
    losses.text = teamStats.losses.ToString();
    totalGoals.text = teamStats.goals.ToString();
  }

  public virtual void ClearTeamStat () {
    string EMPTY_TEXT = "---";
    teamName.text = EMPTY_TEXT;
    totalGames.text = EMPTY_TEXT;
    wins.text = EMPTY_TEXT;
    losses.text = EMPTY_TEXT;
    totalGoals.text = EMPTY_TEXT;
  }
}
