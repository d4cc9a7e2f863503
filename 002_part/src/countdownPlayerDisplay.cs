/*
 * Fills one team-slot card on the countdown screen with a player's initials and captain graphic,
 * or hides the card when the slot has no player.
 */
using System;
using UnityEngine;

[Serializable]
public class countdownPlayerDisplay : MonoBehaviour {

    public bool leftTeam;
    public int whichPlayer = 1;
    public TextMesh initialsText;
    public renderCaptain playerGraphic;



	// Use this for initialization
	public virtual void Start () {
        int thisInt = Globals.GetEarlyPlayerNumberFromPlayerOnTeam(leftTeam, whichPlayer);
        // The card needs a nonzero player number within the player count and a slot within half
        // the players. With 5 players, integer division allows slots 1 and 2.
        if (thisInt <= Globals.numberOfPlayers && thisInt != 0 && whichPlayer <= Globals.numberOfPlayers / 2)
        {

            string thisInitials = Globals.GetPlayerInitials(thisInt);

            // Empty or missing initials fall back to a localized label built from the player
            // number.
            if (thisInitials == null || thisInitials == string.Empty)
            {
                string thisWord = LocalizationManager.Instance().GetLocalizedWordForKey("playerNumberFormat");
                thisInitials = string.Format(thisWord, thisInt.ToString());
            }

            initialsText.text = thisInitials;
            playerGraphic.SetPlayer(thisInt);
        }else{
            gameObject.SetActive(false);
        }
        
    }
}
