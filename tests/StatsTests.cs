using System.Linq;
using UnityEngine;
using Xunit;

public class StatsTests
{
	/// <summary>
	/// After the first scene: a 2v2 with AAA (1) and BBB (2) on the left team, CCC (3) and a bot (4) on the
	/// right, field lines at x = +-12 (world +x is the left team's half).
	/// </summary>
	internal static void Match(bool hud = false)
	{
		World.Start();
		World.Load("splash");
		World.Load("statsMatch");
		Globals.numberOfPlayers = 4;
		Globals.UnetMultiplayer = Globals.ChallengeMode = Globals.RestartKillStuff = false;
		for (int i = 0; i < 6; i++)
		{
			Globals.WhichPlayerSlot[i] = i < 4 ? i : -1;
			Globals.playersOnLeft[i] = i < 2;
			Globals.SetPlayerInitials(i + 1, i < 3 ? new string((char)('A' + i), 3) : null);
			MotherBrain.playerBehavior[i] = i == 3 ? 0 : -1;
		}
		GoalValues.ResetValues();
		displayScores.P1Score = displayScores.P2Score = 0;
		timerScript.myTime = timerScript.startTime = 180;
		timerScript.forceEnd = timerScript.madeSplash = false;
		fieldLinePosition.leftFieldLineX = 12;
		fieldLinePosition.rightFieldLineX = -12;
		if (hud) MatchScenes.MatchObjects();
		else new GameObject("multigoalTracker").AddComponent<multigoalTracker>();
		EngineHost.Frame();
		// As the countdown does: pools at its start, tracking and pop-ups at Go.
		if (hud) ObjectPool.current.InitializePools(4, 3);
		gameStatTracker.InitTracking();
		if (hud) messagePopupManager.Instance.Initialize();
	}

	internal static asteroidHitSpikeBlackHole Ball(float x)
	{
		var prefab = EngineHost.CreatePrefab(null, "ball");
		prefab.tag = "Asteroid";
		prefab.AddComponent<Rigidbody>();
		var ball = prefab.AddComponent<asteroidHitSpikeBlackHole>();
		ball.asteroidWobbleScript = prefab.AddComponent<wobbleGeneral>();
		var scale = Boot.Node("scale", prefab.transform).gameObject;
		ball.asteroidScaleScript = scale.AddComponent<asteroidScale>();
		ball.asteroidScaleScript.myWobbleScript = scale.AddComponent<wobbleGeneral>();
		prefab.transform.position = new Vector3(x, 0, 0);
		return Object.Instantiate(prefab).GetComponent<asteroidHitSpikeBlackHole>();
	}

	/// <summary>The ball enters the goal of <paramref name="teamScoredOn"/> as its goal trigger reports it: hitters in order, last one scoring.</summary>
	static void Goal(asteroidHitSpikeBlackHole ball, int teamScoredOn, int timesHit, float hitX, params int[] hitters)
	{
		ball.ResetBall();
		foreach (int p in hitters) ball.SetLastHitBy(p);
		ball.timesHit = timesHit;
		ball.hitPoint = new Vector3(hitX, 0, 0);
		ball.SetBulletHitOrigin(ball.hitPoint);
		ball.firstHitZone = FieldZone.NoZone;
		ball.bulletStrength = 1;
		gameStatTracker.Instance.BallHitsGoal(ball, teamScoredOn);
	}

