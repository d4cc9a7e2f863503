using System;
using UnityEngine;

/// <summary>
/// One letter of an initials picker: an index into charArray, shown on its TextMesh.
/// </summary>
[Serializable]
public class letterChooser : MonoBehaviour
{
    public static string[] charArray = "A B C D E F G H I J K L M N O P Q R S T U V W X Y Z 0 1 2 3 4 5 6 7 8 9".Split(' ');
    public int index;
    public TextMesh display;

    public virtual void Awake() => Show();

    // Both ends wrap: Next after "9" gives "A", Previous before "A" gives "9".
    public virtual void Next()
    {
        index = (index + 1) % charArray.Length;
        Show();
    }

    public virtual void Previous()
    {
        index = (index + charArray.Length - 1) % charArray.Length;
        Show();
    }

    public virtual string GetCurrentValue() => charArray[index];

    /// <summary>
    /// Lower case selects its capital; a character not in charArray selects the first entry.
    /// </summary>
    public virtual void SetCurrentValue(char value)
    {
        index = Mathf.Max(Array.IndexOf(charArray, char.ToUpperInvariant(value).ToString()), 0);
        Show();
    }

    void Show()
    {
        if (!display) display = GetComponent<TextMesh>();
        if (display) display.text = charArray[index];
    }
}
