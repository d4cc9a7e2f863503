using UnityEngine;

/// <summary>
/// Text helpers.
/// </summary>
public class utils
{
    /// <summary>
    /// Size of a string in character units: x is the longest line's length, y the line count.
    /// A missing font or empty string measures zero (no glyph metrics are read, every character
    /// counts as one unit).
    /// </summary>
    public static Vector2 MeasureString(Font font, string text)
    {
        if (font == null || string.IsNullOrEmpty(text)) return Vector2.zero;
        string[] lines = text.Split('\n');
        int longest = 0;
        for (int i = 0; i < lines.Length; i++) longest = Mathf.Max(longest, lines[i].Length);
        return new Vector2(longest, lines.Length);
    }
}
