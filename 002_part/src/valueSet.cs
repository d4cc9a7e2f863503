using System;
using UnityEngine;

/// <summary>
/// Option value picker (balls, score limit, time limit). min means no limit to its readers
/// (gameRulesText, infinityShower, pregameOptions).
/// </summary>
[Serializable]
public class valueSet : MonoBehaviour
{
    public int currentValue;
    public int min;
    public int max = 10;
    public int step = 1;
    public TextMesh display;

    public virtual void Start() => Show();

    // Both ends wrap, so one step past max lands on min and one below min on max.
    public virtual void Next()
    {
        currentValue = currentValue + step > max ? min : currentValue + step;
        Show();
    }

    public virtual void Previous()
    {
        currentValue = currentValue - step < min ? max : currentValue - step;
        Show();
    }

    void Show()
    {
        if (display) display.text = currentValue.ToString();
    }
}
