using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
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
	static ulong steamUsers;

	public static void Start()
	{
		if (service == null)
		{
			service = SteamService.Server.Start(0);
			Environment.SetEnvironmentVariable("STEAM_SERVICE_PORT", service.Port.ToString());
		}
		// Each test is a new Steam user, so nothing that earlier tests' lobbies and peers still send reaches it.
		Steamworks.SteamAPI.Shutdown();
		Environment.SetEnvironmentVariable("STEAM_USER_ID", (76561199000000000UL + ++steamUsers).ToString());
		// The old world goes first, with the statics it ran on; then the statics start over.
		EngineHost.Reset();
		ResetGameStatics();
		string prefs = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(prefs);
		Environment.SetEnvironmentVariable("ENGINE_PREFS_DIR", prefs);
		Boot.RegisterAll();
	}

	static List<(FieldInfo field, object value)> initialStatics;

	/// <summary>
	/// The game keeps its state in statics (Globals, caches, singletons); a test starts from them as a fresh
	/// process would. The first call notes every static field's first value; every call puts fresh copies in place.
	/// </summary>
	static void ResetGameStatics()
	{
		if (initialStatics == null)
		{
			initialStatics = new List<(FieldInfo, object)>();
			const BindingFlags all = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			foreach (Type type in typeof(Globals).Assembly.GetTypes())
				if (!type.IsGenericTypeDefinition && !type.Name.Contains('<'))
					foreach (FieldInfo field in type.GetFields(all))
						if (!field.IsLiteral && !field.IsInitOnly) initialStatics.Add((field, field.GetValue(null)));
		}
		// Copies, so that the first values themselves are never changed in place.
		foreach (var (field, value) in initialStatics) field.SetValue(null, Fresh(value));
	}

	static object Fresh(object value)
	{
		if (value is Array array) return array.Clone();
		if (value is ICollection && !(value is UnityEngine.Object))
			return Activator.CreateInstance(value.GetType(), value.GetType().GetConstructor(new[] { value.GetType() }) != null ? new[] { value } : new object[0]);
		return value;
	}

	/// <summary>Loads a scene as Application.LoadLevel does and runs the frame that builds it.</summary>
	public static void Load(string scene)
	{
		Application.LoadLevel(scene);
		EngineHost.Frame();
	}

	public static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();
}
