using System;
using UnityEngine;

/// <summary>
/// Animates a toggle indicator using unscaled time. The inner circle eases to its original scale
/// while parentText reads exactly "on", and toward zero otherwise. Each change of state copies
/// wobbleScript.amount into amountTemp.
/// </summary>
[Serializable]
public class circleConfirm : MonoBehaviour
{
    public TextMesh parentText;

    public Transform innerCircle;

    public float mySpeed = 10f;

    public wobbleGeneral wobbleScript;

    private Vector3 firstScale;

    private bool state = true;

    private bool prevState = true;

    public virtual void Start()
    {
        firstScale = innerCircle.localScale;
        innerCircle.localScale = Vector3.zero;
        if (parentText == null)
        {
            // Without an assigned text, the parent's TextMesh is used.
            parentText = (TextMesh)transform.parent.GetComponent(typeof(TextMesh));
        }
    }

    public virtual void Update()
    {
        if (parentText.text == "on")
        {
            innerCircle.localScale = Vector3.Lerp(innerCircle.localScale, firstScale, mySpeed * Time.unscaledDeltaTime);
            state = true;
        }
        else
        {
            innerCircle.localScale = Vector3.Lerp(innerCircle.localScale, Vector3.zero, mySpeed * Time.unscaledDeltaTime);
            state = false;
        }
        // Both flags start true, so text that is not "on" on the first frame also counts as a
        // change.
        if (prevState != state)
        {
            wobbleScript.amountTemp = wobbleScript.amount;
        }
        prevState = state;
    }
}
