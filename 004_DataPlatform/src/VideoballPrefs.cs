/*
 * Holds all preferences in one in-memory dictionary, loaded lazily from a single PlayerPrefs
 * string of JSON. Save writes the table back by serializing the whole dictionary into that string.
 * Every getter and setter goes through GetTable, so the first access triggers the load. A missing,
 * empty, or non-object JSON string yields an empty dictionary. Numeric getters format the stored
 * object and parse the text, so any numeric type the JSON parser produced converts back. The table
 * can also be replaced from a JSON string or from raw UTF-16 bytes.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public static class VideoballPrefs {

#region method_table
	
	static Dictionary<string,object> theTable;
	private static string saveName = "videoballPrefs";
	
	private static Dictionary<string, object> GetTable() {
		
		if (theTable == null) {
			string prefString = PlayerPrefs.GetString(saveName);
			// PlayerPrefs.GetString returns an empty string for an absent key, so a first run
			// takes this branch.
			if (prefString == string.Empty || prefString == null) {
				theTable = null;
			} else {
				theTable = MiniJSON.Json.Deserialize(prefString) as Dictionary<string, object>;
			}
			
		   // Also catches JSON that failed to parse or was not an object, since the as cast gives
		   // null.
		   if (theTable == null) {
				theTable = new Dictionary<string,object>();
				return theTable;
			} else {
				return theTable;
			
			}

		} else {
			return theTable;
		}
	}
	
	private static byte[] GetBytesFromString(string str) {
		// Two bytes per char copy the raw UTF-16 code units, e.g. "ab" becomes 4 bytes.
		byte[] bytes = new byte[str.Length * sizeof(char)];
		System.Buffer.BlockCopy(str.ToCharArray(), 0, bytes, 0, bytes.Length);
		return bytes;
	}
	
	private static string GetStringFromBytes(byte[] bytes) {
		// Expects an even byte count, as produced by GetBytesFromString.
		char[] chars = new char[bytes.Length / sizeof(char)];
		System.Buffer.BlockCopy(bytes, 0, chars, 0, bytes.Length);
		return new string(chars);
	}
	
	public static void LoadBytesIntoTable(byte[] bytes) {
		LoadStringIntoTable(GetStringFromBytes(bytes));
	}
	
	public static void LoadStringIntoTable(string tableJson) {
		// If the JSON is not an object, theTable becomes null and the next GetTable call reloads
		// from PlayerPrefs.
		theTable = MiniJSON.Json.Deserialize(tableJson) as Dictionary<string, object>;
	}
	
	public static void DeleteAll() {
		// Clears memory only; the stored string stays until Save.
		GetTable().Clear();
	}
	
	public static void DeleteKey(string key) {
		if (HasKey(key)) {
			GetTable().Remove(key);
		}
	}
	
#endregion

	public static float GetFloat(string key) {
		return GetFloat(key,0f);
	}
	
	public static float GetFloat(string key, float defaultValue) {
		Dictionary<string, object> myTable = GetTable();
		if (myTable.ContainsKey(key)) {
			// Example: a stored 1.5 becomes "1.5" and then 1.5f; a non-numeric value throws
			// FormatException.
			string val = myTable[key].ToString();
			return float.Parse(val);
		} else {
			return defaultValue;
		}
	}
	
	public static void SetFloat(string key, float val) {
		GetTable()[key] = val;
	}
	
	
	
	public static string GetString(string key) {
		return GetString(key,string.Empty);
	}
	
	public static string GetString(string key, string defaultValue) {
		Dictionary<string, object> myTable = GetTable();
		if (myTable.ContainsKey(key)) {

			// A non-string value under the key yields null, not the default.
			return myTable[key] as string;
		} else {
			return defaultValue;
		}
	}
	
	public static void SetString(string key, string val) {
		GetTable()[key] = val;
	}
	
	

	
	public static int GetInt(string key) {
		return GetInt(key, 0);
	}
	
	public static int GetInt(string key, int defaultValue) {
		Dictionary<string, object> myTable = GetTable();
		if (myTable.ContainsKey(key)) {
			string val = myTable[key].ToString();
			return int.Parse(val);
		} else {
			return defaultValue;
		}
	}
	
	public static void SetInt(string key, int val) {
		GetTable()[key] = val;
	}
	
	
	
	public static bool HasKey(string key) {
		return GetTable().ContainsKey(key);
	}
	
	public static void Save() {
		PlayerPrefs.SetString(saveName, MiniJSON.Json.Serialize(GetTable()));
		PlayerPrefs.Save();
	}
	
	private static void print(string val) {
		Debug.Log(val);
	}
}
