/*
 * Runs the match clock on this TextMesh. It counts down from startTime, or up from 0 when the
 * start time is infinite, and keeps the shared time in static fields. When a countdown reaches 0
 * or forceEnd is set, Update freezes the game with timeScale 0. It then steps through an end
 * sequence timed in unscaled seconds: smash sound and explosion, jingle, splash and stats, a voice
 * sound, then the end-of-game strip. The last step calls EndOfGameStatTrack, which writes player,
 * team, all-time, leaderboard and achievement records.
 */
using System;
using Boo;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript;
using UnityScript.Lang;

[Serializable]
public class timerScript : UnityEngine.MonoBehaviour
{
	[NonSerialized]
	public static float startTime = 180;

	private float postTimeCount;

	private bool playedThatsSFX;

	[NonSerialized]
	public static float myTime = 180;

	public Transform gameObjPrefab;

	public Transform gameSplash;

	public postGameStats postGameStatsPrefab;

	private postGameStats pgs;

	public wobbleGeneral wobbleScript;

	public AudioClip endGameMusic;

	public Transform timerCountdownObj;

	public bool canMakeCountdown = true;

	private int prevMyTimeInt;

	private TextMesh tm;

	/// <summary>
	/// Guards the freeze and the explosion so they run once per end. It is re-armed only in frames
	/// where timeScale is back at 1.
	/// </summary>
	private bool canEnd = true;

	private bool countUp;

	[NonSerialized]
	public static bool forceEnd;

	[NonSerialized]
	public static timerScript Instance;

	[NonSerialized]
	public static bool madeSplash;

	private bool didJingle;

	private bool didSmashSound;

	[NonSerialized]
	public static bool countUpCopy;

	private AudioClip endGameJingle;

	private AudioClip finalSmash;

	public float endSplashDelayTime;

	/// <summary>
	/// Seconds of match time between calls to Resources.UnloadUnusedAssets; currentIntervals counts
	/// which multiple comes next.
	/// </summary>
	public float unloadUnusedAssetsInterval = 1800;

	public int currentIntervals = 1;

	public virtual void Awake()
	{
		timerScript.Instance = this;
		if (!this.tm)
		{
			this.tm = (TextMesh)this.gameObject.GetComponent(typeof(TextMesh));
		}
	}

	// Use this for initialization
	public virtual void Start()
	{
		this.endGameJingle = SfxManager.Instance().endGameJingle;
		this.finalSmash = SfxManager.Instance().finalSmash;
	}

	public virtual float HowLongWasMatch()
	{
		// Countdown matches report the time used, e.g. startTime 180 and myTime 45 give 135.
		// Count-up matches report myTime itself.
		return (!this.countUp) ? (timerScript.startTime - timerScript.myTime) : timerScript.myTime;
	}

