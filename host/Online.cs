using UnityEngine;

/// <summary>Scenes and prefabs of the online jobs, as the engine's scene and prefab files would hold them.</summary>
public static class OnlineScenes
{
	public static void Register()
	{
	}
}
