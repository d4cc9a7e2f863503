using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using static Boot;

/// <summary>
/// Scenes and prefabs of the match jobs, as the engine's scene and prefab files would hold them: "gameScene"
/// (GameRuleset.CreateGame loads it), the arenas loaded into it, and the templates a match instantiates
/// (ship, spawn ring, countdown, ball, shots, barrier, pooled effects, pause menu, end strip). The host's
/// --match option and the tests use the same registration.
/// </summary>
public static class MatchScenes
{
	/// <summary>Goals stand at x = ±GoalX (team 0, the left team, defends +x); field lines at ±LineX; walls at z = ±WallZ.</summary>
	const float GoalX = 38, LineX = 12, WallZ = 19;
	static readonly string[] Arenas = { "basic", "pro", "vallarioTest" };

	static Transform countdown, ring, pauseMenu, gameStrip, gameSplash;
	static postGameStats postGame;
	static GameObject ball, barrierPrefab;
	static GameObject[] shots;

	public static void Register()
	{
		ring = RingPrefab(ShipPrefab("Prefabs/playerOne").transform);
		pauseMenu = PauseMenuPrefab();
		// The controller prompt (host/Boot.cs) pauses the match with the same menu.
		((GameObject)Resources.Load("Prefabs/controllerDisconnected")).GetComponent<GamePauser>().pauseMenu = pauseMenu;
		countdown = CountdownPrefab();
		ball = BallPrefab();
		shots = new[] { ShotPrefab("bullet2"), ShotPrefab("bullet3"), ShotPrefab("bullet5") };
		barrierPrefab = BarrierPrefab();
		gameSplash = EngineHost.CreatePrefab(null, "gameSplash").transform;
		gameStrip = GameStripPrefab();
		postGame = PostGameStatsPrefab();
		EngineHost.RegisterScene("gameScene", GameScene);
		foreach (string a in Arenas) EngineHost.RegisterScene(a, Arena);
		for (int i = 1; i <= 14; i++) EngineHost.RegisterScene("challenge" + i.ToString("00"), Arena);
	}

	/// <summary>
	/// --match [arena] [seconds] [score limit] [balls]: a local match through GameRuleset.CreateGame, players 1
	/// and 2 (left) against 3 and 4, every slot a bot (no initials) as the team-select screens make them
	/// (MotherBrain.SetBehavior); the host plays the physics engine's contacts and prints the score.
	/// </summary>
	public static void StartFromArgs(string[] args)
	{
		int at = Array.IndexOf(args, "--match");
		if (at < 0) return;
		string Arg(int k, string def) => at + k < args.Length && !args[at + k].StartsWith("--") ? args[at + k] : def;
		string arena = Arg(1, "basic");
		// RulesSetup clears the bots, then loads the arena: the slots are made bots once it is in.
		string[] bots = { "Striker", "Sweeper", "Jammer", "Center" };
		EngineHost.SceneLoaded += name => { if (name == arena) for (int i = 0; i < bots.Length; i++) MotherBrain.SetBehavior(i + 1, bots[i]); };
		EngineHost.EarlyUpdate += Contacts.Step;
		GameRuleset.CreateGame(null, arena, float.Parse(Arg(2, "60"), CultureInfo.InvariantCulture),
			int.Parse(Arg(4, "2")), int.Parse(Arg(3, "5")), Clip("bgm", 120));
	}

	// ----- scenes -----

	/// <summary>"gameScene": the match machinery; RulesSetup (last) loads the arena and makes the countdown.</summary>
	public static void GameScene()
	{
		MatchObjects();
		new GameObject("RulesSetup").AddComponent<RulesSetup>().countdownObj = countdown;
	}

	/// <summary>The objects a match needs in the scene that holds it (settings, camera, pools, clock, scores, pop-ups, pauser).</summary>
	public static void MatchObjects()
	{
		Settings();
		InputObject();
		var cam = Node("Main Camera", Node("1Elements"));
		cam.gameObject.tag = "MainCamera";
		cam.gameObject.AddComponent<Camera>().orthographicSize = 23;
		cam.position = new Vector3(0, 60, 0);
		Pools();
		new GameObject("BarrierLimiter").AddComponent<BarrierLimiter>().maxBarriersPerTeam = 3;
		new GameObject("togglePlayers").AddComponent<togglePlayers>().playerSpawnGraphic = ring;
		var timer = Text("timer", null).gameObject.AddComponent<timerScript>();
		timer.wobbleScript = timer.gameObject.AddComponent<wobbleGeneral>();
		timer.gameObjPrefab = gameStrip;
		timer.gameSplash = gameSplash;
		timer.postGameStatsPrefab = postGame;
		timer.endSplashDelayTime = 1;
		// The score cubes: each shows one team's score on its text (team 1 is the left team).
		var scores = new GameObject("scores").AddComponent<displayScores>();
		displayScoresCube Cube(string side, int team) { var c = Text("score" + side, scores.transform).gameObject.AddComponent<displayScoresCube>(); c.whichTeam = team; c.wobbleScript = c.gameObject.AddComponent<wobbleGeneral>(); return c; }
		scores.cubeScore1 = Cube("Left", 1);
		scores.cubeScore2 = Cube("Right", 2);
		new GameObject("multigoalTracker").AddComponent<multigoalTracker>();
		Popups();
		new GameObject("GamePauser").AddComponent<GamePauser>().pauseMenu = pauseMenu;
		var lines = EngineHost.CreatePrefab(null, "pgramsWall").transform;
		Node("scoreboard3").gameObject.AddComponent<scoreboardPosition>().pgramsWallObj = lines;
		var bottom = Node("logoForBottom").gameObject.AddComponent<scoreboardPosition>();
		bottom.forBottom = true;
		bottom.pgramsWallObj = lines;
	}

