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


  public virtual void Awake () {
    // Cleared in both Awake and Start so placeholders show even if another script writes before
    // Start.
    ClearDisplay();
  }
  
  public virtual void Start () {
    ClearDisplay();
  }
  
  public virtual void Update () {
  
  }
  
  public virtual void DisplayPlayerStats ( string initials ) {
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
