/*
 * Keeps per-match statistics for six player slots and two teams, and turns game events such as
 * shots, tackles, reversals, barrier hits and goals into counter updates, score changes, popups
 * and sounds. InitTracking must run before any recorder method, because it builds the Instance
 * component, the per-player records and the team rosters that the recorders index by player number
 * minus one. Most recorders also pass events by human (non-bot) players on to saved per-mode
 * career stats, and several to all-time totals, through MessageSender RPCs in networked play or
 * allTimeStats locally. BallHitsGoal is the central path: it classifies a goal, awards points to
 * the display scores, extends player and team streaks and queues the resulting messages. The
 * static trackingDisabled flag makes the recorders skip their work, although a goal still adds one
 * point.
 */
using System;
using UnityEngine;
[Serializable]
public class gameStatTracker : MonoBehaviour
{
	/// <summary>
	/// Shared switch checked at the top of the recording and popup methods. When it is set they log
	/// and do nothing, except BallHitsGoal, which still awards one point.
	/// </summary>
	[NonSerialized]
	public static bool trackingDisabled;

	/// <summary>
	/// Current tracker component. Awake sets it and InitTracking replaces it, so callers reach the
	/// component that InitTracking last created.
	/// </summary>
	[NonSerialized]
	public static gameStatTracker Instance;

	/// <summary>
	/// Public, so a serialized inspector value can override the constructor default of 10. A tackle
	/// or tackled popup appears whenever the running count is a multiple of it, e.g. at 10, 20, 30.
	/// It must be non-zero because it is used as a modulo divisor.
	/// </summary>
	public int tackleNotifyRate;

	/// <summary>
	/// Divisor for the career milestone popups for goals, assists, slam dunks, jams, downtowns and
	/// home runs. It is private and not marked for serialization, so it keeps the constructor
	/// value.
	/// </summary>
	private int milestoneNotifyRate;

	/// <summary>
	/// Ball count and summed ball lifetime. AverageBallLife divides the sum by the count, and
	/// TeamPossessionProportion divides team possession time by the sum.
	/// </summary>
	private int totalBallsSpawned;

	private float collectiveBallLife;

	/// <summary>
	/// One streak tracker keyed by team index and one keyed by player number. Awake creates both,
	/// so each tracker component that InitTracking builds starts with empty streaks.
	/// </summary>
	private streakTracker teamStreakTracker;

	private streakTracker individualStreakTracker;

	/// <summary>
	/// Team count used to size teamStats. OtherTeam and PlacePlayersOnTeams use team indexes 0 and
	/// 1 whatever this value is.
	/// </summary>
	[NonSerialized]
	public static int numberOfTeams = 2;

	/// <summary>
	/// Index 0 is the left-side team and index 1 the right-side team. Each roster holds the same
	/// liveGameIndividualStats objects as individualStats, so an update made through either array
	/// shows in both.
	/// </summary>
	public liveGameTeamStats[] teamStats;

	/// <summary>
	/// InitTracking fills six entries, and player number n lives at index n - 1. Unused slots still
	/// get a record but are left off the team rosters.
	/// </summary>
	public liveGameIndividualStats[] individualStats;

	public gameStatTracker()
	{
		tackleNotifyRate = 10;
		milestoneNotifyRate = 10;
	}

	/// <summary>
	/// Mean lifetime per spawned ball: 90 seconds accumulated over 3 balls gives 30. The int count
	/// is converted to float, so with no balls spawned the result is NaN or infinity rather than an
	/// exception.
	/// </summary>
	public virtual float AverageBallLife()
	{
		return collectiveBallLife / totalBallsSpawned;
	}

	/// <summary>
	/// Registers this component as Instance and creates fresh streak trackers. On an active
	/// GameObject, the AddComponent call in InitTracking runs this at once, so the trackers exist
	/// before any goal is recorded.
	/// </summary>
	public virtual void Awake()
	{
		Instance = this;
		teamStreakTracker = new streakTracker();
		individualStreakTracker = new streakTracker();
	}

	/// <summary>
	/// Rebuilds all match state. It reuses the existing tracker's GameObject if there is one and
	/// otherwise creates a new "Stat Tracker" object, then allocates the stats and assigns rosters.
	/// Call it at match start before any event method, because those index arrays that only exist
	/// afterwards.
	/// </summary>
	public static void InitTracking()
	{
		if (Instance != null)
		{
			GameObject existingObject = Instance.gameObject;
			// The old component is destroyed (Unity defers this to the end of the frame) instead
			// of having its counters reset field by field, so the replacement starts from zero.
			UnityEngine.Object.Destroy(Instance);
			Instance = (gameStatTracker)existingObject.AddComponent(typeof(gameStatTracker));
		}
		else
		{
			GameObject trackerObject = new GameObject("Stat Tracker");
			Instance = (gameStatTracker)trackerObject.AddComponent(typeof(gameStatTracker));
		}
		// Per-player records are fixed at six whatever the real player count, so player numbers 1
		// to 6 are valid indexes.
		Instance.teamStats = new liveGameTeamStats[numberOfTeams];
		Instance.individualStats = new liveGameIndividualStats[6];
		for (int i = 0; i < numberOfTeams; i++)
		{
			Instance.teamStats[i] = new liveGameTeamStats();
			// Roster size is the integer share of players per team, e.g. 6 players over 2 teams
			// gives 3 slots each. PlacePlayersOnTeams fills these slots.
			Instance.teamStats[i].individualStats = new liveGameIndividualStats[Globals.numberOfPlayers / numberOfTeams];
		}
		for (int j = 0; j < 6; j++)
		{
			Instance.individualStats[j] = new liveGameIndividualStats();
			Instance.individualStats[j].playerNumber = j + 1;
			// tackledBy and tackledWho hold one counter per other player number. totalShotsFired
			// has three entries, which GetTotalShots sums.
			Instance.individualStats[j].tackledBy = new int[6];
			Instance.individualStats[j].tackledWho = new int[6];
			Instance.individualStats[j].totalShotsFired = new int[3];
			// Bot status is stored once here. The event methods query MotherBrain again on every
			// call instead of reading this field.
			Instance.individualStats[j].botControlled = MotherBrain.IsBotControlled(j + 1);
		}
		// Must run after the records above exist, because the rosters hold references to them.
		Instance.PlacePlayersOnTeams();
	}

	/// <summary>
	/// Walks slots 0 to 5 in order and appends each occupied slot (WhichPlayerSlot not -1) to the
	/// left roster (team 0) or the right roster (team 1), also stamping the team on the record.
	/// Example: occupied slots 0, 1 and 3, with only slot 3 on the left, give a left roster of
	/// [player 4] and a right roster of [player 1, player 2]. Empty slots are skipped and keep the
	/// team value their record was created with.
	/// </summary>
	public virtual void PlacePlayersOnTeams()
	{
		int leftCount = 0;
		int rightCount = 0;
		for (int i = 0; i < 6; i++)
		{
			if (Globals.WhichPlayerSlot[i] != -1)
			{
				if (Globals.playersOnLeft[i])
				{
					teamStats[0].individualStats[leftCount] = individualStats[i];
					individualStats[i].team = 0;
					leftCount++;
					continue;
				}
				teamStats[1].individualStats[rightCount] = individualStats[i];
				individualStats[i].team = 1;
				rightCount++;
			}
		}
	}