	/// <summary>
	/// The tuning values (SetVariables) that every scene with play in it holds, alike: the first to start sets them
	/// for the whole run.
	/// </summary>
	public static void Settings()
	{
		var settings = new GameObject("SetVariables").AddComponent<SetVariables>();
		// A tap of Shoot fires a level 1 shot; levels 2 and 3 and the barrier need a hold.
		settings.tapToShoot = true;
		// The arenas an online match picks from, per team size (LobbyInfo).
		settings.levelSet1v1 = settings.levelSet2v2 = settings.levelSet3v3 = new[] { "basic", "pro" };
	}

	/// <summary>An arena: field, goals, walls, zone lines, spawn points and the ball spawner.</summary>
	public static void Arena()
	{
		var level = Node("levelObj");
		Node("topWall", level).position = new Vector3(0, 0, -WallZ);
		Node("scoreWallRight", level).position = new Vector3(-GoalX, 0, 0);
		Node("centerRingLines", level);
		Goal("rightwall", -GoalX, level);
		Goal("leftwall", GoalX, level);
		foreach (float z in new[] { -WallZ, WallZ }) Solid("wall", new Vector3(0, 0, z), level);
		Node("ZoneLine", level).gameObject.tag = "ZoneLine";
		level.Find("ZoneLine").position = new Vector3(LineX, 0, 0);
		foreach (float x in new[] { LineX, -LineX })
		{
			var line = Node("fieldLine", level);
			line.position = new Vector3(x, 0, 0);
			line.gameObject.AddComponent<fieldLinePosition>();
		}
		var spawns = Node("spawnPositions", level).gameObject.AddComponent<spawnPositions>();
		Transform Spawn(string n, float x, float z) { var t = Node(n, spawns.transform); t.position = new Vector3(x, 20, z); return t; }
		spawns.p1L = Spawn("p1L", 24, 8); spawns.p1R = Spawn("p1R", -24, 8);
		spawns.p2L = Spawn("p2L", 24, -8); spawns.p2R = Spawn("p2R", -24, -8);
		spawns.p3L = Spawn("p3L", 30, 0); spawns.p3R = Spawn("p3R", -30, 0);
		var gen = Node("generateAsteroidsRound", level).gameObject.AddComponent<generateAsteroids2>();
		var spawner = Node("spawner", gen.transform).gameObject;
		spawner.tag = "spawner";
		var seg = spawner.AddComponent<octSegParent>();
		seg.forAsteroids = true;
	}

	static void Goal(string tag, float x, Transform level)
	{
		var wobble = Node(tag + "Goal", level).gameObject.AddComponent<goalWobble>();
		var wall = Node(tag, wobble.transform).gameObject;
		wall.tag = tag;
		wall.transform.position = new Vector3(x, 0, 0);
		wall.transform.localScale = new Vector3(2, 4, 2 * WallZ);
		wall.AddComponent<BoxCollider>().isTrigger = true;
		// The net: particles along the goal that flop as the goal's floppers pass out of them.
		for (int i = -2; i <= 2; i++)
		{
			var net = Node("net", wobble.transform);
			net.gameObject.AddComponent<BoxCollider>().isTrigger = true;
			net.gameObject.AddComponent<goalParticleFlopper>().graphic = Node("graphic", net);
			net.position = new Vector3(x, 0, i * WallZ / 3);
		}
	}

	static GameObject Solid(string tag, Vector3 at, Transform parent)
	{
		var go = Node(tag, parent).gameObject;
		go.tag = tag;
		go.transform.position = at;
		go.AddComponent<BoxCollider>();
		return go;
	}

	// ----- pools and effects -----