	// Update is called once per frame
	public virtual void Update()
	{
		timerScript.countUpCopy = this.countUp;
		if (!this.tm)
		{
			this.tm = (TextMesh)this.gameObject.GetComponent(typeof(TextMesh));
		}
		if (UnityEngine.Time.timeScale == 1)
		{
			this.canEnd = true;
		}
		if (this.countUp)
		{
			if (!Globals.TitleScreen && !Globals.GameEnd && !Globals.ShipSelect)
			{
				timerScript.myTime += UnityEngine.Time.deltaTime;
				this.tm.text = UnityEngine.Mathf.FloorToInt(timerScript.myTime).ToString();
			}
		}
		else
		{
			if (!Globals.TitleScreen && !Globals.GameEnd && !Globals.ShipSelect)
			{
				timerScript.myTime -= 1 * UnityEngine.Time.deltaTime;
				// Wobble strength grows near the end: 0.12 from 10 seconds and 0.2 from 5.
				if (timerScript.myTime <= 5)
				{
					this.wobbleScript.amount = 0.2f;
				}
				else if (timerScript.myTime <= 10)
				{
					this.wobbleScript.amount = 0.12f;
				}
			}
			// The gap between 8 and 9 keeps the latch from flipping back and forth. It is cleared
			// once per approach to the end and only prints a message.
			if (timerScript.myTime <= 8 && timerScript.myTime > 0 && this.canMakeCountdown)
			{
				MonoBehaviour.print("just instantiated a countdown object");
				this.canMakeCountdown = false;
			}
			if (timerScript.myTime > 9 && !this.canMakeCountdown)
			{
				this.canMakeCountdown = true;
			}
		}
		// The end fires for an expired countdown outside ship select, or in either mode whenever
		// forceEnd is set.
		if ((!(timerScript.myTime > 0) && !this.countUp && !Globals.ShipSelect) || timerScript.forceEnd)
		{
			// canEnd is cleared here and set again only in a frame with timeScale 1, so while time
			// stays frozen the explosion spawns once.
			if (this.canEnd)
			{
				if (!this.didSmashSound)
				{
					this.didSmashSound = true;
					musicHandler.Instance.GetComponent<AudioSource>().Pause();
					UnityEngine.AudioSource.PlayClipAtPoint(this.finalSmash, UnityEngine.Vector3.zero, SfxManager.GetSoundVolume());
				}
				UnityEngine.Time.timeScale = 0;
				GameObject poolObj = ObjectPool.current.GetPoolObj("Explodestroid");
				poolObj.transform.position = this.transform.position;
				poolObj.transform.rotation = UnityEngine.Quaternion.identity;
				poolObj.SetActiveRecursively(true);
				this.canEnd = false;
			}
			// Clamping to exactly 0 lets the equality test below recognise the expired countdown,
			// which a frame's overshoot would leave negative.
			if (!(timerScript.myTime > 0))
			{
				timerScript.myTime = 0;
			}
		}
		if ((timerScript.myTime == 0 && !this.countUp && !Globals.ShipSelect) || timerScript.forceEnd)
		{
			// Unscaled time is needed because timeScale is 0 for the whole sequence. Steps fire at
			// endSplashDelayTime and at +1.35, +4.45 and +6.15 seconds, and each has its own flag
			// so it runs once.
			this.postTimeCount += UnityEngine.Time.unscaledDeltaTime;
			if (this.postTimeCount > this.endSplashDelayTime && !this.didJingle)
			{
				this.didJingle = true;
				UnityEngine.Time.timeScale = 1;
				UnityEngine.AudioSource.PlayClipAtPoint(this.endGameJingle, UnityEngine.Vector3.zero, SfxManager.GetMusicVolume());
				UnityEngine.Time.timeScale = 0;
			}
			// madeSplash is static and is not cleared in this class, so the splash and stats
			// object are made once unless other code resets it.
			if (!timerScript.madeSplash && this.postTimeCount > this.endSplashDelayTime + 1.35f)
			{
				timerScript.madeSplash = true;
				UnityEngine.Object.Instantiate(this.gameSplash, UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity);
				MonoBehaviour.print("just made game splash");
				this.pgs = UnityEngine.Object.Instantiate<postGameStats>(this.postGameStatsPrefab);
			}
			if (this.postTimeCount > this.endSplashDelayTime + 4.45f && !this.playedThatsSFX)
			{
				this.playedThatsSFX = true;
				UnityEngine.Time.timeScale = 1;
				SfxManager.PlayRandomThatsVideoball();
				UnityEngine.Time.timeScale = 0;
			}
			// The final step waits for Globals.CanMakeGameScreen and clears it, then resets the
			// per-end sound flags and the counter. It moves the stats object to y = 0 and parents
			// it under the new strip before recording stats.
			if (this.postTimeCount > this.endSplashDelayTime + 6.15f && Globals.CanMakeGameScreen)
			{
				this.didJingle = false;
				this.playedThatsSFX = false;
				this.didSmashSound = false;
				Globals.CanMakeGameScreen = false;
				this.postTimeCount = 0;
				Transform obj = (Transform)UnityEngine.Object.Instantiate(this.gameObjPrefab, UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity);
				MonoBehaviour.print("just instantiated game strip");
				gameObjScript gameObjScript = (gameObjScript)obj.GetComponent(typeof(gameObjScript));
				this.pgs.transform.position = new UnityEngine.Vector3(this.pgs.transform.position.x, 0, this.pgs.transform.position.z);
				this.pgs.transform.parent = obj.transform;
				this.pgs.ShowStats();
				gameObjScript.postGameStats = this.pgs.transform;
				this.EndOfGameStatTrack();
			}
		}
		// While the game screen may not be made, the post-end counter is held at 0, so the
		// sequence only advances while the flag is set.
		if (!Globals.CanMakeGameScreen)
		{
			this.postTimeCount = 0;
		}
		int num = UnityEngine.Mathf.FloorToInt(timerScript.myTime);
		// Whole seconds are shown when counting up, at 10 or more, or at 0. Below 10 a countdown
		// shows one decimal, e.g. 7.46 shows as 7.5 while 12.7 shows as 12.
		this.tm.text = (this.countUp || timerScript.myTime >= 10 || timerScript.myTime <= 0) ? num.ToString() : string.Format("{0:f1}", timerScript.myTime);
		// Each change of whole second reloads amountTemp from the current wobble amount.
		if (num != this.prevMyTimeInt)
		{
			this.wobbleScript.amountTemp = this.wobbleScript.amount;
		}
		// With the default of 1800, assets are unloaded once the match passes 1800 seconds, again
		// past 3600, and so on. Ship select suppresses this unless the end is forced.
		if (this.HowLongWasMatch() > this.unloadUnusedAssetsInterval * (float)this.currentIntervals && (!Globals.ShipSelect || timerScript.forceEnd))
		{
			DebugText.Instance.Text(RuntimeServices.op_Addition(RuntimeServices.op_Addition(">", this.unloadUnusedAssetsInterval * (float)this.currentIntervals), "s - unloading unused assets"));
			this.currentIntervals++;
			Resources.UnloadUnusedAssets();
		}
		this.prevMyTimeInt = num;
	}

