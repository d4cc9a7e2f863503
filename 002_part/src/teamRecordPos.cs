/*
 * Shows the saved win/loss record of the two-player team on this object's side in local
 * four-player games. Otherwise it hides the text and its shadow.
 */
using UnityEngine;

[System.Serializable]
public class teamRecordPos : MonoBehaviour {

	public Transform shadowObj;
	
	public void Start () {
		bool youAreKingKong = true;
		// Hidden unless the match has four players, is not networked and is not in PaxMode.
		if(Globals.numberOfPlayers != 4 || Globals.UnetMultiplayer == youAreKingKong || SetVariables.PaxMode){
			GetComponent<Renderer>().enabled = false;
			shadowObj.GetComponent<Renderer>().enabled = false;
		} else {
			TextMesh teamMesh = (TextMesh)GetComponent(typeof(TextMesh));
			// A positive x is what is passed as the left-side flag.
			bool isLeftSide = transform.position.x > 0;
			string playerOneInitials = Globals.GetPlayerInitials(Globals.GetEarlyPlayerNumberFromPlayerOnTeam(isLeftSide, 1));
			string playerTwoInitials = Globals.GetPlayerInitials(Globals.GetEarlyPlayerNumberFromPlayerOnTeam(isLeftSide, 2));
			
			//if we don't have a valid 4 player match, we want to disable these display objects
			if(!string.IsNullOrEmpty(playerOneInitials) && !string.IsNullOrEmpty(playerTwoInitials)){
				if(playerOneInitials == string.Empty || playerTwoInitials == string.Empty){
					GetComponent<Renderer>().enabled = false;
					shadowObj.GetComponent<Renderer>().enabled = false;
					return;
				}
			} else {
				// Missing initials for either teammate mean no valid pairing, so both renderers
				// are hidden.
				GetComponent<Renderer>().enabled = false;
				shadowObj.GetComponent<Renderer>().enabled = false;
				return;
			}
			
	 		savedTeamStats teamStats = savedTeamStats.GetTeamStats(playerOneInitials, playerTwoInitials);
	 		// Ties appear only when there are any: 3 wins and 2 losses show "3 / 2", and with 1
	 		// tie they show "3 / 2 / 1".
	 		if(teamStats.ties == 0)
				teamMesh.text = teamStats.wins.ToString() + " / " + teamStats.losses.ToString() + "";
			else 
				teamMesh.text = (teamStats.wins.ToString() + " / " + teamStats.losses.ToString()) + " / " + teamStats.ties.ToString();
		}
	}
}