	static void Pools()
	{
		var pool = new GameObject("ObjectPool").AddComponent<ObjectPool>();
		pool.ballPrefab = ball;
		pool.lvl1Prefab = shots[0]; pool.lvl2Prefab = shots[1]; pool.lvl3Prefab = shots[2];
		pool.maxLvl1sPerPlayer = pool.maxLvl2sPerPlayer = pool.maxLvl3sPerPlayer = 4;
		pool.barrierPrefab = barrierPrefab;
		pool.maxBarriers = 12;
		pool.playerTrailPrefab = Effect("PlayerTrail", 1);
		pool.exhaustPrefab = Effect("Exhaust", 0.5f);
		pool.exhaustPrefab.AddComponent<Rigidbody>();
		pool.bulletTrailPrefab = Effect("BulletTrail", 0.5f);
		pool.bulletShrinkSimplePrefab = Effect("BulletShrinkSimple", 0.5f);
		pool.bulletShrinkPrefab = Effect("BulletShrink", 0.5f);
		pool.bulletExplodePrefab = Effect("BulletExplode", 1);
		pool.shardPrefab = Effect("Shard", 1);
		pool.kitePrefab = Effect("Kite", 1);
		pool.wallBlobPrefab = Effect("WallBlob", 1);
		pool.smartWallBlobPrefab = Effect("SmartWallBlob", 1);
		pool.explodestroidPrefab = Effect("Explodestroid", 1);
		pool.ballShrinkPrefab = Effect("BallShrink", 1);
		pool.topPopperPrefab = TopPopperPrefab();
		pool.maxExhaustsPerPlayer = pool.maxShardsPerPlayer = pool.maxKitesPerPlayer = pool.maxBulletExplodeObjectsPerPlayer = 3;
		pool.maxExplodestroids = pool.maxBallShrinks = 3;
		pool.maxTopPoppers = 2;
	}

	/// <summary>A pooled effect that returns itself to its pool after its time.</summary>
	static GameObject Effect(string pool, float seconds)
	{
		var go = EngineHost.CreatePrefab(null, pool);
		var back = go.AddComponent<TimedPoolObjectDeactivator>();
		back.objectType = pool;
		back.timeToDestruct = seconds;
		back.useMyDeltaTime = true;
		return go;
	}

	static GameObject TopPopperPrefab()
	{
		var go = EngineHost.CreatePrefab(null, "TopPopper");
		var t = go.AddComponent<touchDLeftPos>();
		t.text = Text("text", go.transform);
		t.nameText = Text("name", go.transform);
		t.nameFrame = Node("nameFrame", go.transform).gameObject;
		t.colorScriptsToFlop = new colorScript[0];
		var back = go.AddComponent<TimedPoolObjectDeactivator>();
		back.objectType = "TopPopper";
		back.timeToDestruct = 3;
		back.useMyDeltaTime = true;
		return go;
	}

	static void Popups()
	{
		var m = new GameObject("messagePopupManager").AddComponent<messagePopupManager>();
		m.messageDuration = 2; m.quickMessageDuration = 1; m.slideSpeed = 40; m.infoTopicIdleLimit = 5;
		m.scalingTransform = Node("scaling", m.transform);
		popupMessage Slide(int i) { var p = Node("slide" + i, m.scalingTransform).gameObject.AddComponent<popupMessage>(); p.textMesh = p.gameObject.AddComponent<TextMesh>(); p.messageDisplayTimeLimit = 2; p.slideSpeed = 40; return p; }
		m.twoPlayerSlides = new[] { Slide(0), Slide(1) };
		m.fourPlayerSlides = new[] { Slide(2), Slide(3), Slide(4), Slide(5) };
		m.sixPlayerSlides = new[] { Slide(6), Slide(7), Slide(8), Slide(9), Slide(10), Slide(11) };
		m.teamSliders = new popupMessageTeam[2];
		for (int i = 0; i < 2; i++)
		{
			var team = m.teamSliders[i] = Node("team" + i, m.scalingTransform).gameObject.AddComponent<popupMessageTeam>();
			team.textMesh = Text("text", team.transform);
			team.nameMesh = Text("name", team.transform);
			team.nameMesh.gameObject.AddComponent<textScale>();
			team.playerGraphic = Node("player", team.transform).gameObject.AddComponent<renderCaptain>();
			Transform[] Captains(string side) => new[] { 1, 2, 3 }.Select(k => { var t = Node(side + k, team.playerGraphic.transform); t.gameObject.AddComponent<MeshRenderer>(); return t; }).ToArray();
			team.playerGraphic.leftGraphics = Captains("left");
			team.playerGraphic.rightGraphics = Captains("right");
			team.playerIcon = team.playerGraphic.transform;
			team.nameFrame = Node("nameFrame", team.transform).gameObject;
			team.messageManager = m;
			team.upPosition = new Vector3(0, 0, 4);
		}
	}