	public virtual void EndOfGameStatTrack()
	{
		bool flag = true;
		// All-bot matches record nothing.
		if (MotherBrain.IsAllBotMatch())
		{
			return;
		}
		// Online leaderboards get the winning side only, so a tie sends no update.
		if (Globals.UnetMultiplayer == flag)
		{
			if (displayScores.P1Score > displayScores.P2Score)
			{
				LeaderboardHub.UpdateLeaderboard(LeaderboardHub.OnlineLeaderboardsGameState.LEFT_PLAYER_WON);
			}
			else if (displayScores.P1Score < displayScores.P2Score)
			{
				LeaderboardHub.UpdateLeaderboard(LeaderboardHub.OnlineLeaderboardsGameState.RIGHT_PLAYER_WON);
			}
		}
		if (AchievementsHub.bInOnlineGame)
		{
			AchievementsHub.bInOnlineGame = false;
		}
		// Each of the six player slots is credited by its side: team goals, then a win, tie or
		// loss from that side's view. Time played and longest match are updated too, and the stats
		// are saved under the player's initials.
		for (int i = 0; i < 6; i++)
		{
			savedPlayerStats playerStatsForCurrentMode = savedPlayerStats.GetPlayerStatsForCurrentMode(Globals.GetPlayerInitials(i + 1));
			if (Globals.playersOnLeft[i])
			{
				playerStatsForCurrentMode.allTeamGoals = playerStatsForCurrentMode.allTeamGoals + displayScores.P1Score;
				if (displayScores.P1Score > displayScores.P2Score)
				{
					playerStatsForCurrentMode.IncWins(true);
				}
				else if (displayScores.P1Score == displayScores.P2Score)
				{
					playerStatsForCurrentMode.IncTies(true);
				}
				else
				{
					playerStatsForCurrentMode.IncLosses(true);
				}
			}
			else
			{
				playerStatsForCurrentMode.allTeamGoals = playerStatsForCurrentMode.allTeamGoals + displayScores.P2Score;
				if (displayScores.P2Score > displayScores.P1Score)
				{
					playerStatsForCurrentMode.IncWins(false);
				}
				else if (displayScores.P1Score == displayScores.P2Score)
				{
					playerStatsForCurrentMode.IncTies(false);
				}
				else
				{
					playerStatsForCurrentMode.IncLosses(false);
				}
			}
			playerStatsForCurrentMode.timePlayed = (int)(playerStatsForCurrentMode.timePlayed + this.HowLongWasMatch());
			if (this.HowLongWasMatch() > playerStatsForCurrentMode.longestMatch)
			{
				playerStatsForCurrentMode.longestMatch = (int)this.HowLongWasMatch();
			}
			savedPlayerStats.SavePlayerStats(Globals.GetPlayerInitials(i + 1), playerStatsForCurrentMode);
		}
		// Team records are kept only for four-player matches, pairing the first two players on
		// each side. Both pairs get a game, then either wins and losses or ties.
		if (Globals.numberOfPlayers == 4)
		{
			int playerNumberFromPlayerOnTeam = Globals.GetPlayerNumberFromPlayerOnTeam(true, 1);
			int playerNumberFromPlayerOnTeam2 = Globals.GetPlayerNumberFromPlayerOnTeam(true, 2);
			int playerNumberFromPlayerOnTeam3 = Globals.GetPlayerNumberFromPlayerOnTeam(false, 1);
			int playerNumberFromPlayerOnTeam4 = Globals.GetPlayerNumberFromPlayerOnTeam(false, 2);
			string playerInitials = Globals.GetPlayerInitials(playerNumberFromPlayerOnTeam);
			string playerInitials2 = Globals.GetPlayerInitials(playerNumberFromPlayerOnTeam2);
			string playerInitials3 = Globals.GetPlayerInitials(playerNumberFromPlayerOnTeam3);
			string playerInitials4 = Globals.GetPlayerInitials(playerNumberFromPlayerOnTeam4);
			savedTeamStats.IncrementTeamLeftGames(playerInitials, playerInitials2);
			savedTeamStats.IncrementTeamRightGames(playerInitials3, playerInitials4);
			if (displayScores.P1Score > displayScores.P2Score)
			{
				savedTeamStats.IncrementTeamWins(playerInitials, playerInitials2);
				savedTeamStats.IncrementTeamLosses(playerInitials3, playerInitials4);
				savedTeamStats.IncrementTeamLeftWins(playerInitials, playerInitials2);
			}
			else if (displayScores.P2Score > displayScores.P1Score)
			{
				savedTeamStats.IncrementTeamWins(playerInitials3, playerInitials4);
				savedTeamStats.IncrementTeamLosses(playerInitials, playerInitials2);
				savedTeamStats.IncrementTeamRightWins(playerInitials3, playerInitials4);
			}
			else if (displayScores.P2Score == displayScores.P1Score)
			{
				savedTeamStats.IncrementTeamTies(playerInitials3, playerInitials4);
				savedTeamStats.IncrementTeamTies(playerInitials, playerInitials2);
			}
		}
		cursorStatsOrRestart.showLevelUnlockedNotification = false;
		cursorStatsOrRestart.showNewBestTimeNotification = false;
		// Online games hand the all-time totals to MessageSender; otherwise the totals are updated
		// and saved locally. A left-side win in challenge mode also unlocks the next level, enters
		// the time and advances the level select.
		if (Globals.UnetMultiplayer && MessageSender.Instance != null)
		{
			MessageSender.Instance.AttemptAllTimeStatsEndGameInfo(this.HowLongWasMatch(), displayScores.P1Score, displayScores.P2Score);
		}
		else
		{
			allTimeStats.Instance().IncGamesPlayed();
			allTimeStats.Instance().IncTimePlayed(this.HowLongWasMatch());
			allTimeStats.Instance().SubmitLongestTime(this.HowLongWasMatch());
			allTimeStats.Instance().IncScoreDifference(Mathf.Abs(displayScores.P2Score - displayScores.P1Score));
			if (displayScores.P1Score > displayScores.P2Score)
			{
				allTimeStats.Instance().IncGamesWonLeft();
				if (Globals.ChallengeMode)
				{
					this.UnlockChallengeLevels();
					this.MakeLeaderboardEntry();
					cursorLevelSelect.loadLevelSelectAtLevel++;
				}
			}
			else if (displayScores.P1Score < displayScores.P2Score)
			{
				allTimeStats.Instance().IncGamesWonRight();
			}
			allTimeStats.Instance().Save();
		}
		if (SetVariables.TotalAsteroids == 3 && this.countUp && displayScores.ScoreLimit == 100 && Globals.CurrentLevelName == "pro")
		{
			AchievementsHub.UnlockVideoballBowl20XX();
		}
		else if (SetVariables.TotalAsteroids == 1 && this.countUp && displayScores.ScoreLimit == 50)
		{
			AchievementsHub.UnlockVideoballMarathon();
		}
		// Each level keeps its own match count under the level name followed by "Matches".
		string key = RuntimeServices.op_Addition(Globals.CurrentLevelName, "Matches");
		int @int = VideoballPrefs.GetInt(key);
		VideoballPrefs.SetInt(key, @int + 1);
		AchievementsHub.CheckVideoballWorldTour();
		VideoballPrefs.Save();
	}

