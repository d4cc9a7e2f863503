/*
 * Fills one player's stats panel once at Start, using the first layout whose check passes. A
 * bot-controlled player gets a localized bot description. No initials, or PaxMode, gives a random
 * localized greeting. An online game shows either a rating and record or blanks, depending on
 * ranking. Any other player gets saved stats for the current mode. ClearTextFields hides every
 * label and value before the bot and greeting layouts re-show only the goals field. Each frame,
 * the panel destroys itself once Globals.ShipSelect turns false.
 */
using UnityEngine;


//use localization to change word to rating
[System.Serializable]
public class pumpStatsScript : MonoBehaviour {
	
	public string[] greetingMessages;
		
	public TextMesh statRecord;
	public TextMesh statGoals;
	public TextMesh statJams;
	public TextMesh statDunks;
	public TextMesh statHomeruns;
	
	public GameObject statRecordLabel;
	public GameObject statGoalsLabel;
	public GameObject statJamsLabel;
	public GameObject statDunksLabel;
	public GameObject statHomerunsLabel;
	
	
	/// <summary>
	/// This is a 1-based player number, set by pumpStatsPopper before Start runs. The per-player
	/// arrays below are read at whichPlayer - 1, so player 1 uses slot 0.
	/// </summary>
	public int whichPlayer = 1;
	
	// Use this for initialization
	public virtual void  Start () {
		
		string playerInitials = Globals.GetPlayerInitials(whichPlayer);
		
		if(MotherBrain.IsBotControlled(whichPlayer))
		{
			// The bot check comes first, so a bot is described even when initials exist. The bot
			// type name is picked by this player's behavior index.
			string botType = MotherBrain.BotTypes()[MotherBrain.playerBehavior[whichPlayer - 1]] as string;
			ClearTextFields();
			statGoals.gameObject.SetActive(true);
			string botTypeKey = botType + "BotText";
			string botTypeDescription = LocalizationManager.Instance().GetLocalizedWordForKey(botTypeKey);
			// A lookup result equal to its own key is treated as a missing entry, and the shared
			// fallback key is used instead.
			if(botTypeDescription.Equals(botTypeKey))
				botTypeDescription = LocalizationManager.Instance().GetLocalizedWordForKey("MissingBotText");
			statGoals.text = botTypeDescription;
			
		}
		else if(playerInitials == string.Empty || playerInitials == null || SetVariables.PaxMode)
		{
			
			ClearTextFields();
			
			// With no greeting keys, the goals field stays hidden, as ClearTextFields left it.
			if(greetingMessages.Length > 0)
			{
				statGoals.gameObject.SetActive(true);
				// Integer Random.Range excludes its upper bound, so three messages give an index
				// of 0, 1 or 2. This picks again, replacing the greeting ClearTextFields already
				// set.
				statGoals.text = LocalizationManager.Instance().GetLocalizedWordForKey(greetingMessages[Random.Range(0, greetingMessages.Length)]);
			}
				
			
			
		}
		else if(Globals.UnetMultiplayer) 
		{
			statJamsLabel.SetActive(false);
			statDunksLabel.SetActive(false);
			statHomerunsLabel.SetActive(false);
			
			TextMesh labelMesh = null;
			// Ranked games reuse the goals row to show the rating and the record row to show
			// wins/losses. Unranked games blank both rows and hide the goals label.
			if(LeaderboardHub.bIsRanked)
			{
				statGoalsLabel.SetActive(true);
				// set the proper label for the localized language
				labelMesh = (TextMesh) statGoalsLabel.GetComponent(typeof(TextMesh));
				labelMesh.text = LocalizationManager.Instance().GetLocalizedWordForKey("rating");
				
				statRecord.text = AchievementsHub.PlayerWins[whichPlayer - 1] + "/" + AchievementsHub.PlayerLosses[whichPlayer - 1];
				statGoals.text = AchievementsHub.PlayerRating[whichPlayer-1] + "";
			}
			else
			{
				// set the proper label for the localized language
				labelMesh = (TextMesh) statRecordLabel.GetComponent(typeof(TextMesh));
				labelMesh.text = string.Empty;
				
				statGoalsLabel.SetActive(false);
				statRecord.text = string.Empty;
				statGoals.text = string.Empty;
			}
			
			statJams.text = string.Empty;
			statDunks.text = string.Empty;
			statHomeruns.text = string.Empty;
		}
		else
		{
			savedPlayerStats player = savedPlayerStats.GetPlayerStatsForCurrentMode(playerInitials);
		
			statRecord.text = player.TotalWins() + "/" + player.TotalLosses();
			// Ties are added only when nonzero, so the record reads 5/3 or 5/3/2.
			if(player.TotalTies() != 0)
				statRecord.text += "/" + player.TotalTies();
		
			statGoals.text = player.TotalGoals() + "";
			statJams.text = player.jams + "";
			statDunks.text = player.slamdunks + "";
			statHomeruns.text = player.homeruns + "";
		}
		
	}
	
	// Update is called once per frame
	public virtual void  Update () {
		if (Globals.ShipSelect == false)
		{
			Destroy(this.gameObject);
		}
	}
	
	public virtual void ClearTextFields()
	{
		
		statRecordLabel.SetActive(false);
		statGoalsLabel.SetActive(false);
		statJamsLabel.SetActive(false);
		statDunksLabel.SetActive(false);
		statHomerunsLabel.SetActive(false);
		
		statRecord.gameObject.SetActive(false);
		// With greetings set, the goals field stays visible and shows a random one. Otherwise it
		// is hidden.
		if(greetingMessages.Length > 0)
			statGoals.text = LocalizationManager.Instance().GetLocalizedWordForKey(greetingMessages[Random.Range(0, greetingMessages.Length)]);
		else
			statGoals.gameObject.SetActive(false);
		statJams.gameObject.SetActive(false);
		statDunks.gameObject.SetActive(false);
		statHomeruns.gameObject.SetActive(false);
	}

}