	// ----- prefabs -----

	/// <summary>
	/// The ship: playerOneMove on the root, the fire script on a child with the shoot box, charge blinks and
	/// wedges, the exhaust, the initials marker. Registered under <paramref name="path"/>; host/Online.cs builds
	/// OnlinePrefabs/playerOne from it.
	/// </summary>
	public static GameObject ShipPrefab(string path, bool fireOnRoot = false)
	{
		var ship = EngineHost.CreatePrefab(path, "playerOne");
		ship.tag = "playerOne";
		ship.layer = 12;
		ship.AddComponent<Rigidbody>();
		ship.AddComponent<BoxCollider>();
		var move = ship.AddComponent<playerOneMove>();
		move.blinkGraphic = Node("blink", ship.transform);
		var graphic = Colored("graphic", ship.transform);
		Marker(ship);
		var box = Node("shootBox", ship.transform);
		box.localPosition = new Vector3(0, 0, 1);
		var fire = (fireOnRoot ? ship.transform : Node("fire", ship.transform)).gameObject.AddComponent<playerOneFire>();
		fire.parentScript = fire.otherScript = move;
		fire.shootBoxObj = box;
		fire.parentColor = graphic;
		fire.implodeObj = EngineHost.CreatePrefab(null, "implode").transform;
		Transform Blink(string n) { var b = Node(n, fire.transform); Node("circle20Sided", b).gameObject.AddComponent<bulletShrink>(); b.gameObject.SetActive(false); return b; }
		fire.chargeBlinkPrefab2 = Blink("chargeBlink2");
		fire.chargeBlinkPrefab3 = Blink("chargeBlink3");
		fire.chargeBlinkPrefab4 = Blink("chargeBlink4");
		fire.wedgeScaleScript = Node("wedge", fire.transform).gameObject.AddComponent<shotScaleChange>();
		fire.wedgeCaptainScript = Node("wedgeCaptain", fire.transform).gameObject.AddComponent<shotScaleChange>();
		fire.clientBarrier = Node("clientBarrier", fire.transform).gameObject.AddComponent<MeshRenderer>();
		var exhaust = Node("exhaust", ship.transform).gameObject.AddComponent<playerOneExhaust>();
		exhaust.parentScript = move;
		exhaust.myColorScript = graphic;
		exhaust.makeDottedLine = false;
		return ship;
	}

	static void Marker(GameObject on)
	{
		var prefab = EngineHost.CreatePrefab(null, "InitialsMarker");
		var m = prefab.AddComponent<InitialsMarker>();
		m.graphics = Node("graphics", prefab.transform);
		m.initialsText = Text("initials", m.graphics);
		m.initialsUnderText = Text("initialsUnder", m.graphics);
		m.triangleObj = Node("triangle", m.graphics);
		m.triangleUnderObj = Node("triangleUnder", m.graphics);
		m.shrinkSpeed = 2; m.smallSize = 0.5f;
		var gen = on.AddComponent<InitialsMarkerGenerator>();
		gen.InitialsMarkerPrefab = prefab;
		gen.offset = new Vector3(0, 0, -3);
	}

	/// <summary>The spawn ring togglePlayers places per slot; it releases the ship once charged.</summary>
	static Transform RingPrefab(Transform ship)
	{
		var go = EngineHost.CreatePrefab(null, "playerSpawn");
		var seg = go.AddComponent<octSegParent>();
		seg.forPlayerSpawn = true;
		seg.playerOneObj = ship;
		seg.innerCircleColorScript = Colored("innerCircle", go.transform);
		var spin = Node("spinShip", go.transform);
		seg.octSegSpinShipChild = spin;
		var s = seg.octSegSpinShipChildScript = spin.gameObject.AddComponent<octSegSpinShip>();
		s.parentOctSegParentScript = seg;
		s.childColorScript = Colored("color", spin);
		Transform G(string n) { var t = Node(n, spin); t.gameObject.AddComponent<MeshRenderer>().enabled = false; return t; }
		s.graphicLeft1 = G("left1"); s.graphicLeft2 = G("left2"); s.graphicLeft3 = G("left3");
		s.graphicRight1 = G("right1"); s.graphicRight2 = G("right2"); s.graphicRight3 = G("right3");
		Marker(go);
		return go.transform;
	}

