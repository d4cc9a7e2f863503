/*
 * Builds a row of letter menu items for entering player initials, one clone of modelLetter per
 * entry of letterChooser.charArray, linked left and right into a ring so navigation wraps at both
 * ends. Awake builds the row, gives the item list to each highlight, puts the cursor on the first
 * letter and fills the collectors from Globals. Selecting a letter routes by cursor.player to that
 * player's initialsCollector: the arrow glyphs delete or confirm, "_" adds a space and any other
 * text is appended.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class characterLine : MonoBehaviour
{
    public TextMesh modelLetter;
    public float spacing;
    public string[] charArray;
    public UnityScript.Lang.Array entryArray;
    public menuCursor cursor;
    public initialsCollector[] initialsCollectors;
    public controlSelectMenuItem[] teamSelectors;
    public cursorFollowHighlight[] highlights;

    public characterLine() => entryArray = new UnityScript.Lang.Array();

    public virtual void Awake()
    {
        charArray = letterChooser.charArray;   
        BuildProgrammaticallySoIDontHaveToDoItInTheEditor();
        // Must follow the build, because highlights take a copy of the finished entry array.
        for (int i = 0; i < highlights.Length; i++) highlights[i].menuItems = (menuItem[]) entryArray.ToBuiltin(typeof(menuItem));

        if (cursor) cursor.SetTarget(entryArray[0] as menuItem);
        // The template is hidden after cloning so only the clones show.
        modelLetter.gameObject.SetActive(false);
        
        InitializeCollectors();
    }

    public virtual void InitializeCollectors()
    {
        for (int i = 0; i < initialsCollectors.Length; i++)
        {
            // Collectors beyond the length of Globals' initials array are left untouched.
            if (i < Globals.GetInitialsArrayLength())
            {
                initialsCollectors[i].player = i + 1;
                // Missing initials are shown as an empty string.
                if (Globals.GetPlayerInitials(i + 1) != null) initialsCollectors[i].SetValue(Globals.GetPlayerInitials(i + 1));
                else initialsCollectors[i].SetValue(string.Empty);
            }
        }
    }

    public virtual void Start() {}

    public virtual void Update() {}

    public virtual void BuildProgrammaticallySoIDontHaveToDoItInTheEditor()
    {
        for (int i = 0; i < charArray.Length; i++ )
        {
            GameObject newEntry = Instantiate(modelLetter).gameObject;

            newEntry.transform.parent = this.transform;
            // Entries run leftward: index 2 with spacing 0.5 sits at x = -1.
            newEntry.transform.localPosition = new Vector3(i * -spacing, 0, 0);

            menuItem letterItem = (menuItem) newEntry.GetComponent(typeof(menuItem));
            entryArray.Add((menuItem) newEntry.GetComponent(typeof(menuItem)));

            TextMesh letterMesh = (TextMesh) newEntry.GetComponent(typeof(TextMesh));
            letterMesh.text = charArray[i];

            // Each letter after the first is linked both ways to the one before it.
            if (i != 0)
            {
                letterItem.leftItem = (entryArray[i - 1] as menuItem);
                (entryArray[i - 1] as menuItem).rightItem = letterItem;
                
            }
        }

        menuItem firstLetterItem = (entryArray[0] as menuItem);
        menuItem lastLetterItem = (entryArray[entryArray.length - 1] as menuItem);
        
        // Closes the ring, so moving left from the first letter reaches the last.
        firstLetterItem.leftItem = lastLetterItem;
        lastLetterItem.rightItem = firstLetterItem;
    }
    
    public virtual void SelectLetter(menuCursor cursor)
    {
        var player = cursor.player;
        var text = ((TextMesh) ((menuItem) cursor.targetItem).GetComponent(typeof(TextMesh))).text;
        // Player numbers are 1-based, so player 1 uses collector 0.
        if (text == "←") initialsCollectors[player - 1].DeleteLetter();
        else if (text == "↲") Globals.SetPlayerInitials(player, initialsCollectors[player - 1].GetInitials());
        else if (text == "_") initialsCollectors[player - 1].AddLetter(" ");
        else initialsCollectors[player-1].AddLetter(text);
    }

    public virtual void ReturnToPlayerSelection(menuCursor cursor)
    {
        // Moves the cursor only when a selector exists for that player and is set; otherwise the
        // cursor stays.
        if ( teamSelectors.Length > cursor.player - 1 && teamSelectors[cursor.player - 1] )
        cursor.SetTarget(teamSelectors[cursor.player - 1] as menuItem);
    }
    
    public virtual void SendToLetter(menuCursor cursor)
    {
        cursor.SetTarget(entryArray[0] as menuItem);
        // The player's highlight starts following this cursor.
        highlights[cursor.player - 1].cursorToFollow = cursor;
    }

    public virtual void SaveInitials()
    {
        for (int i = 0; i < initialsCollectors.Length; i++) initialsCollectors[i].SaveValue();
    }

    public virtual void Main() {}
}
