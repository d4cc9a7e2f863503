using System;
using UnityEngine;

/// <summary>
/// Animates the object's scale through phases each time it is enabled. It eases from the initial
/// scale toward scale1, blends from scale1 to scale2, then eases to zero, or back to the initial
/// scale with noZero. With forCharge it grows back to the initial scale after reaching zero. Time
/// is unscaled, so it runs under pause or slow motion. A phase ends only on exact equality with its
/// target, which Lerp gives once count reaches 1.
/// </summary>
[Serializable]
public class bulletShrink : MonoBehaviour
{
    public bool scaleOverride;

    public Vector3 initialScale;

    public Vector3 scale1;

    public Vector3 scale2;

    public float mult = 2.5f;

    [HideInInspector]
    public float count;

    [HideInInspector]
    public float countSpeed = 0.9f;

    private float resetCountSpeed;

    [HideInInspector]
    public int phase;

    public bool forCharge;

    public bool noZero;

    [HideInInspector]
    public bool changeScales = true;

    public virtual void Awake()
    {
        // Capturing the prefab scale in Awake lets every OnEnable restore it when the object is
        // reused.
        initialScale = transform.localScale;
        resetCountSpeed = countSpeed;
    }

    public virtual void OnEnable()
    {
        if (!scaleOverride)
        {
            // Default shapes from initial scale (1,1,1): scale1 is (1.3,1,0.15), a wide flat
            // shape, and scale2 is (0.11,1,0.7), narrow and long.
            scale1 = new Vector3(initialScale.x * 1.3f, initialScale.y, initialScale.z * 0.15f);
            scale2 = new Vector3(initialScale.x * 0.11f, initialScale.y, initialScale.z * 0.7f);
        }
        else if (changeScales)
        {
            Vector3 vector;
            Vector3 vector2;
            vector = scale1;
            vector2 = scale2;
            scale1 = new Vector3(initialScale.x * vector.x, initialScale.y * vector.y, initialScale.z * vector.z);
            scale2 = new Vector3(initialScale.x * vector2.x, initialScale.y * vector2.y, initialScale.z * vector2.z);
            changeScales = false;
        }
        phase = 0;
        count = 0f;
        countSpeed = resetCountSpeed;
        transform.localScale = initialScale;
    }

    public virtual void Update()
    {
        // Example: countSpeed 0.9 times mult 2.5 adds 2.25 per second, so phase 0 reaches count 1
        // after about 0.44 s; at countSpeed 6 a phase takes about 0.07 s.
        count += countSpeed * mult * Time.unscaledDeltaTime;
        if (phase == 0)
        {
            transform.localScale = Vector3.Lerp(transform.localScale, scale1, count);
            if (transform.localScale == scale1)
            {
                phase++;
                count = 0f;
                countSpeed = 6f;
                if (forCharge)
                {
                    countSpeed = 6f;
                }
            }
        }
        if (phase == 1)
        {
            transform.localScale = Vector3.Lerp(scale1, scale2, count);
            // Only the x component is compared when ending this phase.
            if (transform.localScale.x == scale2.x)
            {
                phase++;
                count = 0f;
                countSpeed = 6f;
            }
        }
        if (phase == 2)
        {
            if (!noZero)
            {
                transform.localScale = Vector3.Lerp(transform.localScale, Vector3.zero, count);
            }
            else
            {
                transform.localScale = Vector3.Lerp(transform.localScale, initialScale, count);
            }
            // Without forCharge, the object stays in phase 2 at its final scale.
            if (transform.localScale.x == 0f && forCharge)
            {
                phase++;
                count = 0f;
                countSpeed = 6f;
            }
        }
        if (phase == 3 && forCharge)
        {
            transform.localScale = Vector3.Lerp(transform.localScale, initialScale, count);
        }
    }

    public virtual void ChargeReset()
    {
    }
}