	/// <summary>The countdown RulesSetup makes: it counts from the jingle to Go, then spawns the rings and the ball.</summary>
	static Transform CountdownPrefab()
	{
		var go = EngineHost.CreatePrefab("Prefabs/countdown", "countdown");
		var c = go.AddComponent<countdownHandler>();
		go.AddComponent<GamePauser>().pauseMenu = pauseMenu;
		c.myParent = go;
		c.countingDown = true;
		colorScript Step(string n, out Transform t) { var s = Colored(n, go.transform); t = s.transform; return s; }
		c.script7 = Step("7", out c.obj7); c.script6 = Step("6", out c.obj6); c.script5 = Step("5", out c.obj5);
		c.script4 = Step("4", out c.obj4); c.script3 = Step("3", out c.obj3); c.script2 = Step("2", out c.obj2);
		c.script1 = Step("1", out c.obj1); c.scriptGo = Step("Go", out c.objGo);
		c.bgAlphaChanger = Fader("bg", go.transform);
		var ready = c.getReadyScript = Node("getReady", go.transform).gameObject.AddComponent<getReady>();
		ready.enabled = false;
		ready.countDownScript = c;
		ready.getReadyObj = Node("getReadyText", ready.transform);
		ready.videoballObj = Node("logo", ready.transform);
		ready.vbToScaleObj = Node("logoScale", ready.transform);
		ready.infoPosScript = Node("info", ready.transform).gameObject.AddComponent<posEdgeOfScreen>();
		ready.infoPosScript2 = Node("info2", ready.transform).gameObject.AddComponent<posEdgeOfScreen>();
		ready.topLeftPosScript = Node("topLeft", ready.transform).gameObject.AddComponent<posEdgeOfScreen>();
		ready.bottomBgStripLerp = Node("bottomStrip", ready.transform).gameObject.AddComponent<posLerper3>();
		ready.topBgStripLerp = Node("topStrip", ready.transform).gameObject.AddComponent<posLerper3>();
		ready.vbAlpha1 = Fader("vb1", ready.transform);
		ready.vbAlpha2 = Fader("vb2", ready.transform);
		ready.whiteFlashScript = Colored("flash", ready.transform);
		return go.transform;
	}

	static alphaChanger Fader(string name, Transform parent)
	{
		var c = Colored(name, parent);
		var a = c.gameObject.AddComponent<alphaChanger>();
		a.myColorScript = c;
		return a;
	}

	/// <summary>
	/// The ball (pool "Ball"): goal handling, shot reactions, the pull back into the field. Like the shots and the
	/// barrier it is networked; its name gives it the asset id of OnlinePrefabs/asteroid (host/Online.cs).
	/// </summary>
	static GameObject BallPrefab()
	{
		var go = EngineHost.CreatePrefab(null, "asteroid");
		go.tag = "Asteroid";
		go.AddComponent<UnityEngine.Networking.NetworkIdentity>();
		go.AddComponent<Rigidbody>();
		go.AddComponent<BoxCollider>();
		var goal = go.AddComponent<asteroidHitSpikeBlackHole>();
		goal.asteroidWobbleScript = goal.scaleChangerWhenHit = go.AddComponent<wobbleGeneral>();
		var scale = Node("scale", go.transform).gameObject;
		goal.asteroidScaleScript = scale.AddComponent<asteroidScale>();
		goal.asteroidScaleScript.myWobbleScript = scale.AddComponent<wobbleGeneral>();
		var flopper = EngineHost.CreatePrefab(null, "goalFlopper");
		flopper.tag = "goalFlopper";
		flopper.AddComponent<goalFlopperPower>();
		flopper.AddComponent<BoxCollider>().isTrigger = true;
		goal.goalFlopperObj = flopper.transform;
		goal.scoreEnhanceObj = EngineHost.CreatePrefab(null, "scoreEnhance").transform;
		var hit = go.AddComponent<hitByChargedBullet2>();
		hit.slamCircleWhite = Node("slamCircleWhite", go.transform);
		Colored("color", go.transform);
		hit.brightGraphic = Colored("bright", go.transform).transform;
		hit.makeImageScript = Node("images", go.transform).gameObject.AddComponent<bulletImageMaker>();
		hit.makeImageScript.enabled = false;
		hit.makeImageScript.white = true;
		hit.makeImageScript.imagePrefab = EngineHost.CreatePrefab(null, "ballImage").transform;
		hit.bulletStickObj = EngineHost.CreatePrefab(null, "bulletStick").transform;
		hit.slamFollowObj = SlamFollowPrefab();
		go.AddComponent<asteroidSucked>().isAsteroid = true;
		return go;
	}

	static Transform SlamFollowPrefab()
	{
		var go = EngineHost.CreatePrefab(null, "slamFollow");
		var s = go.AddComponent<slamFollow>();
		s.trailBallObj = Colored("trailBall", go.transform).transform;
		s.cubeObj = Colored("cubeFollow", go.transform).transform;
		Colored("underCube", s.cubeObj);
		s.underBallObj = Colored("underBall", go.transform).transform;
		s.impactWhite = EngineHost.CreatePrefab(null, "impactWhite").transform;
		return go.transform;
	}

