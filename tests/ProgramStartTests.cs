/*
 * Runs the program from a fresh start: the splash should reach the title after four seconds and
 * sceneOne six seconds later, with each named persistent object present. Reloading the splash must
 * then leave one instance of each type, and the debug log must show the startup line and the
 * duplicates' self-destruction.
 */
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
		// Two frames let the new copies start and destroy themselves before they are counted.
		EngineHost.Frames(2);
		Assert.Single(Object.FindObjectsOfType<DebugText>());
		Assert.Single(Object.FindObjectsOfType<SfxManager>());
		Assert.Single(Object.FindObjectsOfType<OnlineSystem>());
		Assert.Single(Object.FindObjectsOfType<DialogSystem>());
		Assert.Single(Object.FindObjectsOfType<SteamActivationHandler>());
		Assert.Single(Object.FindObjectsOfType<musicHandler>());
		Assert.Single(Object.FindObjectsOfType<Vibration>());
		Assert.Single(Object.FindObjectsOfType<SteamManager>());
		// The log is the text of every GUIText under the DebugText instance, joined one per line.
		string log = string.Join("\n", DebugText.Instance.GetComponentsInChildren<GUIText>().Select(t => t.text));
		Assert.Contains("Starting Online Version 5967", log);
		Assert.Contains("duplicate: destroying self", log);
	}
}
