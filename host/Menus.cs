using UnityEngine;

/// <summary>Scenes and prefabs of the menus jobs, as the engine's scene and prefab files would hold them.</summary>
public static class MenusScenes
{
	public static void Register()
	{
	}
}