	/// <summary>
	/// Share of all accumulated ball lifetime during which the given team (0 left, 1 right) held
	/// the ball. For example, 30 seconds of possession out of 120 gives 0.25.
	/// </summary>
	public virtual float TeamPossessionProportion(int teamNumber)
	{
		return teamStats[teamNumber].teamBallPossessionTime / collectiveBallLife;
	}

	public virtual void IncBallsSpawned()
	{
		if (trackingDisabled)
		{
			Debug.Log("(tracking disabled (gameStatTracker))");
			return;
		}
		totalBallsSpawned++;
	}

	/// <summary>
	/// Adds to the denominator used by both AverageBallLife and TeamPossessionProportion.
	/// </summary>
	public virtual void AccumulateBallTime(float additionalBallTime)
	{
		if (trackingDisabled)
		{
			return;
		}
		collectiveBallLife += additionalBallTime;
	}

	/// <summary>
	/// The left team maps to teamStats[0] and the right team to teamStats[1], matching the sides
	/// that PlacePlayersOnTeams assigns.
	/// </summary>
	public virtual void AccumulateLeftTeamPossessionTime(float additionalBallPossessionTime)
	{
		if (trackingDisabled)
		{
			return;
		}
		teamStats[0].teamBallPossessionTime = teamStats[0].teamBallPossessionTime + additionalBallPossessionTime;
	}

	public virtual void AccumulateRightTeamPossessionTime(float additionalBallPossessionTime)
	{
		if (trackingDisabled)
		{
			return;
		}
		teamStats[1].teamBallPossessionTime = teamStats[1].teamBallPossessionTime + additionalBallPossessionTime;
	}

	/// <summary>
	/// Records a shot by player number. Levels 1 to 3 count as shots and level 4 counts as building
	/// a barrier. All-time totals and saved career stats change only for human players, while the
	/// in-match record changes for bots too. Any other level touches no all-time total but still
	/// goes to IncShotsFired.
	/// </summary>
	public virtual void AddShotFired(int firingPlayer, int shotLevel)
	{
		if (trackingDisabled)
		{
			Debug.Log("(tracking disabled (gameStatTracker))");
			return;
		}
		if (!MotherBrain.IsBotControlled(firingPlayer))
		{
			if (shotLevel == 1)
			{
				// In networked play the all-time increment is sent as an RPC keyed by player
				// number; otherwise it is applied locally. If MessageSender.Instance is missing,
				// the local path is used even in networked play.
				if (Globals.UnetMultiplayer && MessageSender.Instance != null)
				{
					MessageSender.Instance.CallRpc_AllTimeStatsIncLevelOnes(firingPlayer);
				}
				else
				{
					allTimeStats.Instance().IncLevelOnes();
				}
			}
			else if (shotLevel == 2)
			{
				if (Globals.UnetMultiplayer && MessageSender.Instance != null)
				{
					MessageSender.Instance.CallRpc_AllTimeStatsIncLevelTwos(firingPlayer);
				}
				else
				{
					allTimeStats.Instance().IncLevelTwos();
				}
			}
			else if (shotLevel == 3)
			{
				if (Globals.UnetMultiplayer && MessageSender.Instance != null)
				{
					MessageSender.Instance.CallRpc_AllTimeStatsIncLevelThrees(firingPlayer);
				}
				else
				{
					allTimeStats.Instance().IncLevelThrees();
				}
			}
			else if (shotLevel == 4)
			{
				if (Globals.UnetMultiplayer && MessageSender.Instance != null)
				{
					MessageSender.Instance.CallRpc_AllTimeStatsIncBarriersMade(firingPlayer);
				}
				else
				{
					allTimeStats.Instance().IncBarriersMade();
				}
			}
		}
		if (shotLevel != 4)
		{
			individualStats[firingPlayer - 1].IncShotsFired(shotLevel);
			if (!MotherBrain.IsBotControlled(firingPlayer))
			{
				savedPlayerStats.GetPlayerStatsForCurrentMode(Globals.GetPlayerInitials(firingPlayer)).IncShotsFired(shotLevel);
			}
		}
		else
		{
			individualStats[firingPlayer - 1].IncBarriersMade();
			if (!MotherBrain.IsBotControlled(firingPlayer))
			{
				savedPlayerStats.GetPlayerStatsForCurrentMode(Globals.GetPlayerInitials(firingPlayer)).IncBarriersMade();
			}
		}
	}

	/// <summary>
	/// Records one player's bullet hitting another. A hit on a teammate is a friendly tackle for
	/// the shooter, and a hit on an opponent is a career tackle for a human shooter. Either way the
	/// cross-tallies, the victim's career tackled count and, for a human shooter, the all-time
	/// tackle total are updated.
	/// </summary>
	public virtual void BulletHitPlayer(int shooterOfBullet, int playerHit)
	{
		if (trackingDisabled)
		{
			Debug.Log("(tracking disabled (gameStatTracker))");
			return;
		}
		if (Globals.OnSameTeam(shooterOfBullet, playerHit))
		{
			individualStats[shooterOfBullet - 1].IncFriendlyTackles();
			if (!MotherBrain.IsBotControlled(shooterOfBullet))
			{
				savedPlayerStats.GetPlayerStatsForCurrentMode(Globals.GetPlayerInitials(shooterOfBullet)).IncFriendlyTackles();
			}
		}
		else if (!MotherBrain.IsBotControlled(shooterOfBullet))
		{
			savedPlayerStats.GetPlayerStatsForCurrentMode(Globals.GetPlayerInitials(shooterOfBullet)).IncTackles();
		}
		// Cross-tallies use zero-based indexes: player 2 hitting player 5 raises
		// individualStats[1].tackledWho[4] and individualStats[4].tackledBy[1].
		individualStats[shooterOfBullet - 1].tackledWho[playerHit - 1]++;
		individualStats[playerHit - 1].tackledBy[shooterOfBullet - 1]++;
		if (!MotherBrain.IsBotControlled(playerHit))
		{
			savedPlayerStats.GetPlayerStatsForCurrentMode(Globals.GetPlayerInitials(playerHit)).IncTackleds();
		}
		if (!MotherBrain.IsBotControlled(shooterOfBullet))
		{
			if (Globals.UnetMultiplayer && MessageSender.Instance != null)
			{
				MessageSender.Instance.CallRpc_AllTimeStatsIncTackles(shooterOfBullet);
			}
			else
			{
				allTimeStats.Instance().IncTackles();
			}
		}
		int timesTackled = individualStats[playerHit - 1].GetTimesTackled();
		// Popup on every tackleNotifyRate-th time. With the default of 10, the victim sees one at
		// 10, 20 and 30 times tackled.
		if (timesTackled % tackleNotifyRate == 0)
		{
			QueueLocalizedFormattedMessagePopup(playerHit, "FumblePop", MessageSender.LOCALIZEKEY_PLACEHOLDER, timesTackled, 3);
		}
		int tackles = individualStats[shooterOfBullet - 1].GetTackles();
		// The tackler's popup is suppressed for hits on teammates, even when the running count
		// lands on a multiple.
		if (tackles % tackleNotifyRate == 0 && !Globals.OnSameTeam(shooterOfBullet, playerHit))
		{
			QueueLocalizedFormattedMessagePopup(shooterOfBullet, "TacklePop", MessageSender.LOCALIZEKEY_PLACEHOLDER, tackles, 3);
		}
	}

