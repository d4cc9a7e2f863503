using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// Arrays kept under one PlayerPrefs key: the ArrayType number, then each entry as
/// "|length:text", so entries may hold any character.
/// </summary>
public static class PlayerPrefsX
{
	public static bool SetStringArray(string key, string[] stringArray)
	{
		if (stringArray == null) return false;
		StringBuilder value = new StringBuilder(((int)ArrayType.String).ToString());
		for (int i = 0; i < stringArray.Length; i++)
		{
			string entry = stringArray[i] ?? string.Empty;
			value.Append('|').Append(entry.Length).Append(':').Append(entry);
		}
		PlayerPrefs.SetString(key, value.ToString());
		PlayerPrefs.Save();
		return true;
	}

	/// <summary>
	/// A missing key, or one not holding a string array, reads as an empty array; a damaged tail
	/// is dropped.
	/// </summary>
	public static string[] GetStringArray(string key)
	{
		string value = PlayerPrefs.GetString(key);
		List<string> entries = new List<string>();
		string header = ((int)ArrayType.String).ToString();
		if (value == null || !value.StartsWith(header) || value.Length > header.Length && value[header.Length] != '|') return entries.ToArray();
		int pos = header.Length;
		while (pos < value.Length && value[pos] == '|')
		{
			int colon = value.IndexOf(':', pos);
			int length;
			if (colon < 0 || !int.TryParse(value.Substring(pos + 1, colon - pos - 1), out length) || length < 0 || colon + 1 + length > value.Length) break;
			entries.Add(value.Substring(colon + 1, length));
			pos = colon + 1 + length;
		}
		return entries.ToArray();
	}
}
