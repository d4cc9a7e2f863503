using System;
using UnityEngine;

/// <summary>
/// Slides buttonTop from 0.45 units further along local z back to its original position over
/// 1/speed seconds. It loops; forTutorial holds the counter at 1, so it plays once and rests at the
/// original position.
/// </summary>
[Serializable]
public class buttonAnimate : MonoBehaviour
{
    public Transform buttonTop;

    public bool forTutorial;

    public float speed = 1.4f;

    private Vector3 originalPos;

    private Vector3 endPos;

    public float counter;

    public virtual void Start()
    {
        originalPos = buttonTop.localPosition;
        endPos = originalPos + new Vector3(0f, 0f, 0.45f);
    }

    public virtual void Update()
    {
        counter += speed * Time.deltaTime;
        buttonTop.localPosition = Vector3.Lerp(endPos, originalPos, counter);
        if (!(counter <= 1f))
        {
            if (!forTutorial)
            {
                counter = 0f;
            }
            else
            {
                counter = 1f;
            }
        }
    }
}
