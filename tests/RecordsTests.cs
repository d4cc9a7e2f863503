using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Career records, all-time stats, the settings store and options, localization, sound and music.</summary>
public class RecordsTests
{
	static Rewired.Joystick pad;

	/// <summary>The program at its first scene with a fresh profile: the game's caches empty, as in a new process.</summary>
	static void Start()
	{
		World.Start();
		World.Load("splash");
		EngineHost.Frame();
	}

	/// <summary>Loads a screen and gives player 1 a pad.</summary>
	static void Open(string scene)
	{
		World.Load(scene);
		EngineHost.Frame();
		pad = Rewired.ReInput.controllers.ConnectJoystick();
		InputWrapper.AssignJoystickToPlayer(pad, 1);
		EngineHost.RunFor(0.6f);
	}

	static void Press()
	{
		pad.SetButton(0, true);
		EngineHost.Frames(2);
		pad.SetButton(0, false);
		EngineHost.Frames(2);
	}

	static void Push(float x, float y)
	{
		pad.SetAxis(0, x);
		pad.SetAxis(1, y);
		EngineHost.Frames(2);
		pad.SetAxis(0, 0);
		pad.SetAxis(1, 0);
		EngineHost.Frames(12);
	}

	static void Down(int rows) { for (int i = 0; i < rows; i++) Push(0, -1); }

	static string Shown(string name) => GameObject.Find(name).GetComponent<TextMesh>().text;

	/// <summary>A value of the settings store as written to the prefs file (null when absent).</summary>
	static object Saved(string key) =>
		MiniJSON.Json.Deserialize(PlayerPrefs.GetString("videoballPrefs")) is Dictionary<string, object> d && d.TryGetValue(key, out object v) ? v : null;

	/// <summary>A finished local match as it leaves Globals and the stat tracker, ended through timerScript.</summary>
	static void FinishMatch(string[] initials, int leftScore, int rightScore, float seconds, Action<gameStatTracker> play)
	{
		Globals.UnetMultiplayer = Globals.ChallengeMode = false;
		Globals.numberOfPlayers = initials.Length;
		Globals.CurrentLevelName = "basic";
		for (int i = 0; i < 6; i++)
		{
			bool playing = i < initials.Length;
			MotherBrain.playerBehavior[i] = -1;
			Globals.WhichPlayerSlot[i] = playing ? i : -1;
			Globals.playersOnLeft[i] = playing && i < initials.Length / 2;
			Globals.SetPlayerInitials(i + 1, playing ? initials[i] : null);
			if (playing) initialsSelector.AddItemToInitialsList(initials[i]);
		}
		gameStatTracker.InitTracking();
		play?.Invoke(gameStatTracker.Instance);
		displayScores.P1Score = leftScore;
		displayScores.P2Score = rightScore;
		timerScript.startTime = 180;
		timerScript.myTime = 180 - seconds;
		// The clock itself is not running here (its scene objects are the match group's).
		var clock = new GameObject("timer");
		clock.SetActive(false);
		clock.AddComponent<timerScript>().EndOfGameStatTrack();
	}

	/// <summary>The host program as a new process on the same prefs folder, opening a screen once it reaches the main menu.</summary>
	static string RunProgramAndOpen(string scene)
	{
		var start = new ProcessStartInfo("dotnet", $"\"{typeof(Program).Assembly.Location}\" --seconds 12 --open {scene}")
		{ RedirectStandardOutput = true, UseShellExecute = false, StandardOutputEncoding = System.Text.Encoding.UTF8 };
		using var p = Process.Start(start);
		string output = p.StandardOutput.ReadToEnd();
		p.WaitForExit();
		return output;
	}