	/// <summary>A shot of one level (tag bullet2, bullet3 or bullet5), pooled as "Lvl1".."Lvl3".</summary>
	public static GameObject ShotPrefab(string tag)
	{
		var go = EngineHost.CreatePrefab(null, tag);
		go.tag = tag;
		go.AddComponent<UnityEngine.Networking.NetworkIdentity>();
		go.AddComponent<Rigidbody>();
		go.AddComponent<BoxCollider>();
		go.AddComponent<bulletCollisions>();
		go.AddComponent<VelocityTracker>();
		Colored("color", go.transform);
		return go;
	}

	/// <summary>The barrier (pool "Barrier"): nine cubes, health, team colour, the limiter.</summary>
	static GameObject BarrierPrefab()
	{
		var go = EngineHost.CreatePrefab(null, "barrier1");
		go.tag = "barrier1";
		go.AddComponent<UnityEngine.Networking.NetworkIdentity>();
		go.AddComponent<Rigidbody>();
		var box = go.AddComponent<BoxCollider>();
		var b = go.AddComponent<barrier>();
		var hit = go.AddComponent<barrierHitAnything>();
		b.myCollider = hit.myCollider = box;
		b.myColorScript = Colored("color", go.transform);
		b.myNavMeshObstacle = go.AddComponent<NavMeshObstacle>();
		b.wobbleScript = hit.wobbleScript = go.AddComponent<wobbleGeneral>();
		for (int i = 0; i < 9; i++) b.cubeGraphics[i] = Colored("cube" + i, go.transform).transform;
		return go;
	}

	/// <summary>The pause menu GamePauser makes: resume, sound, music, markers, track, colour, quit (with its yes/no).</summary>
	static Transform PauseMenuPrefab()
	{
		var go = EngineHost.CreatePrefab(null, "pauseMenu");
		var cursor = Node("cursor", go.transform);
		var p = cursor.gameObject.AddComponent<cursorPaused>();
		var grab = Node("planeVertexGrab", cursor);
		Node("Plane", grab).gameObject.AddComponent<MeshRenderer>();
		Node("playeBlink", grab).gameObject.AddComponent<MeshRenderer>().enabled = false;
		p.positionObjs = new Transform[7];
		for (int i = 0; i < 7; i++) { p.positionObjs[i] = Node("row" + i, go.transform); p.positionObjs[i].localPosition = new Vector3(0, 0, -2.5f * i); }
		p.soundEnableScript = p.positionObjs[1].gameObject.AddComponent<soundEnableOption>();
		p.soundEnableScript.display = Text("value", p.positionObjs[1]);
		p.musicToggleScript = p.positionObjs[2].gameObject.AddComponent<musicEnableOption>();
		p.musicToggleScript.display = Text("value", p.positionObjs[2]);
		p.markersEnableScript = p.positionObjs[3].gameObject.AddComponent<markersEnable>();
		p.markersEnableScript.display = Text("value", p.positionObjs[3]);
		p.musicDisplay = Text("track", p.positionObjs[4]);
		p.musicSelectionScript = p.positionObjs[4].gameObject.AddComponent<trackSelector>();
		p.musicSelectionScript.mode = TrackSelectionMode.Pause;
		p.musicSelectionScript.trackListText = (TextAsset)Resources.Load("shuffletracks");
		p.musicSelectionScript.TrackDisplay = p.musicDisplay;
		p.colorDisplayMesh = Text("color", p.positionObjs[5]);
		p.bgmObj = p.positionObjs[4]; p.colorsObj = p.positionObjs[5]; p.quitObj = p.positionObjs[6];
		p.holderObj = Node("holder", go.transform);
		p.swipeInObj = EngineHost.CreatePrefab(null, "swipeIn").transform;
		var confirm = Node("confirmMenu", go.transform);
		var yes = Node("cursor", confirm).gameObject.AddComponent<cursorPausedYesNo>();
		yes.positionObjs = new[] { Node("yes", confirm), Node("no", confirm) };
		yes.prevCursorScript = p;
		yes.myPlane = Node("plane", yes.transform); yes.myPlane.gameObject.AddComponent<MeshRenderer>();
		yes.blinkPlane = Node("blink", yes.transform); yes.blinkPlane.gameObject.AddComponent<MeshRenderer>().enabled = false;
		yes.swipeInObj = p.swipeInObj;
		confirm.gameObject.SetActive(false);
		p.confirmMenu = confirm;
		return go.transform;
	}

