/*
 * Loads language tables from Resources and installs the current one into LocalizationTable,
 * through a singleton created on first use. Awake reads the comma-separated "languagelist" asset
 * and builds the English table from its first row. InitLanguage then replaces LocalizationTable's
 * dictionary only when its name differs from the language at the saved index. That index defaults
 * to one derived from the system language and is stored through VideoballPrefs. Word lookups go to
 * LocalizationTable, and English lookups use the cached English dictionary.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class LocalizationManager : MonoBehaviour
{
    static LocalizationManager instance = null;
    TrackData[] languageList = null;
    Dictionary<string, string> englishDictionary;
    static string savedLanguageIndexKey = "LANGUAGE_INDEX_KEY";
	/// <summary>
	/// On first call this creates a host object kept across scene loads. AddComponent runs Awake
	/// immediately, so the tables are loaded before the instance is returned.
	/// </summary>
	public static LocalizationManager Instance()
	{
		if(instance == null)
		{
			var instanceHost = new GameObject("Localization Manager");
			instance = (LocalizationManager)instanceHost.AddComponent(typeof(LocalizationManager));
			DontDestroyOnLoad( instanceHost );
		}
		return instance;
	}
	
	public virtual int GetSavedLanguageIndex()
	{
		// The index is used directly into the language list, so it must be below the list's
		// length.
		return VideoballPrefs.GetInt(savedLanguageIndexKey , GetSystemLanguage());
	}

    int GetSystemLanguage()
    {
        // Any system language not listed here falls back to ENG.
        switch (Application.systemLanguage.ToString()){
			case "English":
				return (int)GlobalsUI.Language.ENG;
			case "French":
				return (int)GlobalsUI.Language.FRA;
			case "Italian":
				return (int)GlobalsUI.Language.ITA;
			case "German":
				return (int)GlobalsUI.Language.GER;
			case "Spanish":
				return (int)GlobalsUI.Language.SPA;
			case "Swedish":
				return (int)GlobalsUI.Language.SWE;
			default:
				return (int)GlobalsUI.Language.ENG;
		}
    }

    public static void SaveNewIndex ( int newIndex )
	{
        // Only stores the index. The table changes when InitLanguage or SwitchLanguage runs
        // afterwards.
        VideoballPrefs.SetInt ( savedLanguageIndexKey, newIndex );
        VideoballPrefs.Save ();
	}
	
	public void Awake()
	{
        languageList = GetLanguageList ();
        // Row 0 is treated as English here and in GetEnglishWordForKey, and 300 is only the
        // initial capacity.
        englishDictionary = CreateLocalizationTable ( languageList[0].address, 300 );
		InitLanguage();
	}
	
	public virtual void InitLanguage()
	{
        // The name comparison skips rebuilding when the wanted language is already installed.
        if ( LocalizationTable.name != GetCurrentLanguageName () ) {
            LocalizationTable.dictionary = CreateLocalizationTable ( GetCurrentLanguageAddress(), englishDictionary.Keys.Count );
            LocalizationTable.name = GetCurrentLanguageName();
        }
	}

    public virtual string[] SplitOnNewlines ( string bigString )
    {
        // "\r\n" is listed first so Windows line endings leave no stray "\r". Blank lines are
        // dropped, so the result has one element per non-blank line.
        return ( bigString.Split ( new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries ) );
    }
	
	public virtual TrackData[] GetLanguageList()
	{
        if(languageList == null) {
            TextAsset tableFile = (TextAsset)Resources.Load ( "languagelist" );
            string[] files = SplitOnNewlines ( tableFile.text );
            TrackData[] temp = new TrackData[files.Length];
            for ( int i=0; i < files.Length ; i++ ) {
                // Each row is split on commas, and the resulting fields go to the TrackData
                // constructor.
                temp [i] = new TrackData ( files [i].Split ( new char[]{ "," [0]
                } ) );
            }
            languageList = temp;
        }
		return languageList;
	}
	
	string GetCurrentLanguageName()
	{
		return GetLanguageList()[GetSavedLanguageIndex()].name;
	}
	
	string GetCurrentLanguageAddress()
	{
		return GetLanguageList()[GetSavedLanguageIndex()].address;
	}
	
	public virtual string GetEnglishWordForKey(string key)
	{
		return LocalizationTable.GetLocalizedWordForKey(GetLanguageList()[0].name, englishDictionary, key);
	}
	
	public virtual string GetLocalizedWordForKey(string key)
	{
		return LocalizationTable.GetLocalizedWordForKey(key);
	}

    public virtual string GetLocalizedCounterWordForKey ( int count, string singularKey, object pluralKey )
	{
		return LocalizationTable.GetLocalizedCounterWordForKey(count, singularKey, (string)pluralKey);
	}

    private string AddSpecialCharacters ( string originalString )
	{
        // Turns the two-character sequence backslash-n into a newline.
        return originalString.Replace ( "\\n", "\n" );
	}

    /// <summary>
    /// One entry per line in the form "key;value". Lines starting with "--" or lacking ';' are
    /// skipped, and fields after the second are ignored. For example, "title;Line\nTwo" maps key
    /// "title" to a value with a real newline. A repeated key makes Dictionary.Add throw.
    /// </summary>
    Dictionary<string, string> CreateLocalizationTable ( string localizationAddress, int predictedEntryCount )
	{
		Dictionary<string, string> dictionary = new Dictionary<string, string>(predictedEntryCount);
		TextAsset tableFile = (TextAsset) Resources.Load ( localizationAddress);
        StringReader reader = new StringReader ( tableFile.text );
		char commentMarker = "-" [0];
		string currentLine = null;
		int currentLineNumber = 0;
		while ( (currentLine = reader.ReadLine () ) != null ) {
			currentLineNumber++;
			string trimmedLine = currentLine;
			if ( trimmedLine.Length >= 2 && trimmedLine [0] == commentMarker && trimmedLine [1] == commentMarker) {
				// Ignore comments.
				continue;
			}
			if (currentLine.Length == 0) {
				continue;
			}			
			string[] fields = trimmedLine.Split ( new char[] { ";" [0]
			} );
			if (fields.Length == 1 && fields[0].Length == 0) {
				continue;
			}
			if (fields.Length < 2) {
				continue;
			}

			dictionary.Add ( fields [0], AddSpecialCharacters ( fields [1] ) );
		}
		reader.Close ();
		return dictionary;
	}
	
	public virtual void SwitchLanguage(string localizationAddress)
	{
        // The dictionary comes from the given address, but the name comes from the saved index, so
        // callers save the new index first.
        LocalizationTable.dictionary = CreateLocalizationTable ( localizationAddress, englishDictionary.Keys.Count );
        LocalizationTable.name = GetCurrentLanguageName();
	}
}
