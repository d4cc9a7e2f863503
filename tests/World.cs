using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the program as the host does (same scene and prefab registration) for one test: a fresh
/// prefs folder, the engine reset, and the Steam stand-in service on a loopback port.
/// </summary>
public static class World
{
	static SteamService.Server service;

	public static void Start()
	{
		if (service == null)
		{
			service = SteamService.Server.Start(0);
			Environment.SetEnvironmentVariable("STEAM_SERVICE_PORT", service.Port.ToString());
		}
		string prefs = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(prefs);
		Environment.SetEnvironmentVariable("ENGINE_PREFS_DIR", prefs);
		Boot.RegisterAll();
	}

	/// <summary>Loads a scene as Application.LoadLevel does and runs the frame that builds it.</summary>
	public static void Load(string scene)
	{
		Application.LoadLevel(scene);
		EngineHost.Frame();
	}

	public static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();
}