	/// <summary>The end strip timerScript makes at the end: the results menu (gameObjScript, cursorStatsOrRestart), with the challenge
	/// notification, and the online results menu (host/Online.cs).</summary>
	static Transform GameStripPrefab()
	{
		var go = EngineHost.CreatePrefab(null, "titleStripInGame");
		var g = go.AddComponent<gameObjScript>();
		g.gameObjMoverScript = go.AddComponent<gameObjMover>();
		var menu = Node("menu", go.transform);
		var cursor = Node("cursor", menu);
		cursor.gameObject.AddComponent<MeshRenderer>();
		var c = g.cursorStatsScript = cursor.gameObject.AddComponent<cursorStatsOrRestart>();
		cursor.gameObject.AddComponent<cursorConfirmArena>();
		c.gameObjMoverScript = g.gameObjMoverScript;
		c.positions = new Vector3[6];
		c.swipeInObj = EngineHost.CreatePrefab(null, "swipeIn").transform;
		// After a challenge round, the level select comes back (the menus' arena select).
		c.arenaObj = MenusScenes.ArenaSelectPrefab(countdown).transform;
		c.shuffleText = Text("shuffle", menu);
		c.notificationStrip = Node("notification", menu).gameObject;
		c.notificationHeaderText = Text("header", c.notificationStrip.transform);
		c.notificationEtcText = Text("etc", c.notificationStrip.transform);
		c.notificationStrip.SetActive(false);
		g.cursorOnlineSoloScript = OnlineScenes.PostGameMenu(go.transform);
		return go.transform;
	}

	/// <summary>
	/// The results panels timerScript puts under the end strip: per team its streak, possession and three player
	/// columns (every TextMesh field of individualStatsDisplay), and the MVP marker over the same texts, column by
	/// column from the left team's third player to the right team's third.
	/// </summary>
	static postGameStats PostGameStatsPrefab()
	{
		var go = EngineHost.CreatePrefab(null, "postGameStats");
		var p = go.AddComponent<postGameStats>();
		p.longestTeamStreak = Text("longestTeamStreak", go.transform);
		p.longestIndividualStreak = Text("longestIndividualStreak", go.transform);
		p.ballsSpawned = Text("ballsSpawned", go.transform);
		p.averageBallLife = Text("averageBallLife", go.transform);
		p.teamStatsDisplays = new teamStatsDisplay[2];
		var columns = new individualStatsDisplay[6];
		for (int t = 0; t < 2; t++)
		{
			var team = p.teamStatsDisplays[t] = Node("team" + t, go.transform).gameObject.AddComponent<teamStatsDisplay>();
			team.longestStreak = Text("longestStreak", team.transform);
			team.possessionProportion = Text("possession", team.transform);
			team.individualStats = new individualStatsDisplay[3];
			for (int i = 0; i < 3; i++)
			{
				var d = team.individualStats[i] = columns[t == 0 ? 2 - i : 3 + i] = Node("player" + i, team.transform).gameObject.AddComponent<individualStatsDisplay>();
				foreach (var f in typeof(individualStatsDisplay).GetFields().Where(f => f.FieldType == typeof(TextMesh)))
					f.SetValue(d, Text(f.Name, d.transform));
			}
		}
		var mvp = p.mvpMarker = go.AddComponent<MVPMarker>();
		mvp.fakeBall = EngineHost.CreatePrefab(null, "fakeBall").transform;
		foreach (var (marker, display) in new[] { ("totalGoals", "goalsScored"), ("slamDunks", "slamDunks"), ("jams", "jams"), ("homeRuns", "homeruns"),
			("grandSlams", "grandslams"), ("downtowns", "downtowns"), ("doubles", "doubles"), ("triples", "triples"), ("bestStreak", "longestStreak"),
			("assists", "assists"), ("ownGoals", "ownGoals"), ("totalShots", "totalShotsFired"), ("shotsOnBall", "shotsOnBall"), ("lvl1Shots", "level1Shots"),
			("lvl2Shots", "level2Shots"), ("lvl3Shots", "level3Shots"), ("slams", "slams"), ("reversals", "counters"), ("accuracy", "accuracy"),
			("tackles", "tacklesMade"), ("tackled", "tacklesReceived"), ("friendlyTackles", "friendlyTackles"), ("touchedBall", "tackledByBall"),
			("barriersMade", "barriersMade"), ("barriersDestroyed", "barriersDestroyed") })
			typeof(MVPMarker).GetField(marker).SetValue(mvp, columns.Select(c => (TextMesh)typeof(individualStatsDisplay).GetField(display).GetValue(c)).ToArray());
		mvp.leftTeamStreak = p.teamStatsDisplays[0].longestStreak;
		mvp.rightTeamStreak = p.teamStatsDisplays[1].longestStreak;
		mvp.leftTeamPossession = p.teamStatsDisplays[0].possessionProportion;
		mvp.rightTeamPossession = p.teamStatsDisplays[1].possessionProportion;
		return p;
	}

