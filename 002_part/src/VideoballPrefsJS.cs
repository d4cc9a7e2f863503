/*
 * Stores preferences as one JSON object under a single PlayerPrefs key. The object is loaded once
 * into a static dictionary that every accessor shares. Each setter changes the dictionary and then
 * rewrites the whole JSON string. Getters return a default when a key is absent.
 */
using System;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using MiniJSON;
using UnityEngine;

[Serializable]
public class VideoballPrefsJS
{
	[NonSerialized]
	public static Dictionary<string, object> theTable;

	[NonSerialized]
	public static string saveName = "videoballPrefs";

	private static Dictionary<string, object> GetTable()
	{
		Dictionary<string, object> result;
		if (object.ReferenceEquals(theTable, null))
		{
			string @string = PlayerPrefs.GetString(saveName);
			// An empty or missing string, or JSON that does not parse to an object, leaves the
			// table null. The next line then replaces it with an empty dictionary, so callers
			// never see null.
			theTable = ((!(@string != string.Empty) || !(@string != null)) ? ((Dictionary<string, object>)null) : (Json.Deserialize(@string) as Dictionary<string, object>));
			result = ((!object.ReferenceEquals(theTable, null)) ? theTable : (theTable = new Dictionary<string, object>()));
		}
		else
		{
			result = theTable;
		}
		return result;
	}

	public static void DeleteAll()
	{
		// Only clears memory. The stored string changes on the next Save or setter call.
		GetTable().Clear();
	}

	/// <summary>
	/// Like DeleteAll, this does not save by itself.
	/// </summary>
	public static void DeleteKey(string key)
	{
		if (HasKey(key))
		{
			GetTable().Remove(key);
		}
	}

	public static float GetFloat(string key)
	{
		return GetFloat(key, 0f);
	}

	public static float GetFloat(string key, float defaultValue)
	{
		Dictionary<string, object> table = GetTable();
		// A Boo runtime helper is used rather than a plain cast, because a value read back from
		// JSON may not be boxed as the type it was written with.
		return (!table.ContainsKey(key)) ? defaultValue : RuntimeServices.UnboxSingle(table[key]);
	}

	public static void SetFloat(string key, float val)
	{
		GetTable()[key] = val;
		Save();
	}

	public static string GetString(string key)
	{
		return GetString(key, string.Empty);
	}

	public static string GetString(string key, string defaultValue)
	{
		Dictionary<string, object> table = GetTable();
		string result;
		if (table.ContainsKey(key))
		{
			object obj = table[key];
			if (!(obj is string))
			{
				// A non-string value is converted by the Boo runtime rather than failing a cast.
				obj = RuntimeServices.Coerce(obj, typeof(string));
			}
			result = (string)obj;
		}
		else
		{
			result = defaultValue;
		}
		return result;
	}

	public static void SetString(string key, string val)
	{
		GetTable()[key] = val;
		Save();
	}

	public static int GetInt(string key)
	{
		return GetInt(key, 0);
	}

	public static int GetInt(string key, int defaultValue)
	{
		Dictionary<string, object> table = GetTable();
		return (!table.ContainsKey(key)) ? defaultValue : RuntimeServices.UnboxInt32(table[key]);
	}

	public static void SetInt(string key, int val)
	{
		GetTable()[key] = val;
		Save();
	}

	public static bool HasKey(string key)
	{
		return GetTable().ContainsKey(key);
	}

	public static void Save()
	{
		// Serialises the whole table each time, so every single setter call costs a full rewrite
		// plus a disk flush.
		PlayerPrefs.SetString(saveName, Json.Serialize(GetTable()));
		PlayerPrefs.Save();
	}

	private static void print(string val)
	{
		Debug.Log(val);
	}
}
