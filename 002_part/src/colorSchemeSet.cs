/*
 * Cycles the global color scheme from a menu and saves it under "Color", storing 0 when random is
 * selected and the color value otherwise. With a display mesh it calls the plain next and previous
 * steps and shows "?" for random and blank otherwise; without one it calls the SkipRandom
 * variants.
 */
using System;
using UnityEngine;

[Serializable]
public class colorSchemeSet : MonoBehaviour
{
    public TextMesh displayMesh;

    public virtual void OnEnable() => SetDisplayName();

    public virtual void PreviousColorScheme(menuCursor cursor)
    {
        if (displayMesh != null)
        {
            globalColors.PreviousColor();
            SetDisplayName();
        }
        else globalColors.PreviousColorSkipRandom();
        SaveColor();
    }

    public virtual void NextColorScheme(menuCursor cursor)
    {
        if (displayMesh != null)
        {
            globalColors.NextColor();
            SetDisplayName();
        }
        else globalColors.NextColorSkipRandom();
        SaveColor();
    }

    public static void SaveColor()
    {
        // Random is stored as 0 rather than the underlying color.
        if (globalColors.IsRandom()) VideoballPrefs.SetInt("Color", 0);
        else VideoballPrefs.SetInt("Color", globalColors.GetColor());
    }

    public virtual void SetDisplayName()
    {
        if (displayMesh == null) return;
        if (!globalColors.IsRandom()) displayMesh.text = string.Empty;
        else displayMesh.text = "?";
    }

    public virtual void Main() {}
}