	/// <summary>
	/// Counts a bullet striking the ball for the shooter. Human shooters also get a career
	/// increment and an all-time increment.
	/// </summary>
	public virtual void ShotOnBall(int shooterOfBullet)
	{
		if (trackingDisabled)
		{
			Debug.Log("(tracking disabled (gameStatTracker))");
			return;
		}
		individualStats[shooterOfBullet - 1].IncShotsOnBall();
		if (!MotherBrain.IsBotControlled(shooterOfBullet))
		{
			savedPlayerStats.GetPlayerStatsForCurrentMode(Globals.GetPlayerInitials(shooterOfBullet)).IncShotsOnBall();
		}
		if (!MotherBrain.IsBotControlled(shooterOfBullet))
		{
			if (Globals.UnetMultiplayer && MessageSender.Instance != null)
			{
				MessageSender.Instance.CallRpc_AllTimeStatsIncShotsOnBall(shooterOfBullet);
			}
			else
			{
				allTimeStats.Instance().IncShotsOnBall();
			}
		}
	}

	/// <summary>
	/// Only the in-match record and, for human players, the saved career stats change. No all-time
	/// total is touched.
	/// </summary>
	public virtual void ShotHit(int shooterOfBullet)
	{
		if (trackingDisabled)
		{
			Debug.Log("(tracking disabled (gameStatTracker))");
			return;
		}
		individualStats[shooterOfBullet - 1].IncShotsHit();
		if (!MotherBrain.IsBotControlled(shooterOfBullet))
		{
			savedPlayerStats.GetPlayerStatsForCurrentMode(Globals.GetPlayerInitials(shooterOfBullet)).IncShotsHit();
		}
	}

	public virtual void ShotMissed(int shooterOfBullet)
	{
		if (trackingDisabled)
		{
			Debug.Log("(tracking disabled (gameStatTracker))");
			return;
		}
		individualStats[shooterOfBullet - 1].IncShotsMissed();
		if (!MotherBrain.IsBotControlled(shooterOfBullet))
		{
			savedPlayerStats.GetPlayerStatsForCurrentMode(Globals.GetPlayerInitials(shooterOfBullet)).IncShotsMissed();
		}
	}

	/// <summary>
	/// The in-match slam count changes for every player. The all-time and career slam counts change
	/// only for a human player.
	/// </summary>
	public virtual void BallSlammed(int whichPlayer)
	{
		if (trackingDisabled)
		{
			Debug.Log("(tracking disabled (gameStatTracker))");
			return;
		}
		individualStats[whichPlayer - 1].IncSlams();
		if (!MotherBrain.IsBotControlled(whichPlayer))
		{
			if (Globals.UnetMultiplayer && MessageSender.Instance != null)
			{
				MessageSender.Instance.CallRpc_AllTimeStatsIncSlams(whichPlayer);
			}
			else
			{
				allTimeStats.Instance().IncSlams();
			}
			savedPlayerStats.GetPlayerStatsForCurrentMode(Globals.GetPlayerInitials(whichPlayer)).IncSlams();
		}
	}

	public virtual void BallReversed(int whichPlayer)
	{
		if (trackingDisabled)
		{
			Debug.Log("(tracking disabled (gameStatTracker))");
			return;
		}
		individualStats[whichPlayer - 1].IncReversalsExecuted();
		if (!MotherBrain.IsBotControlled(whichPlayer))
		{
			if (Globals.UnetMultiplayer && MessageSender.Instance != null)
			{
				MessageSender.Instance.CallRpc_AllTimeStatsIncReversals(whichPlayer);
			}
			else
			{
				allTimeStats.Instance().IncReversals();
			}
			savedPlayerStats.GetPlayerStatsForCurrentMode(Globals.GetPlayerInitials(whichPlayer)).IncReversals();
		}
	}

	/// <summary>
	/// Charges an allowed reversal to the reversed player only. The range check drops player
	/// numbers outside 1 to the record count, such as 0, instead of throwing. The reverser is
	/// checked but not recorded.
	/// </summary>
	public virtual void ReversalAllowed(int reversed, int reverser)
	{
		if (trackingDisabled)
		{
			Debug.Log("(tracking disabled (gameStatTracker))");
		}
		else if (reversed > 0 && reversed <= individualStats.Length && reverser >= 0 && reverser <= individualStats.Length)
		{
			individualStats[reversed - 1].IncReversalsAllowed();
		}
	}

	/// <summary>
	/// The in-match and career updates run only for player numbers 1 to individualStats.Length. The
	/// all-time update below sits outside that check and goes through
	/// AttemptAllTimeStatsIncBarriersDestroyed in networked play.
	/// </summary>
	public virtual void BulletDestroyedBarrier(int barrierDestroyedBy)
	{
		if (trackingDisabled)
		{
			Debug.Log("(tracking disabled (gameStatTracker))");
			return;
		}
		if (barrierDestroyedBy > 0 && barrierDestroyedBy <= individualStats.Length)
		{
			individualStats[barrierDestroyedBy - 1].IncBarriersDestroyed();
			if (!MotherBrain.IsBotControlled(barrierDestroyedBy))
			{
				savedPlayerStats.GetPlayerStatsForCurrentMode(Globals.GetPlayerInitials(barrierDestroyedBy)).IncBarriersDestroyed();
			}
		}
		if (!MotherBrain.IsBotControlled(barrierDestroyedBy))
		{
			if (Globals.UnetMultiplayer && MessageSender.Instance != null)
			{
				MessageSender.Instance.AttemptAllTimeStatsIncBarriersDestroyed(barrierDestroyedBy);
			}
			else
			{
				allTimeStats.Instance().IncBarriersDestroyed();
			}
		}
	}

