/*
 * Holds up to maxLength characters of one player's initials, mirrors every change to a TextMesh,
 * and writes the result to Globals through SaveValue.
 */
using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class initialsCollector : MonoBehaviour
{
    public int maxLength = 3;
    public int player;
    public TextMesh display;
    private StringBuilder stringBuilder = new StringBuilder();
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    /// <summary>
    /// When full, the last character is dropped and the new one appended, so with maxLength 3,
    /// adding D to ABC gives ABD.
    /// </summary>
    public virtual void AddLetter(string newChar)
    {
        if (stringBuilder.Length < maxLength)
        {
            stringBuilder.Append(newChar);
            display.text = stringBuilder.ToString();
        }
        else
        {
            DeleteLetter();
            AddLetter(newChar);
        }
    }

    public virtual void DeleteLetter()
    {
        if (stringBuilder.Length > 0)
        {
            stringBuilder.Remove(stringBuilder.Length - 1, 1);
            display.text = stringBuilder.ToString();
        }
    }

    /// <summary>
    /// Replaces the whole text without a length check and saves at once; AddLetter and DeleteLetter
    /// do not save.
    /// </summary>
    public virtual void SetValue(string newValue)
    {
        stringBuilder.Length = 0;
        stringBuilder.Append(newValue);
        display.text = newValue;
        SaveValue();
    }

    public virtual string GetInitials()
    {
        return stringBuilder.ToString();
    }

    public virtual void SaveValue()
    {
        Globals.SetPlayerInitials(player, GetInitials());
    }
}