	public virtual void SetStartTime(float newValue)
	{
		timerScript.startTime = newValue;
		// An infinite start value switches to counting up from 0, while any finite value counts
		// down from itself. currentIntervals restarts so asset unloading is timed from the new
		// match.
		timerScript.myTime = timerScript.startTime;
		if (float.IsInfinity(timerScript.myTime))
		{
			timerScript.myTime = 0;
			this.countUp = true;
		}
		else
		{
			this.countUp = false;
		}
		this.tm.text = UnityEngine.Mathf.FloorToInt(timerScript.myTime).ToString();
		this.currentIntervals = 1;
	}

	public virtual void SetToEnd()
	{
		timerScript.forceEnd = true;
	}

	public virtual bool Ending()
	{
		return timerScript.forceEnd;
	}

	/// <summary>
	/// Restarts with the stored startTime, which SetStartTime also copies into myTime, and clears a
	/// forced end.
	/// </summary>
	public virtual void Reset()
	{
		this.SetStartTime(timerScript.startTime);
		timerScript.forceEnd = false;
	}

	public virtual void ResetGoalValues()
	{
		GoalValues.ResetValues();
	}

	public virtual void UnlockChallengeLevels()
	{
		// The level number is read from the level name after its first nine characters, so a
		// suffix of 4 gives 5 as the next level. That value is saved only if it is higher than the
		// stored one, which defaults to 1.
		int num = int.Parse(Globals.CurrentLevelName.Substring(9)) + 1;
		if (num > VideoballPrefs.GetInt("currentChallengeLvl", 1))
		{
			VideoballPrefs.SetInt("currentChallengeLvl", num);
			cursorStatsOrRestart.showLevelUnlockedNotification = true;
		}
		// Finishing a level numbered at or past the count of arcade level names unlocks the
		// challenger achievement.
		if (num - 1 >= ArcadeModeLevelNames.names.Length)
		{
			AchievementsHub.UnlockVideoballChallenger();
		}
	}

	public virtual void MakeLeaderboardEntry()
	{
		int num = int.Parse(Globals.CurrentLevelName.Substring(9));
		float num2 = this.HowLongWasMatch();
		// The previous best is read from the key "ch" + level + "time", with -1 when none is
		// stored. The new-best notice shows only when EnterTimeTrialLeaderboard returns true.
		cursorStatsOrRestart.oldBestTime = VideoballPrefs.GetFloat(RuntimeServices.op_Addition(RuntimeServices.op_Addition("ch", num), "time"), -1f);
		cursorStatsOrRestart.newBestTime = num2;
		if (AchievementsHub.EnterTimeTrialLeaderboard(num, num2))
		{
			cursorStatsOrRestart.showNewBestTimeNotification = true;
		}
	}

	public virtual void CountUpToTrue()
	{
		this.countUp = true;
	}
}
