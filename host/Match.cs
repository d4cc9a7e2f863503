using UnityEngine;

/// <summary>Scenes and prefabs of the match jobs, as the engine's scene and prefab files would hold them.</summary>
public static class MatchScenes
{
	public static void Register()
	{
	}

	/// <summary>Starts this group's option of the host, if given.</summary>
	public static void StartFromArgs(string[] args)
	{
	}
}
