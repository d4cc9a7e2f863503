/*
 * Shows the saved wins and losses of the team chosen by leftTeam, but only in four-player games.
 */
using UnityEngine;

[System.Serializable]
public class teamWinLoss : MonoBehaviour {
    public TextMesh winDisplay;
    public TextMesh lossDisplay;
    public bool leftTeam = false;

    public void Start()
    {
		ShowWinLoss ();
	}


    public void ShowWinLoss()
    {
        if(Globals.numberOfPlayers == 4)
        {
			string player1initials = Globals.GetPlayerInitials(Globals.GetEarlyPlayerNumberFromPlayerOnTeam(leftTeam, 1));
			string player2initials = Globals.GetPlayerInitials(Globals.GetEarlyPlayerNumberFromPlayerOnTeam(leftTeam, 2));
			savedTeamStats teamStats = savedTeamStats.GetTeamStats(player1initials, player2initials);
			winDisplay.text = teamStats.wins.ToString ();
			lossDisplay.text = teamStats.losses.ToString ();
        } else
        {
            // In any other player count the whole display is turned off.
            this.gameObject.SetActive(false);
        }
  
    }
}
