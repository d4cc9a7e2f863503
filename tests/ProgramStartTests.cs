using System.Linq;
using UnityEngine;
using Xunit;

public class ProgramStartTests
{
	[Fact]
	public void FirstSceneWakesPersistsAndRunsTheSplashIntoTheTitleMenu()
	{
		World.Start();
		World.Load("splash");
		Assert.True(Steamworks.SteamUser.BLoggedOn());
		EngineHost.RunFor(4f);
		Assert.Equal("title", Application.loadedLevelName);
		EngineHost.RunFor(6f);
		Assert.Equal("sceneOne", Application.loadedLevelName);
		foreach (string name in new[] { "DebugText", "SfxManager", "OnlineSystem", "DialogSystem", "SteamActivationHandler", "musicHandler", "Vibration", "SteamManager", "Localization Manager" })
			Assert.True(GameObject.Find(name), name);
		// Back in the first scene, the later copies destroy themselves.
		World.Load("splash");
		EngineHost.Frames(2);
		Assert.Single(Object.FindObjectsOfType<DebugText>());
		Assert.Single(Object.FindObjectsOfType<SfxManager>());
		Assert.Single(Object.FindObjectsOfType<OnlineSystem>());
		Assert.Single(Object.FindObjectsOfType<DialogSystem>());
		Assert.Single(Object.FindObjectsOfType<SteamActivationHandler>());
		Assert.Single(Object.FindObjectsOfType<musicHandler>());
		Assert.Single(Object.FindObjectsOfType<Vibration>());
		Assert.Single(Object.FindObjectsOfType<SteamManager>());
		string log = string.Join("\n", DebugText.Instance.GetComponentsInChildren<GUIText>().Select(t => t.text));
		Assert.Contains("Starting Online Version 5967", log);
		Assert.Contains("duplicate: destroying self", log);
	}

	[Fact]
	public void ConsolePlaceholdersBuildAndDoNothingOnPC()
	{
		World.Start();
		World.Load("splash");
		var console = new GameObject("console");
		console.AddComponent<PS4Save>();
		console.AddComponent<XB1PLM>();
		console.AddComponent<XB1Storage>();
		var session = System.Guid.NewGuid();
		// The Xbox event calls are compiled only for that console: on PC the call, arguments included, is left out.
		int evaluated = 0;
		DataPlatform.Events.SendGameProgress(null, ref session, ++evaluated);
		Assert.Equal(0, evaluated);
		EngineHost.Frames(3);
		Assert.Equal(3, console.GetComponents<MonoBehaviour>().Length);
		Assert.Equal(0, console.transform.childCount);
		Assert.Empty(EngineHost.Exceptions);
	}
}