	/// <summary>
	/// The engine's contact pass for the host's match and tutorial (the tests deliver contacts themselves), once a
	/// frame before the scripts run: a shot's path this frame touching a ball, ship or barrier, a ball meeting a ship,
	/// a ball crossing an end line (the goal trigger), balls and ships meeting the side and end walls. Each
	/// touch is sent to both sides as OnCollisionEnter (OnTriggerEnter for goals), as the engine sends it.
	/// </summary>
	public static class Contacts
	{
		static readonly Dictionary<GameObject, Vector3> last = new Dictionary<GameObject, Vector3>();
		static readonly HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();

		public static void Step()
		{
			var all = UnityEngine.Object.FindObjectsOfType<Rigidbody>().Select(r => r.gameObject).ToList();
			var shots = all.Where(g => g.tag.StartsWith("bullet")).ToList();
			var balls = all.Where(g => g.tag == "Asteroid").ToList();
			var ships = all.Where(g => g.GetComponent<playerOneMove>() != null).ToList();
			var targets = balls.Concat(ships).Concat(all.Where(g => g.tag == "barrier1" && !g.GetComponent<Collider>().isTrigger)).ToList();
			var now = new HashSet<(GameObject, GameObject)>();
			foreach (var shot in shots)
			{
				Vector3 to = shot.transform.position, from = last.TryGetValue(shot, out var p) ? p : to;
				int by = shot.GetComponent<bulletCollisions>().firedByPlayer;
				foreach (var t in targets)
					if (t.activeInHierarchy && shot.activeInHierarchy && (t.GetComponent<playerOneMove>()?.whichPlayer ?? 0) != by && Near(from, to, t.transform.position, 2))
					{
						// The shot meets the target on its way in, not where this frame's step ended.
						Vector3 path = to - from;
						if (path.sqrMagnitude > 0 && !touching.Contains((shot, t))) shot.transform.position = Closest(from, to, t.transform.position) - path.normalized * 1.5f;
						Touch(shot, t, now);
					}
			}
			foreach (var b in balls)
				foreach (var s in ships)
					if ((b.transform.position - s.transform.position).magnitude < 2.5f)
					{
						if (!touching.Contains((b, s))) b.GetComponent<Rigidbody>().velocity += (b.transform.position - s.transform.position).normalized * 15;
						Touch(b, s, now);
					}
			foreach (var g in balls.Concat(ships))
			{
				var body = g.GetComponent<Rigidbody>();
				Vector3 at = g.transform.position, v = body.velocity;
				if (Mathf.Abs(at.z) > WallZ - 1 && at.z * v.z > 0) Wall(g, body, new Vector3(v.x, 0, -v.z), new Vector3(at.x, 0, Math.Sign(at.z) * WallZ));
				if (Mathf.Abs(at.x) > GoalX - 1 && at.x * v.x > 0)
				{
					var goal = g.tag == "Asteroid" ? GameObject.FindWithTag(at.x > 0 ? "leftwall" : "rightwall") : null;
					if (goal != null) g.SendMessage("OnTriggerEnter", goal.GetComponent<Collider>());
					else Wall(g, body, new Vector3(-v.x, 0, v.z), new Vector3(Math.Sign(at.x) * GoalX, 0, at.z));
				}
			}
			touching.Clear();
			touching.UnionWith(now);
			last.Clear();
			foreach (var g in all) last[g] = g.transform.position;
		}

		/// <summary>Whether the path from a to b passes within r of c.</summary>
		static bool Near(Vector3 a, Vector3 b, Vector3 c, float r) => (Closest(a, b, c) - c).magnitude < r;

		/// <summary>The point of the path from a to b nearest to c.</summary>
		static Vector3 Closest(Vector3 a, Vector3 b, Vector3 c)
		{
			Vector3 ab = b - a;
			float k = ab.sqrMagnitude > 0 ? Mathf.Clamp01(((c.x - a.x) * ab.x + (c.y - a.y) * ab.y + (c.z - a.z) * ab.z) / ab.sqrMagnitude) : 0;
			return a + ab * k;
		}

		static void Touch(GameObject a, GameObject b, HashSet<(GameObject, GameObject)> now)
		{
			now.Add((a, b));
			if (touching.Contains((a, b))) return;
			var at = new ContactPoint((a.transform.position + b.transform.position) / 2);
			b.SendMessage("OnCollisionEnter", new Collision(a, at));
			if (a.activeInHierarchy) a.SendMessage("OnCollisionEnter", new Collision(b, at));
		}

		static void Wall(GameObject g, Rigidbody body, Vector3 bounced, Vector3 point)
		{
			var wall = GameObject.FindWithTag("wall");
			body.velocity = bounced;
			if (wall != null) g.SendMessage("OnCollisionEnter", new Collision(wall, new ContactPoint(point)));
		}
	}
}
