/*
 * Starts a match from a preset ruleset instead of the menus. Start reads the rules from a
 * GameObject named "ruleset" if it has a GameRuleset, or builds defaults. It then resets the
 * pre-game flags in Globals, loads the level additively, and pushes the time, ball and score
 * limits into timerScript, SetVariables and displayScores. It also writes the four-player team
 * layout that ship select normally sets. Finally it spawns the countdown object and destroys
 * itself.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;

[Serializable]
public class RulesSetup : MonoBehaviour
{
	public Transform countdownObj;
	
	private GameRuleset ruleset;
	
	public void Start()
	{
		GameObject rulesObj = GameObject.Find("ruleset");
		if(rulesObj)
			ruleset = rulesObj.GetComponent<GameRuleset>();
		// Destroy takes effect at the end of the frame, so the component read above stays usable
		// for the rest of Start.
		Destroy(rulesObj);
		
		// Fallback defaults are the "basic" level, a 300-second limit, 3 balls, a score limit of
		// 10 and no initials.
		if(!ruleset) {
			ruleset = new GameRuleset();
			ruleset.initials = null;
			ruleset.lvlName = "basic";
			ruleset.timeLimit = 300;
			ruleset.maxBalls = 3;
			ruleset.scoreLimit = 10;
		}

		//Set pre-game stuff up.
		Globals.GameEnd = false;
		Globals.RestartKillStuff = false;
		Globals.TitleScreen = false;
		Globals.CanMakeGameScreen = true;
		Globals.ShipSelect = true;
		Globals.ShipSelectLeftTeam = 0;
		Globals.ShipSelectRightTeam = 0;
		Globals.Paused = false;
		Globals.WhichSong = 3;
		Globals.FirstSpawn = true;
		Globals.MakeLevelSelectOnStart = false;
		Globals.ReadyCount = 0;
		Globals.EveryoneReadyButtonPress = false;
		Globals.PlayerCanNotCancel = false;
		Globals.ChallengeMode = false;
		Globals.NobodyMoveTeamSelect = false;

		MotherBrain.DisableAllBots();
		
		// Initials must hold at least four entries, one for each of players 1 to 4, while slots 5
		// and 6 are cleared in both branches.
		if(ruleset.initials != null)
		{
			Globals.SetPlayerInitials(1,ruleset.initials[0]);
			Globals.SetPlayerInitials(2,ruleset.initials[1]);
			Globals.SetPlayerInitials(3,ruleset.initials[2]);
			Globals.SetPlayerInitials(4,ruleset.initials[3]);
		}
		else
		{
			Globals.SetPlayerInitials(1,String.Empty);
			Globals.SetPlayerInitials(2,String.Empty);
			Globals.SetPlayerInitials(3,String.Empty);
			Globals.SetPlayerInitials(4,String.Empty);
		}
		
		Globals.SetPlayerInitials(5,String.Empty);
		Globals.SetPlayerInitials(6,String.Empty);
		
		String lvlName = ruleset.lvlName;
		
		Globals.CurrentLevelName = lvlName;
		Globals.CurrentLevelDisplayName = lvlName;
		Application.LoadLevelAdditive(lvlName);
		timerScript.Instance.SetStartTime(ruleset.timeLimit);
		
		SetVariables.TotalAsteroids = ruleset.maxBalls;
		
		displayScores.ScoreLimit = ruleset.scoreLimit;
		
		musicHandler.Instance.musicPuzzle = ruleset.bgm;
		
		// This must come after the three limits above are stored, because GetRulesText reads them
		// back from SetVariables, displayScores and timerScript rather than from the ruleset.
		Globals.CurrentRules = GetRulesText();
		
		//Now we set values that ship select typically sets.
		Globals.TempEnabledPlayersHold[0] = true;
		Globals.TempEnabledPlayersHold[1] = true;
		Globals.TempEnabledPlayersHold[2] = true;
		Globals.TempEnabledPlayersHold[3] = true;
		Globals.TempEnabledPlayersHold[4] = false;
		Globals.TempEnabledPlayersHold[5] = false;
		
		// Slots 0 to 3 map to players one to four, and -1 marks slots 4 and 5 as unused.
		Globals.WhichPlayerSlot[0] = 0;
		Globals.WhichPlayerSlot[1] = 1;
		Globals.WhichPlayerSlot[2] = 2;
		Globals.WhichPlayerSlot[3] = 3;
		Globals.WhichPlayerSlot[4] = -1;
		Globals.WhichPlayerSlot[5] = -1;
		
		// Players 1 and 2 go on the left team and 3 and 4 on the right, which matches the captain
		// lists and TempPlayersOnLeftHold below.
		Globals.P1Left = true;
		Globals.P2Left = true;
		Globals.P3Left = false;
		Globals.P4Left = false;
		
		// The lists are emptied first so the captains added next are not appended to entries left
		// from an earlier match.
		Globals.captainListLeft.length = 0;
		Globals.captainListRight.length = 0;
		Globals.captainListLeft.Add(1);
		Globals.captainListLeft.Add(2);
		Globals.captainListRight.Add(3);
		Globals.captainListRight.Add(4);
		
		// Entries start at index 1, with y 0 for the two left-team players and 1 for the right,
		// and x counting 1 and 2 within each team.
		Globals.PlayerOrder[1].x = 1;
		Globals.PlayerOrder[1].y = 0;
		Globals.PlayerOrder[2].x = 2;
		Globals.PlayerOrder[2].y = 0;
		Globals.PlayerOrder[3].x = 1;
		Globals.PlayerOrder[3].y = 1;
		Globals.PlayerOrder[4].x = 2;
		Globals.PlayerOrder[4].y = 1;
		
		Globals.TempPlayersOnLeftHold[0] = true;
		Globals.TempPlayersOnLeftHold[1] = true;
		Globals.TempPlayersOnLeftHold[2] = false;
		Globals.TempPlayersOnLeftHold[3] = false;
		Globals.TempPlayersOnLeftHold[4] = false;
		Globals.TempPlayersOnLeftHold[5] = false;
		
		Globals.numberOfPlayers = 4;
		
		Instantiate(countdownObj,Vector3.zero,Quaternion.identity);
		Destroy(this.gameObject);
	}
	
	/// <summary>
	/// Builds a comma-separated summary of the ball count, score limit and time limit. For example,
	/// 3 balls, a limit of 10 and 300 seconds give "3 " plus the balls word, then ", " plus the
	/// first-to word and " 10", then ", 300 " plus the seconds word.
	/// </summary>
	public static String GetRulesText()
	{
		String rules = null;
		
		// A ball count of zero or less is shown with the infinity sign.
		if(SetVariables.TotalAsteroids > 1)
			rules = SetVariables.TotalAsteroids + " " + LocalizationManager.Instance().GetLocalizedWordForKey("balls");
		else if(SetVariables.TotalAsteroids > 0)
			rules = "1 " + LocalizationManager.Instance().GetLocalizedWordForKey("balllower");
		else
			rules = "∞ " + LocalizationManager.Instance().GetLocalizedWordForKey("balls");
		
		if(displayScores.ScoreLimit > 0) //not infinity
			rules += ", " + LocalizationManager.Instance().GetLocalizedWordForKey("firstto") + " " + displayScores.ScoreLimit;
		
		if(!Single.IsInfinity(timerScript.startTime)) //not infinity
			rules += ", " + timerScript.startTime + " " + LocalizationManager.Instance().GetLocalizedWordForKey("seconds");
		
		// The endless word is added only when the score limit is exactly 0 and the time is
		// infinite.
		if(displayScores.ScoreLimit == 0 && Single.IsInfinity(timerScript.startTime))
			rules += ", " + LocalizationManager.Instance().GetLocalizedWordForKey("endless");
		
		return rules;
	}
}
