using UnityEngine;

/// <summary>Scenes and prefabs of the online jobs, as the engine's scene and prefab files would hold them.</summary>
public static class OnlineScenes
{
	public static void Register()
	{
	}

	/// <summary>Starts this group's option of the host, if given.</summary>
	public static void StartFromArgs(string[] args)
	{
	}
}