	/// <summary>
	/// Reacts to the running multigoal count. At 2 and 3 it counts doubles and triples in the match
	/// stats and shows a popup, at 4 to 6 it shows a popup only, and at 7 or more it plays a sound
	/// only. Anything below 2 does nothing. playSound is false when the goal already played a
	/// sound, so only one effect is heard.
	/// </summary>
	public virtual void TrackMultigoal(int whichPlayer, int multigoalCounter, bool playSound)
	{
		if (trackingDisabled)
		{
			Debug.Log("(tracking disabled (gameStatTracker))");
			return;
		}
		if (multigoalCounter == 2)
		{
			individualStats[whichPlayer - 1].IncDoubles();
			QueueLocalizedMessagePopup(whichPlayer, "DOUBLE", MessageSender.LOCALIZEKEY_PLACEHOLDER, 3);
			if (playSound)
			{
				SfxManager.PlayRandomDouble(whichPlayer);
			}
			return;
		}
		if (multigoalCounter == 3)
		{
			individualStats[whichPlayer - 1].IncTriples();
			QueueLocalizedMessagePopup(whichPlayer, "TRIPLE", MessageSender.LOCALIZEKEY_PLACEHOLDER, 3);
			if (playSound)
			{
				SfxManager.PlayRandomTriple(whichPlayer);
			}
			return;
		}
		if (multigoalCounter == 4)
		{
			QueueLocalizedMessagePopup(whichPlayer, "QUADRAGOAL", MessageSender.LOCALIZEKEY_PLACEHOLDER, 3);
			if (playSound)
			{
				SfxManager.PlayRandomTouchdownSuperStreak(whichPlayer);
			}
			return;
		}
		if (multigoalCounter == 5)
		{
			QueueLocalizedMessagePopup(whichPlayer, "PENTAGOAL", MessageSender.LOCALIZEKEY_PLACEHOLDER, 3);
			if (playSound)
			{
				SfxManager.PlayRandomTouchdownSuperStreak(whichPlayer);
			}
			return;
		}
		if (multigoalCounter == 6)
		{
			QueueLocalizedMessagePopup(whichPlayer, "HEXAGOAL", MessageSender.LOCALIZEKEY_PLACEHOLDER, 3);
			if (playSound)
			{
				SfxManager.PlayHexagoal(whichPlayer);
			}
		}
		else if (multigoalCounter >= 7 && playSound)
		{
			SfxManager.PlayRandomTouchdownSuperStreak(whichPlayer);
		}
	}

	/// <summary>
	/// Flips a two-team index: 0 gives 1 and 1 gives 0.
	/// </summary>
	public virtual int OtherTeam(int thisTeam)
	{
		return (thisTeam + 1) % 2;
	}

	/// <summary>
	/// leftTeam here means the left team was scored on, so the points go to P2Score; otherwise they
	/// go to P1Score. BallHitsGoal passes teamScoredOn == 0, so a goal against team 0 credits
	/// P2Score.
	/// </summary>
	private void AddPoints(int points, bool leftTeam)
	{
		if (leftTeam)
		{
			displayScores.P2Score += points;
		}
		else
		{
			displayScores.P1Score += points;
		}
	}

