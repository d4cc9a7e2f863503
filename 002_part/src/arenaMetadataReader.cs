using UnityEngine;
using SimpleJSON;

[System.Serializable]
public class arenaMetadataReader
{
	//This for now just reads the level name and description out of the JSON file for use in Arena Sselect
	//If we ever have a need to store more data from the JSON file, we can just add more fields into this script
	
	public string arenaName;
	public string arenaDescription;
	
	/// <summary>
	/// Missing keys yield empty strings rather than null, so a file without levelData still builds
	/// a reader.
	/// </summary>
	public arenaMetadataReader(string jsonString)
	{
		JSONNode file = JSON.Parse(jsonString);
		arenaName = file["levelData"]["name"].Value;
		arenaDescription = file["levelData"]["description"].Value;
	}

	/// <summary>
	/// Returns null when no TextAsset exists at the path; callers treat null as "no metadata" for
	/// that arena.
	/// </summary>
	public static arenaMetadataReader GetMetadata(string textAssetPath)
	{
		TextAsset textAsset = (TextAsset)Resources.Load(textAssetPath, typeof(TextAsset));
		if(!textAsset)
			return null;
		
		return new arenaMetadataReader(textAsset.text);
	}
}