	[Fact]
	public void CareerRecordsAreSavedAtMatchEndShownPerInitialsAndForAllThenDeleted()
	{
		Start();
		// AA and BB (left) beat CC and DD 3-1 in two minutes; AA fired a level 2 shot, tackled CC and dunked.
		FinishMatch(new[] { "AA", "BB", "CC", "DD" }, 3, 1, 120, t =>
		{
			t.AddShotFired(1, 2);
			t.BulletHitPlayer(1, 3);
			t.TrackSlamdunk(1);
		});
		Assert.NotNull(Saved("AA2v2"));
		Assert.NotNull(Saved("AABB"));
		// The team's side counters are kept with its record.
		var team = savedTeamStats.GetTeamStats("BB", "AA");
		Assert.Equal((1, 0, 1, 1), (team.wins, team.losses, team.leftGames, team.leftWins));
		Assert.Equal(100f, team.TeamLeftWinPercent("AA", "BB"));
		Assert.Equal(1, savedTeamStats.GetTeamStats("CC", "DD").rightGames);

		// Back at the title the caches are dropped, so the screen reads what was saved.
		savedPlayerStats.allPlayerStats = new Hashtable();
		allTimeStats.ClearStats();
		Open("sceneRecords");
		Assert.Equal("All", Shown("name"));
		Push(0, 1);
		Assert.Equal("AA", Shown("name"));
		Press();
		Assert.Equal("AA", Shown("initialsText"));
		Assert.Equal("1", Shown("gamesPlayed1"));
		Assert.Equal("1/0/0", Shown("winsLossesTiesFromLeft1"));
		Assert.Equal("00h02m00s", Shown("timeInGame1"));
		Assert.Equal("1", Shown("lvl2Shots1"));
		Assert.Equal("1", Shown("tackles1"));
		Assert.Equal("1", Shown("slamDunks1"));
		Assert.Equal("0", Shown("gamesPlayed0"));
		Assert.Equal("BB (1/0/0)", Shown("bestFriend"));
		Press();
		Assert.Null(GameObject.Find("recordsStats(Clone)"));
		Push(0, -1);
		Press();
		Assert.Equal("All", Shown("initialsText"));
		Assert.Equal("1", Shown("gamesPlayed1"));
		Assert.Equal("1", Shown("totalShots1"));
		Assert.Equal("120.00 s", Shown("longestGame1"));
		Press();

		// Delete AA: right to the delete column, confirm "yes".
		Push(0, 1);
		Push(-1, 0);
		Press();
		Assert.Equal("AA", Shown("initials"));
		Press();
		EngineHost.RunFor(0.5f);
		Assert.Equal(new[] { "BB", "CC", "DD" }, PlayerPrefsX.GetStringArray("InitialsList"));
		Assert.Null(Saved("AA2v2"));
		Assert.Null(Saved("AABB"));
		Assert.NotNull(Saved("CCDD"));
		// Initials registered again start with no record.
		initialsSelector.AddItemToInitialsList("AA");
		Assert.Equal(0, savedPlayerStats.GetPlayerStatsByMode("AA", 1).GamesPlayed());
		EngineHost.RunFor(0.6f);
		Push(0, 1);
		Assert.Equal("BB", Shown("name"));
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void AllTimeTotalsAreSavedAndSteamStatsAndAchievementsReachTheService()
	{
		Start();
		FinishMatch(new[] { "AA", "BB" }, 0, 1, 90, t =>
		{
			for (int i = 0; i < 100; i++) t.BallReversed(1);
			for (int i = 0; i < 3; i++) t.BallSlammed(2);
			t.BulletDestroyedBarrier(2);
		});
		// The totals come back from "alltimestats" on the next load.
		allTimeStats.ClearStats();
		var all = allTimeStats.Instance();
		Assert.Equal((1, 90f, 100, 3, 1, 1), (all.gamesPlayed[0], all.timeSpentInGame[0], all.reversals[0], all.slams[0], all.barriersDestroyed[0], all.gamesWonRight[0]));
		Assert.NotNull(Saved("alltimestats"));
		// Stats are set as they change; an unlock stores them with the achievement, the rest wait for the next one.
		Steamworks.SteamUserStats.GetStat("STAT_SLAMS", out int slams);
		Steamworks.SteamUserStats.GetStat("STAT_TIME", out float time);
		Assert.Equal((3, 90f), (slams, time));
		// What the Steam service holds once this user's stats are fetched again.
		Assert.True(Steamworks.SteamUserStats.RequestCurrentStats());
		Steamworks.SteamUserStats.GetAchievement("COUNTERATTACKER", out bool reversalsUnlocked);
		Steamworks.SteamUserStats.GetAchievement("SLAMMER", out bool slamsUnlocked);
		Steamworks.SteamUserStats.GetStat("STAT_REVERSALS", out int reversals);
		Assert.Equal((true, false, 100), (reversalsUnlocked, slamsUnlocked, reversals));
	}

	[Fact]
	public void OptionsAreSavedUsedAndReadBackAfterARestart()
	{
		Start();
		Open("optionsMenu");
		Assert.Equal(("on", "on", "on"), (Shown("soundValue"), Shown("musicValue"), Shown("vibrationValue")));
		string markers = Shown("markersValue"), flipped = markers == "on" ? "off" : "on";
		// Rows: language, announcer, track, sound, music, vibration, markers, colour, background, field lines, decal, back.
		Down(3); Press();      // sound off
		Down(1); Press();      // music off
		Down(1); Press();      // vibration off
		Down(1); Press();      // markers flipped
		Down(1); Push(1, 0);   // colour: the step before palette 1 is random
		Down(1); Push(-1, 0);  // next background
		Down(1); Push(-1, 0);  // next field lines
		Down(1); Push(-1, 0);  // next ball decal
		Assert.Equal(("off", "off", "off", flipped, "?"), (Shown("soundValue"), Shown("musicValue"), Shown("vibrationValue"), Shown("markersValue"), Shown("colourValue")));
		Assert.Equal(("2", "2"), (Shown("backgroundValue"), Shown("fieldLinesValue")));
		// Their users see the new values.
		Assert.Equal(0f, musicHandler.Instance.GetComponent<AudioSource>().volume);
		Assert.Equal(0f, SfxManager.GetSoundVolume());
		Assert.False(Vibration.GetVibrationEnabledSetting());
		Assert.True(globalColors.IsRandom());
		Assert.Equal((1, 1, 1), (BackgroundSelector.bgIndex, BackgroundSelector.fieldLineIndex, BallDecal.decalIndex));
		Down(1);
		Press();
		Assert.Equal("sceneOne", Application.loadedLevelName);

		// A new run of the program on the same prefs folder shows the saved choices.
		string run = RunProgramAndOpen("optionsMenu");
		Assert.Contains("scene loaded: optionsMenu", run);
		foreach (string line in new[] { "soundValue: off", "musicValue: off", "vibrationValue: off", "markersValue: " + flipped, "colourValue: ?" })
			Assert.Contains(line, run);
	}

	[Fact]
	public void LanguageTablesLoadTheChoiceChangesTheTextAndPersists()
	{
		Start();
		Assert.Equal(new[] { "English", "Français" }, LocalizationManager.Instance().GetLanguageList().Select(l => l.name));
		Open("optionsMenu");
		Assert.Equal(("English", "Back"), (Shown("languageValue"), Shown("label")));
		// The rules for one ball read "1 " and this word.
		Assert.Equal("ball", LocalizationManager.Instance().GetLocalizedWordForKey("balllower"));
		Push(-1, 0);
		Assert.Equal(("Français", "Retour"), (Shown("languageValue"), Shown("label")));
		Assert.Equal(("Musique coupée", "balle"), (LocalizationManager.Instance().GetLocalizedWordForKey("musicOff"), LocalizationManager.Instance().GetLocalizedWordForKey("balllower")));
		Assert.Equal(1L, Saved("LANGUAGE_INDEX_KEY"));

		string run = RunProgramAndOpen("optionsMenu");
		Assert.Contains("languageValue: Français", run);
		Assert.Contains("label: Retour", run);
	}

	[Fact]
	public void AnnouncerClipsPlayPerEventTheSetSwitchesTracksPlayAndVolumesAreSaved()
	{
		Start();
		var voice = SfxManager.Instance().GetComponent<AudioSource>();
		displayScores.ScoreLimit = 0;
		SfxManager.PlayRandomSlamdunk(1);
		Assert.Equal(("arcade.slamdunkSounds", 0.5f, true), (voice.clip.name, voice.volume, voice.isPlaying));

		Open("optionsMenu");
		Assert.Equal(2, announcerPreloader.holdIt.length);
		Assert.Equal("Arcade", Shown("announcerValue"));
		Down(1);
		Push(1, 0);
		EngineHost.Frame();
		Assert.Equal("Classic", Shown("announcerValue"));
		Assert.Equal("classic.getReadySounds", voice.clip.name);
		SfxManager.PlayRandomHomerun(1);
		EngineHost.RunFor(1.5f);
		Assert.Equal("classic.homerunSounds", voice.clip.name);

		var music = musicHandler.Instance.GetComponent<AudioSource>();
		Down(1);
		Push(-1, 0);
		Push(-1, 0);
		Assert.Equal(("Shuffle One", "Music/shuffle1", true), (Shown("trackValue"), music.clip.name, music.isPlaying));
		Down(1);
		Press();
		Assert.Equal(0f, SfxManager.GetSoundVolume());
		Down(8);
		Press();
		Assert.Equal("sceneOne", Application.loadedLevelName);
		Assert.Equal(0L, Saved("ANNOUNCER_INDEX"));
		Assert.Equal(0.0, Convert.ToDouble(Saved("SoundVolume")));
	}

	[Fact]
	public void PalettesFillEveryRoleAndRandomCanDrawEachOne()
	{
		World.Start();
		// A fresh program's palette table, filled from distinct inspector colours.
		globalColors.staticsSet = false;
		var go = new GameObject("globalColors");
		go.SetActive(false);
		var colors = go.AddComponent<globalColors>();
		var fields = typeof(globalColors).GetFields().Where(f => f.FieldType == typeof(Color)).ToList();
		for (int i = 0; i < fields.Count; i++) fields[i].SetValue(colors, new Color(i / 200f, 1 - i / 200f, 0.5f));
		go.SetActive(true);
		Color Field(string name) => (Color)typeof(globalColors).GetField(name).GetValue(colors);
		for (int mode = 1; mode <= 15; mode++)
		{
			string[] roles = { "PlayerOne", "PlayerTwo", "PlayerThree", "PlayerFour", "Background", "Walls", "P1OverFloor", "P2OverFloor", "Stripes" };
			for (int role = 1; role <= 9; role++)
				Assert.True(globalColors.ColorArray[mode, role] == Field(roles[role - 1] + mode), $"palette {mode} role {role}");
		}
		var drawn = new HashSet<int>();
		for (int i = 0; i < 300; i++)
		{
			globalColors.SetColor(0);
			drawn.Add(globalColors.GetColor());
		}
		Assert.Equal(Enumerable.Range(1, 15), drawn.OrderBy(n => n));
		globalColors.SetColor(1);
	}

	[Fact]
	public void WobbleSwingsOverTime()
	{
		World.Start();
		var w = new GameObject("wobble").AddComponent<wobble>();
		var xs = new List<float>();
		for (int i = 0; i < 30; i++)
		{
			EngineHost.Frame();
			xs.Add(w.transform.position.x);
		}
		Assert.True(xs.Max() - xs.Min() > 20, string.Join(" ", xs));
	}
}
