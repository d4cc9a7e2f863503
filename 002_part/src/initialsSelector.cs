/*
 * Lets a player pick previously used initials from a saved list and spell them across a row of
 * letterChoosers. The list is a static array loaded on first use from PlayerPrefsX under
 * "InitialsList" and shared by every instance; static helpers add, remove, look up and clear it,
 * and adding or removing writes it back. Next and Previous wrap through the list and put one
 * character of the chosen entry into each chooser. ConfirmInitials joins the choosers' values and
 * stores them in Globals for whichPlayer.
 */
using System;
using System.Text;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class initialsSelector : MonoBehaviour
{
    [NonSerialized]
    public static UnityScript.Lang.Array initialsList;
    public int whichPlayer;
    public int index;
    public letterChooser[] letterChoosers;
    public menuItem leftMostMenu;
    public menuItem rightMostMenu;

    public static UnityScript.Lang.Array GetInitialsList()
    {
        // Loads from prefs only while null; ClearInitials resets it so the next call reloads.
        if (RuntimeServices.EqualityOperator(initialsList, null)) initialsList = new UnityScript.Lang.Array((System.Collections.IEnumerable) PlayerPrefsX.GetStringArray("InitialsList"));
        return initialsList;
    }

    public static void RemoveInitials(string aName)
    {
        UnityScript.Lang.Array temp = GetInitialsList();
        temp.Remove(aName);
        initialsList = temp;
        // When the last entry goes, an empty array is stored under the PlayerPrefsX key.
        if (initialsList.Count == 0) PlayerPrefsX.SetStringArray("InitialsList", new string[0]);
        else PlayerPrefsX.SetStringArray("InitialsList", (string[]) initialsList.ToBuiltin(typeof(string)));
    }

    public static void ClearInitials() => initialsList = null;

    public virtual void Awake()
    {
        GetInitialsList();
        // Initials already held in Globals override the display at start.
        if (!(Globals.GetPlayerInitials(whichPlayer) == string.Empty) && !(Globals.GetPlayerInitials(whichPlayer) == null)) SetDisplay(RetrieveLastInitials());
    }

    public virtual void Next()
    {
        // Wraps forward: with 3 entries, index 2 goes to 0.
        index = index != initialsList.Count - 1 ? index + 1 : 0;
        SetDisplay();
    }

    public virtual void Previous()
    {
        // Wraps back from 0 to the last entry; Math.Max keeps 0 when the list is empty.
        index = index != 0 ? index - 1 : Math.Max(0, initialsList.Count - 1);
        SetDisplay();
    }

    public virtual void ConfirmInitials() => Globals.SetPlayerInitials(whichPlayer, CombineInitials());

    public virtual string RetrieveLastInitials() => Globals.GetPlayerInitials(whichPlayer);

    public virtual void SaveInitials(menuCursor cursor) => ConfirmInitials();

    public virtual string CombineInitials()
    {
        StringBuilder returnMe = new StringBuilder();
        for (int i = 0; i < letterChoosers.Length; i++) returnMe.Append(letterChoosers[i].GetCurrentValue());
        return returnMe.ToString();
    }

    public virtual string GetInitialsString(int number)
    {
        // An index past the end, or an entry shorter than the chooser count, gives the fallback:
        // with 3 choosers, "AB" is replaced by "aaaaa".
        if (number < initialsList.Count && (initialsList[number] as string).Length >= letterChoosers.Length) return initialsList[number] as string;
        else return "aaaaa";
    }

    public virtual void SetDisplay()
    {
        string newInitials = GetInitialsString(index);
        for (int i = 0; i < letterChoosers.Length; i++) letterChoosers[i].SetCurrentValue(newInitials[i]);
    }

    public virtual void SetDisplay(string newInitials)
    {
        // Stops at the shorter of the chooser count and the string, so short strings fill only the
        // leading choosers.
        for (int i = 0; i < letterChoosers.Length && i < newInitials.Length; i++)
        {
            letterChoosers[i].SetCurrentValue(newInitials[i]);
        }
    }

    public virtual void OnDestroy()
    {
        // Writes only when the list is non-empty; RemoveInitials handles storing an empty list.
        if (initialsList.Count > 0) PlayerPrefsX.SetStringArray("InitialsList", (string[]) initialsList.ToBuiltin(typeof(string)));
    }

    public static void AddItemToInitialsList(string newInitials)
    {
        GetInitialsList();
        for (int i = 0; i < initialsList.Count; i++)
            if (RuntimeServices.EqualityOperator(initialsList[i], newInitials)) return;
        initialsList.Add(newInitials);
        PlayerPrefsX.SetStringArray("InitialsList", (string[]) initialsList.ToBuiltin(typeof(string)));
    }

    public static int GetInitialsIndex(string initials)
    {
        GetInitialsList();
        for (int i = 0; i < initialsList.Count; i++)
            if (RuntimeServices.EqualityOperator(initialsList[i], initials)) return i;
        // Unknown initials map to 0, the same as the first entry.
        return 0;
    }

    public virtual void SetLeftItem(menuItem item)
    {
        // Setting the left link clears the right one, so only one side leads out.
        leftMostMenu.leftItem = item;
        rightMostMenu.rightItem = null;
    }

    public virtual void SetRightItem(menuItem item)
    {
        rightMostMenu.rightItem = item;
        leftMostMenu.leftItem = null;
    }

    public virtual void Main() {}
}
