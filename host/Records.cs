using UnityEngine;

/// <summary>Scenes and prefabs of the records jobs, as the engine's scene and prefab files would hold them.</summary>
public static class RecordsScenes
{
	public static void Register()
	{
	}
}
