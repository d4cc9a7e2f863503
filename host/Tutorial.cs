using UnityEngine;

/// <summary>Scenes and prefabs of the tutorial jobs, as the engine's scene and prefab files would hold them.</summary>
public static class TutorialScenes
{
	public static void Register()
	{
	}
}