	[Fact]
	public void GoalsShotsTacklesStreaksAndPossessionAreCountedPerPlayerAndTeam()
	{
		Match();
		var tracker = gameStatTracker.Instance;
		GoalValues.SlamDunk = 3;
		// The ball sits in the right team's end: the left team has it.
		var ball = Ball(-20);
		EngineHost.RunFor(2);
		// Shots as playerOneFire reports a release (level 4 = a barrier) and bulletCollisions a contact or expiry.
		tracker.AddShotFired(1, 1);
		tracker.AddShotFired(1, 3);
		tracker.AddShotFired(1, 4);
		tracker.AddShotFired(3, 2);
		tracker.ShotHit(1);
		tracker.ShotOnBall(1);
		tracker.ShotHit(1);
		tracker.BulletHitPlayer(1, 3);
		tracker.BulletHitPlayer(1, 2);
		tracker.ShotMissed(3);
		tracker.BallHitsPlayer(2);
		Goal(ball, 1, 1, -20, 2, 1);   // BBB sets up, AAA scores first touch: slam dunk (3 points) with an assist
		Goal(ball, 1, 3, -20, 1);      // touchdown, a double
		Goal(ball, 1, 3, -20, 1);      // touchdown, a triple, streak of 3
		Goal(ball, 0, 2, -20, 3);      // CCC: a home run from deep in the right team's half
		Goal(ball, 0, 2, -20, 2);      // BBB into the own goal

		var aaa = tracker.individualStats[0];
		Assert.Equal((3, 5, 1, 2, 1, 1, 3), (aaa.goalsScored, aaa.pointsScored, aaa.slamdunks, aaa.touchdowns, aaa.doubles, aaa.triples, aaa.longestStreak));
		Assert.Equal(new[] { 1, 0, 1 }, aaa.totalShotsFired);
		Assert.Equal((1, 1, 100f, 2, 1), (aaa.barriersMade, aaa.shotsOnBall, aaa.GetAccuracy(), aaa.GetTackles(), aaa.friendlyTackles));
		var bbb = tracker.individualStats[1];
		Assert.Equal((1, 1, 1, 1, 0), (bbb.assists, bbb.ownGoals, bbb.ballTackles, bbb.GetTimesTackled(), bbb.goalsScored));
		var ccc = tracker.individualStats[2];
		Assert.Equal((1, 1, 0f, 1, 1), (ccc.goalsScored, ccc.homeruns, ccc.GetAccuracy(), ccc.tackledBy[0], ccc.GetTotalShots()));
		Assert.Equal((5, 2), (displayScores.P1Score, displayScores.P2Score));
		Assert.Same(aaa, tracker.teamStats[0].individualStats[0]);
		Assert.Same(ccc, tracker.teamStats[1].individualStats[0]);
		Assert.Equal((3, 1), (tracker.teamStats[0].longestStreak, tracker.teamStats[1].longestStreak));
		Assert.InRange(tracker.teamStats[0].teamBallPossessionTime, 1.9f, 2.1f);
		Assert.Equal(0f, tracker.teamStats[1].teamBallPossessionTime);
		Assert.Equal(1f, tracker.TeamPossessionProportion(0), 3);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void SixGoalsInARowRunFromDoubleToHexagoal()
	{
		Match(hud: true);
		var ball = Ball(-20);
		for (int i = 0; i < 6; i++) Goal(ball, 1, 3, -20, 1);
		var popups = messagePopupManager.Instance.teamSliders[0].messageQueue.Cast<MessageForPopup>().Select(m => m.message).ToArray();
		foreach (string word in new[] { "Double", "Triple", "Quadragoal", "Pentagoal", "Hexagoal" })
			Assert.Contains("AAA   " + word, popups);
	}

	static bool Marked(TextMesh t) => t.transform.Cast<Transform>().Any(c => c.name.StartsWith("fakeBall"));

	[Fact]
	public void TheClockRunningOutShowsTheMatchNumbersWithMvpMarkersOnColumnBests()
	{
		Match(hud: true);
		var timer = World.Find<timerScript>();
		var tracker = gameStatTracker.Instance;
		var ball = Ball(-20);
		EngineHost.RunFor(1);
		tracker.AddShotFired(1, 2);
		tracker.ShotHit(1);
		tracker.AddShotFired(3, 1);
		tracker.ShotMissed(3);
		tracker.BulletHitPlayer(3, 1);
		Goal(ball, 1, 3, -20, 1);
		Goal(ball, 1, 3, -20, 1);
		Goal(ball, 0, 2, -20, 3);
		// Play is on and the clock runs out.
		Globals.ShipSelect = Globals.GameEnd = Globals.TitleScreen = false;
		Globals.CanMakeGameScreen = true;
		timerScript.myTime = 0.1f;
		EngineHost.RunFor(9);

		var screen = World.Find<postGameStats>();
		var left = screen.teamStatsDisplays[0].individualStats;
		var right = screen.teamStatsDisplays[1].individualStats;
		Assert.Equal(new[] { "2", "0", "1", "0" }, new[] { left[0], left[1], right[0], right[1] }.Select(d => d.goalsScored.text));
		Assert.False(left[2].gameObject.activeSelf || right[2].gameObject.activeSelf);
		Assert.Equal(("100%", "0.00%", "1", "1", "2"), (left[0].accuracy.text, right[0].accuracy.text, left[0].tacklesReceived.text, left[0].doubles.text, left[0].longestStreak.text));
		Assert.Equal(("2", "1", "100%", "0%"), (screen.teamStatsDisplays[0].longestStreak.text, screen.teamStatsDisplays[1].longestStreak.text,
			screen.teamStatsDisplays[0].possessionProportion.text, screen.teamStatsDisplays[1].possessionProportion.text));
		// Best of each column: most goals, most tackles, fewest times tackled (ties all marked), team streak, possession.
		Assert.Equal(new[] { true, false, false, false }, new[] { left[0], left[1], right[0], right[1] }.Select(d => Marked(d.goalsScored)));
		Assert.Equal(new[] { false, false, true, false }, new[] { left[0], left[1], right[0], right[1] }.Select(d => Marked(d.tacklesMade)));
		Assert.Equal(new[] { false, true, true, true }, new[] { left[0], left[1], right[0], right[1] }.Select(d => Marked(d.tacklesReceived)));
		Assert.True(Marked(screen.teamStatsDisplays[0].longestStreak) && Marked(screen.teamStatsDisplays[0].possessionProportion));
		Assert.False(Marked(left[2].goalsScored));
		// (The match scene's own pieces are another job's: only faults thrown in the stats classes count here.)
		Assert.DoesNotContain(EngineHost.Exceptions, e => new[] { "timerScript", "postGameStats", "StatsDisplay", "MVPMarker", "gameStatTracker" }.Any(c => e.StackTrace.Split('\n')[0].Contains(c)));
	}
}