	/// <summary>
	/// Scores one goal for the ball's last hitter against teamScoredOn. It rejects an unknown
	/// hitter or team without scoring. If the hitter is on the team scored on, it handles an own
	/// goal. Otherwise it credits assists, picks one goal type in a fixed order, updates counts,
	/// streaks and popups, and plays at most one sound.
	/// </summary>
	public virtual void BallHitsGoal(asteroidHitSpikeBlackHole ball, int teamScoredOn)
	{
		if (trackingDisabled)
		{
			Debug.Log("(tracking disabled (gameStatTracker))");
			// With tracking off the score still moves, by exactly one point, and nothing else is
			// recorded.
			AddPoints(1, teamScoredOn == 0);
			return;
		}
		string goalMessage = null;
		int lastHitByPlayer = ball.lastHitByPlayer;
		bool soundPlayed = false;
		// A ball whose last hitter number is 0 or less, or beyond the record count, scores nothing
		// at all, not even on the display.
		if (lastHitByPlayer > individualStats.Length || lastHitByPlayer <= 0)
		{
			return;
		}
		if (teamScoredOn < 0 || teamScoredOn >= teamStats.Length)
		{
			return;
		}
		// Called before the own-goal check, so the multigoal tracker sees every goal, own goals
		// included. The count is credited to the team opposite teamScoredOn.
		int multigoalCount = multigoalTracker.Instance.GoalScored(lastHitByPlayer, OtherTeam(teamScoredOn), ball);
		// Challenge mode and networked play ignore GoalValues: every goal is worth 1 and no "+N"
		// suffix is shown.
		bool useGoalValues = !Globals.ChallengeMode && !Globals.UnetMultiplayer;
		// Own goal: the last hitter belongs to the team that was scored on. This branch skips the
		// goal, points and streak-extension steps used for normal goals.
		if (individualStats[lastHitByPlayer - 1].team == teamScoredOn)
		{
			if (!MotherBrain.IsBotControlled(lastHitByPlayer))
			{
				if (Globals.UnetMultiplayer && MessageSender.Instance != null)
				{
					MessageSender.Instance.CallRpc_AllTimeStatsIncOwnGoals(lastHitByPlayer);
				}
				else
				{
					allTimeStats.Instance().IncOwnGoals();
				}
			}
			individualStats[lastHitByPlayer - 1].ownGoals = individualStats[lastHitByPlayer - 1].ownGoals + 1;
			if (!MotherBrain.IsBotControlled(lastHitByPlayer))
			{
				savedPlayerStats.GetPlayerStatsForCurrentMode(Globals.GetPlayerInitials(lastHitByPlayer)).IncOwnGoals();
			}
			individualStreakTracker.OwnGoalStreakCheck(lastHitByPlayer);
			teamStreakTracker.OwnGoalStreakCheck(teamScoredOn);
			goalMessage = MessageSender.LOCALIZEKEY_PLACEHOLDER;
			// The suffix appears only for a value other than 1 while goal values are in use;
			// OwnGoal 2 gives the placeholder followed by " +2". Each goal type below uses the
			// same pattern.
			if (GoalValues.OwnGoal != 1)
			{
				if (useGoalValues)
				{
					goalMessage = goalMessage + (" +" + GoalValues.OwnGoal.ToString());
				}
			}
			QueueLocalizedMessagePopup(teamScoredOn, "OwnGoal", goalMessage, 0);
			string ownGoalPhrase = MessageSender.LOCALIZEKEY_PLACEHOLDER;
			// The singular or plural key is chosen by hand here, where other counters use the
			// counter popup helper.
			if (individualStats[lastHitByPlayer - 1].ownGoals == 1)
			{
				QueueLocalizedFormattedMessagePopup(lastHitByPlayer, "OwnGoalPop", ownGoalPhrase, individualStats[lastHitByPlayer - 1].ownGoals, 3);
			}
			else
			{
				QueueLocalizedFormattedMessagePopup(lastHitByPlayer, "OwnGoalsPop", ownGoalPhrase, individualStats[lastHitByPlayer - 1].ownGoals, 3);
			}
			// Same mapping as AddPoints: an own goal on team 0 credits P2Score.
			if (teamScoredOn == 0)
			{
				displayScores.P2Score += ((!useGoalValues) ? 1 : GoalValues.OwnGoal);
			}
			else
			{
				displayScores.P1Score += ((!useGoalValues) ? 1 : GoalValues.OwnGoal);
			}
			SfxManager.PlayRandomOwnGoal(lastHitByPlayer);
			soundPlayed = true;
		}
		else
		{
			// The player two hits back earns an assist only when on the scorer's team. The player
			// three hits back earns a second assist only when also on that team and not the
			// scorer. Example: if player 2 hits, then player 3, then player 2 scores, there is no
			// second assist, because player 2 is the scorer.
			if (ball.twoHitsAgoPlayer > 0)
			{
				string assistPhrase = null;
				if (individualStats[lastHitByPlayer - 1].team == individualStats[ball.twoHitsAgoPlayer - 1].team)
				{
					int assistCount = TrackAssist(ball.twoHitsAgoPlayer);
					assistPhrase = MessageSender.LOCALIZEKEY_PLACEHOLDER;
					QueueLocalizedFormattedCounterMessagePopup(ball.twoHitsAgoPlayer, "AssistPop", "AssistsPop", assistPhrase, assistCount, 3);
					string assisterInitials = Globals.GetPlayerInitials(ball.twoHitsAgoPlayer);
					if (!string.IsNullOrEmpty(assisterInitials) && !Globals.UnetMultiplayer)
					{
						// Read after TrackAssist has raised the saved count, so a human's 10th
						// career assist gives 10 % 10 == 0 and shows the milestone popup.
						int careerAssists = savedPlayerStats.GetPlayerStatsForCurrentMode(assisterInitials).assists;
						if (careerAssists % milestoneNotifyRate == 0)
						{
							string careerAssistsPhrase = assisterInitials + "%" + MessageSender.LOCALIZEKEY_PLACEHOLDER;
							QueueLocalizedFormattedMessagePopup(OtherTeam(teamScoredOn), "CAREERASSISTS", careerAssistsPhrase, careerAssists, 1);
						}
					}
					if (ball.threeHitsAgoPlayer > 0 && individualStats[ball.twoHitsAgoPlayer - 1].team == individualStats[ball.threeHitsAgoPlayer - 1].team && lastHitByPlayer != ball.threeHitsAgoPlayer)
					{
						int secondAssistCount = TrackAssist(ball.threeHitsAgoPlayer);
						assistPhrase = MessageSender.LOCALIZEKEY_PLACEHOLDER;
						QueueLocalizedFormattedCounterMessagePopup(ball.threeHitsAgoPlayer, "AssistPop", "AssistsPop", assistPhrase, secondAssistCount, 3);
						string secondAssisterInitials = Globals.GetPlayerInitials(ball.threeHitsAgoPlayer);
						if (!string.IsNullOrEmpty(secondAssisterInitials) && !Globals.UnetMultiplayer)
						{
							int secondCareerAssists = savedPlayerStats.GetPlayerStatsForCurrentMode(secondAssisterInitials).assists;
							if (secondCareerAssists % milestoneNotifyRate == 0)
							{
								string secondCareerAssistsPhrase = secondAssisterInitials + "%" + MessageSender.LOCALIZEKEY_PLACEHOLDER;
								QueueLocalizedFormattedMessagePopup(OtherTeam(teamScoredOn), "CAREERASSISTS", secondCareerAssistsPhrase, secondCareerAssists, 1);
							}
						}
					}
				}
			}
			// Points default to 1 and take the chosen type's GoalValues entry only when goal
			// values are in use.
			int points = 1;
			FieldZone hitOriginZone = fieldZone.PositionToZone(ball.GetBulletHitOrigin());
			FieldZone hitPointZone = fieldZone.PositionToZone(ball.hitPoint);
			// Zones are converted relative to the scorer's team, so the jam and downtown tests
			// below use the same zone names for either side.
			RelativeFieldZone relativeOriginZone = fieldZone.AbsoluteZoneToRelativeZone(individualStats[lastHitByPlayer - 1].team, hitOriginZone);
			RelativeFieldZone relativeHitPointZone = fieldZone.AbsoluteZoneToRelativeZone(individualStats[lastHitByPlayer - 1].team, hitPointZone);
			RelativeFieldZone relativeFirstHitZone = fieldZone.AbsoluteZoneToRelativeZone(individualStats[lastHitByPlayer - 1].team, ball.firstHitZone);
			// Goal types are tested in order and only the first match applies. A ball hit once is
			// a slam dunk; after that come jam, then downtown, then grand slam or home run.
			// Anything else is a touchdown.
			if (ball.timesHit == 1)
			{
				int slamdunkCount = TrackSlamdunk(lastHitByPlayer);
				if (!MotherBrain.IsBotControlled(lastHitByPlayer))
				{
					if (Globals.UnetMultiplayer && MessageSender.Instance != null)
					{
						MessageSender.Instance.CallRpc_AllTimeStatsIncSlamDunks(lastHitByPlayer);
					}
					else
					{
						allTimeStats.Instance().IncSlamDunks();
					}
				}
				goalMessage = MessageSender.LOCALIZEKEY_PLACEHOLDER;
				if (GoalValues.SlamDunk != 1)
				{
					if (useGoalValues)
					{
						goalMessage = goalMessage + (" +" + GoalValues.SlamDunk.ToString());
					}
				}
				QueueLocalizedMessagePopup(OtherTeam(teamScoredOn), "SlamDunk", goalMessage, 0);
				string slamdunkPhrase = MessageSender.LOCALIZEKEY_PLACEHOLDER;
				QueueLocalizedFormattedCounterMessagePopup(lastHitByPlayer, "SlamDunkPop", "SlamDunksPop", slamdunkPhrase, slamdunkCount, 3);
				string playerInitials = Globals.GetPlayerInitials(lastHitByPlayer);
				if (!string.IsNullOrEmpty(playerInitials) && !Globals.UnetMultiplayer)
				{
					int slamdunks = savedPlayerStats.GetPlayerStatsForCurrentMode(playerInitials).slamdunks;
					if (slamdunks % milestoneNotifyRate == 0)
					{
						string careerSlamdunksPhrase = playerInitials + "%" + MessageSender.LOCALIZEKEY_PLACEHOLDER;
						QueueLocalizedFormattedMessagePopup(OtherTeam(teamScoredOn), "CAREERSLAMDUNKS", careerSlamdunksPhrase, slamdunks, 1);
					}
				}
				if (useGoalValues)
				{
					points = GoalValues.SlamDunk;
				}
				AddPoints(points, teamScoredOn == 0);
				SfxManager.PlayRandomSlamdunk(lastHitByPlayer);
				soundPlayed = true;
			}
			else
			{
				// Jam: the bullet both started and struck the ball in the scorer's relative
				// Endzone, at bullet strength 3.
				if (relativeOriginZone == RelativeFieldZone.Endzone && relativeHitPointZone == RelativeFieldZone.Endzone && ball.bulletStrength == 3)
				{
					int jamCount = TrackJam(lastHitByPlayer);
					if (!MotherBrain.IsBotControlled(lastHitByPlayer))
					{
						if (Globals.UnetMultiplayer && MessageSender.Instance != null)
						{
							MessageSender.Instance.CallRpc_AllTimeStatsIncJams(lastHitByPlayer);
						}
						else
						{
							allTimeStats.Instance().IncJams();
						}
					}
					goalMessage = MessageSender.LOCALIZEKEY_PLACEHOLDER;
					if (GoalValues.Jam != 1)
					{
						if (useGoalValues)
						{
							goalMessage = goalMessage + (" +" + GoalValues.Jam.ToString());
						}
					}
					QueueLocalizedMessagePopup(OtherTeam(teamScoredOn), "Jam", goalMessage, 0);
					string jamPhrase = MessageSender.LOCALIZEKEY_PLACEHOLDER;
					QueueLocalizedFormattedCounterMessagePopup(lastHitByPlayer, "JamPop", "JamsPop", jamPhrase, jamCount, 3);
					string playerInitials = Globals.GetPlayerInitials(lastHitByPlayer);
					if (!string.IsNullOrEmpty(playerInitials) && !Globals.UnetMultiplayer)
					{
						int jams = savedPlayerStats.GetPlayerStatsForCurrentMode(playerInitials).jams;
						if (jams % milestoneNotifyRate == 0)
						{
							string careerJamsPhrase = playerInitials + "%" + MessageSender.LOCALIZEKEY_PLACEHOLDER;
							QueueLocalizedFormattedMessagePopup(OtherTeam(teamScoredOn), "CAREERJAMS", careerJamsPhrase, jams, 1);
						}
					}
					if (useGoalValues)
					{
						points = GoalValues.Jam;
					}
					AddPoints(points, teamScoredOn == 0);
					SfxManager.PlayRandomJam(lastHitByPlayer);
					soundPlayed = true;
				}
				else if (relativeOriginZone == RelativeFieldZone.Homezone && relativeFirstHitZone == RelativeFieldZone.Endzone)
				{
					// Downtown: the bullet came from the scorer's relative Homezone, and the
					// ball's first hit was in the scorer's relative Endzone.
					int downtownCount = TrackDowntown(lastHitByPlayer);
					if (!MotherBrain.IsBotControlled(lastHitByPlayer))
					{
						if (Globals.UnetMultiplayer && MessageSender.Instance != null)
						{
							MessageSender.Instance.CallRpc_AllTimeStatsIncDowntowns(lastHitByPlayer);
						}
						else
						{
							allTimeStats.Instance().IncDowntowns();
						}
					}
					goalMessage = MessageSender.LOCALIZEKEY_PLACEHOLDER;
					if (GoalValues.Downtown != 1)
					{
						if (useGoalValues)
						{
							goalMessage = goalMessage + (" +" + GoalValues.Downtown.ToString());
						}
					}
					QueueLocalizedMessagePopup(OtherTeam(teamScoredOn), "Downtown", goalMessage, 0);
					string downtownPhrase = MessageSender.LOCALIZEKEY_PLACEHOLDER;
					QueueLocalizedFormattedCounterMessagePopup(lastHitByPlayer, "DowntownPop", "DowntownsPop", downtownPhrase, downtownCount, 3);
					string playerInitials = Globals.GetPlayerInitials(lastHitByPlayer);
					if (!string.IsNullOrEmpty(playerInitials) && !Globals.UnetMultiplayer)
					{
						int downtowns = savedPlayerStats.GetPlayerStatsForCurrentMode(playerInitials).downtowns;
						if (downtowns % milestoneNotifyRate == 0)
						{
							string careerDowntownsPhrase = playerInitials + "%" + MessageSender.LOCALIZEKEY_PLACEHOLDER;
							QueueLocalizedFormattedMessagePopup(OtherTeam(teamScoredOn), "CAREERDOWNTOWNS", careerDowntownsPhrase, downtowns, 1);
						}
					}
					if (useGoalValues)
					{
						points = GoalValues.Downtown;
					}
					AddPoints(points, teamScoredOn == 0);
					SfxManager.PlayRandomDowntown(lastHitByPlayer);
					soundPlayed = true;
				}
				else if (hitPointZone == FieldZone.Left && teamScoredOn == 1 || hitPointZone == FieldZone.Right && teamScoredOn == 0)
				{
					// Reached when the hit point lies on the absolute half opposite the team
					// scored on, e.g. the left half when team 1 is scored on. A ball with a
					// rallyCount above 0 makes it a grand slam; otherwise it is a home run.
					if (ball.rallyCount > 0)
					{
						int grandSlamCount = TrackGrandSlams(lastHitByPlayer);
						if (!MotherBrain.IsBotControlled(lastHitByPlayer))
						{
							if (Globals.UnetMultiplayer && MessageSender.Instance != null)
							{
								MessageSender.Instance.CallRpc_AllTimeStatsIncGrandSlams(lastHitByPlayer);
							}
							else
							{
								allTimeStats.Instance().IncGrandSlams();
							}
						}
						goalMessage = MessageSender.LOCALIZEKEY_PLACEHOLDER;
						if (GoalValues.GrandSlam != 1)
						{
							if (useGoalValues)
							{
								goalMessage = goalMessage + (" +" + GoalValues.GrandSlam.ToString());
							}
						}
						QueueLocalizedMessagePopup(OtherTeam(teamScoredOn), "GrandSlam", goalMessage, 0);
						string grandSlamPhrase = MessageSender.LOCALIZEKEY_PLACEHOLDER;
						QueueLocalizedFormattedCounterMessagePopup(lastHitByPlayer, "GrandSlamPop", "GrandSlamsPop", grandSlamPhrase, grandSlamCount, 3);
						// Grand slams show no career milestone popup, unlike the other named goal
						// types.
						if (useGoalValues)
						{
							points = GoalValues.GrandSlam;
						}
						AddPoints(points, teamScoredOn == 0);
						SfxManager.PlayRandomGrandSlam(lastHitByPlayer);
						soundPlayed = true;
					}
					else
					{
						int homerunCount = TrackHomerun(lastHitByPlayer);
						if (!MotherBrain.IsBotControlled(lastHitByPlayer))
						{
							if (Globals.UnetMultiplayer && MessageSender.Instance != null)
							{
								MessageSender.Instance.CallRpc_AllTimeStatsIncHomeruns(lastHitByPlayer);
							}
							else
							{
								allTimeStats.Instance().IncHomeruns();
							}
						}
						goalMessage = MessageSender.LOCALIZEKEY_PLACEHOLDER;
						if (GoalValues.HomeRun != 1)
						{
							if (useGoalValues)
							{
								goalMessage = goalMessage + (" +" + GoalValues.HomeRun.ToString());
							}
						}
						QueueLocalizedMessagePopup(OtherTeam(teamScoredOn), "HomeRun", goalMessage, 0);
						string homerunPhrase = MessageSender.LOCALIZEKEY_PLACEHOLDER;
						QueueLocalizedFormattedCounterMessagePopup(lastHitByPlayer, "HomeRunPop", "HomeRunsPop", homerunPhrase, homerunCount, 3);
						string playerInitials = Globals.GetPlayerInitials(lastHitByPlayer);
						if (!string.IsNullOrEmpty(playerInitials) && !Globals.UnetMultiplayer)
						{
							int homeruns = savedPlayerStats.GetPlayerStatsForCurrentMode(playerInitials).homeruns;
							if (homeruns % milestoneNotifyRate == 0)
							{
								string careerHomerunsPhrase = playerInitials + "%" + MessageSender.LOCALIZEKEY_PLACEHOLDER;
								QueueLocalizedFormattedMessagePopup(OtherTeam(teamScoredOn), "CAREERHOMERUNS", careerHomerunsPhrase, homeruns, 1);
							}
						}
						if (useGoalValues)
						{
							points = GoalValues.HomeRun;
						}
						AddPoints(points, teamScoredOn == 0);
						SfxManager.PlayRandomHomerun(lastHitByPlayer);
						soundPlayed = true;
					}
				}
				else
				{
					// Touchdown fallback: it has no Track helper and no career milestone, and
					// soundPlayed stays false, so a multigoal, streak or plain touchdown sound may
					// follow.
					goalMessage = MessageSender.LOCALIZEKEY_PLACEHOLDER;
					if (GoalValues.Touchdown != 1)
					{
						if (useGoalValues)
						{
							goalMessage = goalMessage + (" +" + GoalValues.Touchdown.ToString());
						}
					}
					if (useGoalValues)
					{
						points = GoalValues.Touchdown;
					}
					AddPoints(points, teamScoredOn == 0);
					QueueLocalizedMessagePopup(OtherTeam(teamScoredOn), "Touchdown", goalMessage, 0);
					individualStats[lastHitByPlayer - 1].IncTouchdowns();
				}
			}
			// Sound plays only if the goal type has not already played one.
			if (multigoalCount > 1)
			{
				TrackMultigoal(lastHitByPlayer, multigoalCount, !soundPlayed);
				soundPlayed = true;
			}
			string scorerInitials = Globals.GetPlayerInitials(lastHitByPlayer);
			// Stays 0 for bots. For humans, IncGoals receives the multigoal count, and its return
			// value drives the milestone check below.
			int careerGoals = 0;
			if (!MotherBrain.IsBotControlled(lastHitByPlayer))
			{
				careerGoals = savedPlayerStats.GetPlayerStatsForCurrentMode(scorerInitials).IncGoals(multigoalCount);
			}
			if (careerGoals % milestoneNotifyRate == 0 && !string.IsNullOrEmpty(scorerInitials) && !Globals.UnetMultiplayer)
			{
				string careerGoalsPhrase = scorerInitials + "%" + MessageSender.LOCALIZEKEY_PLACEHOLDER;
				QueueLocalizedFormattedCounterMessagePopup(OtherTeam(teamScoredOn), "CAREERGOAL", "CAREERGOALS", careerGoalsPhrase, careerGoals, 1);
			}
			// The scorer's streak and the team's streak are both extended, the team streak is
			// saved for each human teammate, and the longer of the two is announced once it
			// reaches 3.
			bool teamStreakLonger = false;
			int streakLength = 0;
			liveGameIndividualStats scorerStats = individualStats[lastHitByPlayer - 1];
			if (!MotherBrain.IsBotControlled(lastHitByPlayer))
			{
				if (Globals.UnetMultiplayer && MessageSender.Instance != null)
				{
					MessageSender.Instance.CallRpc_AllTimeStatsIncGoalsScored(lastHitByPlayer);
				}
				else
				{
					allTimeStats.Instance().IncGoalsScored();
				}
			}
			scorerStats.IncGoalsScored();
			scorerStats.IncPointsScored(points);
			individualStreakTracker.ExtendStreak(lastHitByPlayer);
			scorerStats.SubmitStreak(individualStreakTracker);
			streakLength = individualStreakTracker.streakLength;
			if (!MotherBrain.IsBotControlled(lastHitByPlayer))
			{
				savedPlayerStats.GetPlayerStatsForCurrentMode(Globals.GetPlayerInitials(lastHitByPlayer)).SubmitStreak(streakLength);
			}
			teamStreakTracker.ExtendStreak(scorerStats.team);
			teamStats[scorerStats.team].SubmitStreak(teamStreakTracker);
			// Player numbers run from 1 to 6 here while WhichPlayerSlot is indexed from 0. Each
			// occupied human slot on the scorer's team gets the current team streak submitted.
			for (int i = 1; i <= 6; i++)
			{
				if (Globals.WhichPlayerSlot[i - 1] != -1 && Globals.OnSameTeam(lastHitByPlayer, i) && !MotherBrain.IsBotControlled(i))
				{
					savedPlayerStats.GetPlayerStatsForCurrentMode(Globals.GetPlayerInitials(i)).SubmitTeamStreak(teamStreakTracker.streakLength);
				}
			}
			// The team streak is announced only when it is strictly longer. An individual streak
			// of 2 with a team streak of 4 announces a team streak of 4, and equal lengths
			// announce the player's streak.
			if (teamStreakTracker.streakLength > streakLength)
			{
				streakLength = teamStreakTracker.streakLength;
				teamStreakLonger = true;
			}
			if (streakLength >= 3)
			{
				if (teamStreakLonger)
				{
					string teamStreakPhrase = MessageSender.LOCALIZEKEY_PLACEHOLDER;
					QueueLocalizedFormattedMessagePopup(scorerStats.team, "TeamStreakPop", teamStreakPhrase, streakLength, 2);
				}
				else
				{
					string streakPhrase = MessageSender.LOCALIZEKEY_PLACEHOLDER;
					QueueLocalizedFormattedMessagePopup(lastHitByPlayer, "StreakPop", streakPhrase, streakLength, 3);
				}
				if (!soundPlayed)
				{
					// Six or more plays the super streak sound; 3 to 5 plays the normal streak
					// sound.
					if (streakLength >= 6)
					{
						SfxManager.PlayRandomTouchdownSuperStreak(lastHitByPlayer);
						soundPlayed = true;
					}
					else
					{
						SfxManager.PlayRandomTouchdownStreak(lastHitByPlayer);
						soundPlayed = true;
					}
				}
			}
			string goalsPhrase = MessageSender.LOCALIZEKEY_PLACEHOLDER;
			QueueLocalizedFormattedCounterMessagePopup(lastHitByPlayer, "GoalPop", "GoalsPop", goalsPhrase, scorerStats.goalsScored, 3);
			// This popup appears only once the points total exceeds the goal count. If a 3-point
			// slam dunk is followed by a 1-point touchdown, the player shows 4 points over 2
			// goals.
			if (scorerStats.pointsScored > scorerStats.goalsScored)
			{
				string pointsPhrase = MessageSender.LOCALIZEKEY_PLACEHOLDER;
				QueueLocalizedFormattedCounterMessagePopup(lastHitByPlayer, "PointPop", "PointsPop", pointsPhrase, scorerStats.pointsScored, 3);
			}
			if (!soundPlayed)
			{
				SfxManager.PlayRandomTouchdown(lastHitByPlayer);
			}
		}
	}

