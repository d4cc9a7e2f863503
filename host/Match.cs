using UnityEngine;

/// <summary>Scenes and prefabs of the match jobs, as the engine's scene and prefab files would hold them.</summary>
public static class MatchScenes
{
	public static void Register()
	{
	}
}
