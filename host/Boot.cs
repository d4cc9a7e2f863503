using System;
using UnityEngine;

/// <summary>
/// What the engine's scene and prefab files would hold for the start of the program: the first scene's
/// persistent objects, the splash scenes, the credits, and the assets they load. The host and the tests share it.
/// </summary>
public static class Boot
{
	public static Transform Node(string name, Transform parent = null)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent;
		return go.transform;
	}

	public static AudioClip Clip(string name, float length = 1f) => new AudioClip(name, length);

	public static TextMesh Text(string name, Transform parent)
	{
		var t = Node(name, parent).gameObject.AddComponent<TextMesh>();
		t.gameObject.AddComponent<MeshRenderer>();
		return t;
	}

	public static colorScript Colored(string name, Transform parent)
	{
		var t = Node(name, parent);
		t.gameObject.AddComponent<MeshRenderer>();
		return t.gameObject.AddComponent<colorScript>();
	}

	/// <summary>Resets the engine and registers every scene, prefab and asset the jobs use.</summary>
	public static void RegisterAll()
	{
		EngineHost.Reset();
		Rewired.ReInput.Reset();
		foreach (string a in new[] { "Announcers/classic", "Announcers/arcade" }) AnnouncerPrefab(a);
		foreach (string t in new[] { "Music/shuffle1", "Music/shuffle2" }) EngineHost.RegisterAsset(t, Clip(t, 120f));
		ControllerNotificationPrefab();
		EngineHost.RegisterScene("splash", Splash);
		EngineHost.RegisterScene("title", Title);
		// No scene name for the credits appears in the code: the host registers them as "credits".
		var swipe = EngineHost.CreatePrefab(null, "swipeIn").transform;
		EngineHost.RegisterScene("credits", () => Credits(swipe));
		MatchScenes.Register();
		MenusScenes.Register();
		RecordsScenes.Register();
		OnlineScenes.Register();
		TutorialScenes.Register();
		LeaderboardScenes.Register();
	}

	static void AnnouncerPrefab(string path)
	{
		var a = EngineHost.CreatePrefab(path, path.Substring(path.IndexOf('/') + 1)).AddComponent<Announcer>();
		foreach (var f in typeof(Announcer).GetFields())
			f.SetValue(a, new[] { Clip(a.name + "." + f.Name) });
	}

	static void ControllerNotificationPrefab()
	{
		var p = EngineHost.CreatePrefab("Prefabs/controllerDisconnected", "controllerDisconnected");
		var n = p.AddComponent<ControllerDisconnectedNotification>();
		p.AddComponent<GamePauser>();
		n.graphics = Node("graphics", p.transform).gameObject;
		n.headerText = Text("header", n.graphics.transform);
		n.bodyText = Text("body", n.graphics.transform);
	}

	/// <summary>The first scene: the persistent singletons (DebugText first) and the splash.</summary>
	public static void Splash()
	{
		new GameObject("DebugText").AddComponent<DebugText>();
		LocalizationManager.Instance();
		new GameObject("SteamManager").AddComponent<SteamManager>();
		var sfx = new GameObject("SfxManager");
		sfx.AddComponent<AudioSource>();
		var sfxManager = sfx.AddComponent<SfxManager>();
		sfxManager.playerAudioSources = new AudioSource[6];
		sfxManager.playerAnnouncerAudioSources = new AudioSource[6];
		for (int i = 0; i < 6; i++)
		{
			sfxManager.playerAudioSources[i] = Node("player" + (i + 1), sfx.transform).gameObject.AddComponent<AudioSource>();
			sfxManager.playerAnnouncerAudioSources[i] = sfxManager.playerAudioSources[i].gameObject.AddComponent<AudioSource>();
		}
		new GameObject("OnlineSystem").AddComponent<OnlineSystem>();
		var dialog = new GameObject("DialogSystem").AddComponent<DialogSystem>();
		var popup = Node("DialogPopup", dialog.transform);
		Node("emblemLoadGeneric", popup);
		dialog.dialogObject = popup.gameObject.AddComponent<DialogPopup>();
		dialog.dialogObject.messageText = Text("message", popup);
		dialog.dialogObject.optionsText = Text("options", popup);
		popup.gameObject.SetActive(false);
		new GameObject("SteamActivationHandler").AddComponent<SteamActivationHandler>();
		var music = new GameObject("musicHandler");
		music.AddComponent<AudioSource>();
		var songs = music.AddComponent<musicHandler>();
		songs.musicPuzzle = Clip("musicPuzzle", 90f);
		songs.titleSong = Clip("titleSong", 90f);
		songs.endSong = Clip("endSong", 90f);
		songs.musicMenu = Clip("musicMenu", 90f);
		songs.musicCredits = Clip("musicCredits", 90f);
		new GameObject("Vibration").AddComponent<Vibration>();
		InputObject();

		var splash = new GameObject("splash");
		splash.AddComponent<MeshRenderer>();
		var s = splash.AddComponent<titleVelvaNoTimer>();
		s.soundPopUp = Clip("popUp");
		s.soundBling = Clip("bling");
		s.blingPrefab = EngineHost.CreatePrefab(null, "bling").transform;
	}

	/// <summary>Every scene holds an InputWrapper (its instance is set in Start).</summary>
	public static InputWrapper InputObject()
	{
		var input = new GameObject("InputWrapper").AddComponent<InputWrapper>();
		input.controllerDisconnectedNotification = (GameObject)Resources.Load("Prefabs/controllerDisconnected");
		return input;
	}

	/// <summary>"title": the logo jingle, which then loads "sceneOne".</summary>
	public static void Title()
	{
		InputObject();
		var root = new GameObject("logo").transform;
		var v = root.gameObject.AddComponent<velvaNoJingle>();
		v.logoLetters = new Transform[5];
		for (int i = 0; i < 5; i++)
		{
			v.logoLetters[i] = Node("letter" + i, root);
			v.logoLetters[i].gameObject.AddComponent<wobbleGeneral>().enabled = false;
		}
		v.outline1 = Colored("outline1", root).transform;
		v.outline2 = Colored("outline2", root).transform;
		v.outline3 = Colored("outline3", root).transform;
		v.textThing = Text("text", root);
		v.circleObj = Node("circle", root);
		v.fadeObj = Node("fade", root);
		v.fadeObj.gameObject.AddComponent<MeshRenderer>();
		v.fadeObj.gameObject.SetActive(false);
		v.logoJingle = Clip("jingle", 2f);
		v.topFlashColorScript = Colored("flash", root);
	}

	/// <summary>"credits": the rolling credits (creditsText, from its start place) and creditsScript, which leaves to "sceneOne" on Shoot.</summary>
	static void Credits(Transform swipeIn)
	{
		InputObject();
		var credits = new GameObject("credits").AddComponent<creditsScript>();
		credits.levelToLoad = "sceneOne";
		credits.swipeInObj = swipeIn;
		var roll = Node("creditsText", credits.transform);
		roll.position = new Vector3(0, 0, 30);
		roll.gameObject.AddComponent<creditsText>();
	}
}