	/// <summary>
	/// The ball itself striking a player. Only the victim's ball-tackle counts change, and no popup
	/// is shown.
	/// </summary>
	public virtual void BallHitsPlayer(int playerHit)
	{
		if (trackingDisabled)
		{
			Debug.Log("(tracking disabled (gameStatTracker))");
			return;
		}
		individualStats[playerHit - 1].IncBallTackles();
		if (!MotherBrain.IsBotControlled(playerHit))
		{
			savedPlayerStats.GetPlayerStatsForCurrentMode(Globals.GetPlayerInitials(playerHit)).IncBallTackles();
		}
	}

	/// <summary>
	/// Sums the three totalShotsFired entries of every record, including empty slots, whose new int
	/// arrays start at zero.
	/// </summary>
	public virtual int GetTotalShots()
	{
		int total = 0;
		for (int i = 0; i < individualStats.Length; i++)
		{
			for (int j = 0; j < 3; j++)
			{
				total += individualStats[i].totalShotsFired[j];
			}
		}
		return total;
	}

	/// <summary>
	/// Routes a popup. In networked play the raw key and format go out by RPC; otherwise the key is
	/// localized here and substituted for the placeholder in messageFormat. With no popup manager
	/// nothing happens. In this file, messageType 3 calls pass a player number as team, while types
	/// 0 to 2 pass a team index.
	/// </summary>
	public virtual void QueueLocalizedMessagePopup(int team, string localizeKey, string messageFormat, int messageType)
	{
		if (trackingDisabled)
		{
			Debug.Log("(tracking disabled (gameStatTracker))");
		}
		else if (Globals.UnetMultiplayer && MessageSender.Instance != null)
		{
			MessageSender.Instance.CallRpc_QueueMessageLocalized(team, localizeKey, messageFormat, messageType);
		}
		else if (messagePopupManager.Instance != null)
		{
			string localizedWordForKey = LocalizationManager.Instance().GetLocalizedWordForKey(localizeKey);
			string message = messageFormat.Replace(MessageSender.LOCALIZEKEY_PLACEHOLDER, localizedWordForKey);
			messagePopupManager.Instance.QueuePopupMessage(team, message, messageType);
		}
	}

	/// <summary>
	/// Works like QueueLocalizedMessagePopup, then string.Format fills {0} with insertedValue. For
	/// example, a phrase holding the placeholder and {0}, with a value of 20, gives the localized
	/// word and "20".
	/// </summary>
	public virtual void QueueLocalizedFormattedMessagePopup(int team, string localizeKey, string fullPhraseToLocalize, int insertedValue, int messageType)
	{
		if (trackingDisabled)
		{
			Debug.Log("(tracking disabled (gameStatTracker))");
		}
		else if (Globals.UnetMultiplayer && MessageSender.Instance != null)
		{
			MessageSender.Instance.CallRpc_QueueLocalizedFormattedMessage(team, localizeKey, fullPhraseToLocalize, insertedValue, messageType);
		}
		else if (messagePopupManager.Instance != null)
		{
			string localizedWordForKey = LocalizationManager.Instance().GetLocalizedWordForKey(localizeKey);
			string text = fullPhraseToLocalize.Replace(MessageSender.LOCALIZEKEY_PLACEHOLDER, localizedWordForKey);
			text = string.Format(text, insertedValue.ToString());
			messagePopupManager.Instance.QueuePopupMessage(team, text, messageType);
		}
	}

	/// <summary>
	/// Same as the formatted variant, except that the word comes from
	/// GetLocalizedCounterWordForKey, given the count and both keys. Callers here pass
	/// singular/plural key pairs such as "GoalPop" and "GoalsPop".
	/// </summary>
	public virtual void QueueLocalizedFormattedCounterMessagePopup(int team, string localizeKey1, string localizeKey2, string fullPhraseToLocalize, int insertedValue, int messageType)
	{
		if (trackingDisabled)
		{
			Debug.Log("(tracking disabled (gameStatTracker))");
		}
		else if (Globals.UnetMultiplayer && MessageSender.Instance != null)
		{
			MessageSender.Instance.CallRpc_QueueLocalizedFormattedCounterMessage(team, localizeKey1, localizeKey2, fullPhraseToLocalize, insertedValue, messageType);
		}
		else if (messagePopupManager.Instance != null)
		{
			string localizedCounterWordForKey = LocalizationManager.Instance().GetLocalizedCounterWordForKey(insertedValue, localizeKey1, localizeKey2);
			string text = fullPhraseToLocalize.Replace(MessageSender.LOCALIZEKEY_PLACEHOLDER, localizedCounterWordForKey);
			text = string.Format(text, insertedValue.ToString());
			messagePopupManager.Instance.QueuePopupMessage(team, text, messageType);
		}
	}

	/// <summary>
	/// For a human player, raises the saved career count first, then returns the in-match
	/// increment's result, which BallHitsGoal shows in the slam dunk popup. Returns 0 when tracking
	/// is off. The other Track methods follow this shape.
	/// </summary>
	public virtual int TrackSlamdunk(int player)
	{
		if (trackingDisabled)
		{
			Debug.Log("(tracking disabled (gameStatTracker))");
			return 0;
		}
		if (!MotherBrain.IsBotControlled(player))
		{
			savedPlayerStats.GetPlayerStatsForCurrentMode(Globals.GetPlayerInitials(player)).IncSlamdunks();
		}
		return individualStats[player - 1].IncSlamdunks();
	}

	/// <summary>
	/// BallHitsGoal reads the saved assist count straight after this call, so the career increment
	/// has to happen here first.
	/// </summary>
	public virtual int TrackAssist(int player)
	{
		if (trackingDisabled)
		{
			Debug.Log("(tracking disabled (gameStatTracker))");
			return 0;
		}
		if (!MotherBrain.IsBotControlled(player))
		{
			savedPlayerStats.GetPlayerStatsForCurrentMode(Globals.GetPlayerInitials(player)).IncAssists();
		}
		return individualStats[player - 1].IncAssists();
	}

	public virtual int TrackHomerun(int player)
	{
		if (trackingDisabled)
		{
			Debug.Log("(tracking disabled (gameStatTracker))");
			return 0;
		}
		if (!MotherBrain.IsBotControlled(player))
		{
			savedPlayerStats.GetPlayerStatsForCurrentMode(Globals.GetPlayerInitials(player)).IncHomeruns();
		}
		return individualStats[player - 1].IncHomeruns();
	}

	/// <summary>
	/// Unlike the other Track methods, dribbles are kept only in the match record, with no career
	/// update.
	/// </summary>
	public virtual int TrackDribble(int player)
	{
		if (trackingDisabled)
		{
			Debug.Log("(tracking disabled (gameStatTracker))");
			return 0;
		}
		return individualStats[player - 1].IncDribbles();
	}

	public virtual int TrackJam(int player)
	{
		if (trackingDisabled)
		{
			Debug.Log("(tracking disabled (gameStatTracker))");
			return 0;
		}
		if (!MotherBrain.IsBotControlled(player))
		{
			savedPlayerStats.GetPlayerStatsForCurrentMode(Globals.GetPlayerInitials(player)).IncJams();
		}
		return individualStats[player - 1].IncJams();
	}

	public virtual int TrackDowntown(int player)
	{
		if (trackingDisabled)
		{
			Debug.Log("(tracking disabled (gameStatTracker))");
			return 0;
		}
		if (!MotherBrain.IsBotControlled(player))
		{
			savedPlayerStats.GetPlayerStatsForCurrentMode(Globals.GetPlayerInitials(player)).IncDowntowns();
		}
		return individualStats[player - 1].IncDowntowns();
	}

	public virtual int TrackGrandSlams(int player)
	{
		if (trackingDisabled)
		{
			Debug.Log("(tracking disabled (gameStatTracker))");
			return 0;
		}
		if (!MotherBrain.IsBotControlled(player))
		{
			savedPlayerStats.GetPlayerStatsForCurrentMode(Globals.GetPlayerInitials(player)).IncGrandslams();
		}
		return individualStats[player - 1].IncGrandSlams();
	}
}
