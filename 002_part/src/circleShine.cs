using System;
using UnityEngine;

/// <summary>
/// Runs a repeating shine cycle over 16 colorScript parts by writing their myAlphaOverride. Five
/// groups (indices 0,5,10; 1,6,11; 2,7,12; 3,8,13; 4,9,14,15) fade in one after another, each
/// starting one counter unit after the last. They then fade out in the same order. After that, all
/// 16 share one alpha that rises, holds, falls and rests before the cycle restarts. Timing uses
/// unscaled time, and partArray must hold at least 16 entries.
/// </summary>
[Serializable]
public class circleShine : MonoBehaviour
{
    public colorScript[] partArray;

    public float speed = 1f;

    public float fadeSpeed = 1f;

    /// <summary>
    /// Rest length after the shared fade. The initial 20 is replaced in Start by a random value
    /// between postTimeRandStart and postTimeRandEnd, 200 to 400 by default.
    /// </summary>
    private float postTime = 20f;

    public float postTimeRandStart = 200f;

    public float postTimeRandEnd = 400f;

    private float counter;

    private float alpha1;

    private float alpha2;

    private float alpha3;

    private float alpha4;

    private float alpha5;

    private float allAlpha;

    /// <summary>
    /// 1 fades groups in, 2 fades them out, 3 drives all parts with allAlpha.
    /// </summary>
    private int phase = 1;

    public virtual void Start()
    {
        postTime = UnityEngine.Random.Range(postTimeRandStart, postTimeRandEnd);
    }

    public virtual void Update()
    {
        float deltaTime;
        int i;
        deltaTime = Time.unscaledDeltaTime;
        // Counter units are seconds when speed is 1, while the alpha fades always run per second
        // at fadeSpeed.
        counter += 1f * speed * deltaTime;
        if (phase == 1)
        {
            // Group one starts after counter 1 and, at fadeSpeed 1, reaches full alpha one second
            // later; each later group starts one unit after the previous one.
            if (!(counter <= 1f))
            {
                alpha1 += fadeSpeed * deltaTime;
                if (!(alpha1 <= 1f))
                {
                    alpha1 = 1f;
                }
            }
            if (!(counter <= 2f))
            {
                alpha2 += fadeSpeed * deltaTime;
                if (!(alpha2 <= 1f))
                {
                    alpha2 = 1f;
                }
            }
            if (!(counter <= 3f))
            {
                alpha3 += fadeSpeed * deltaTime;
                if (!(alpha3 <= 1f))
                {
                    alpha3 = 1f;
                }
            }
            if (!(counter <= 4f))
            {
                alpha4 += fadeSpeed * deltaTime;
                if (!(alpha4 <= 1f))
                {
                    alpha4 = 1f;
                }
            }
            if (!(counter <= 5f))
            {
                alpha5 += fadeSpeed * deltaTime;
                if (!(alpha5 <= 1f))
                {
                    alpha5 = 1f;
                }
            }
        }
        // From counter 6 the groups fade out in the same staggered order: group one from 6 through
        // group five from 10.
        if (!(counter <= 6f))
        {
            phase = 2;
        }
        if (phase == 2)
        {
            if (!(counter <= 6f))
            {
                alpha1 -= fadeSpeed * deltaTime;
                if (alpha1 < 0f)
                {
                    alpha1 = 0f;
                }
            }
            if (!(counter <= 7f))
            {
                alpha2 -= fadeSpeed * deltaTime;
                if (alpha2 < 0f)
                {
                    alpha2 = 0f;
                }
            }
            if (!(counter <= 8f))
            {
                alpha3 -= fadeSpeed * deltaTime;
                if (alpha3 < 0f)
                {
                    alpha3 = 0f;
                }
            }
            if (!(counter <= 9f))
            {
                alpha4 -= fadeSpeed * deltaTime;
                if (alpha4 < 0f)
                {
                    alpha4 = 0f;
                }
            }
            if (!(counter <= 10f))
            {
                alpha5 -= fadeSpeed * deltaTime;
                if (alpha5 < 0f)
                {
                    alpha5 = 0f;
                }
            }
        }
        if (!(counter <= 13f))
        {
            phase = 3;
        }
        if (phase == 3)
        {
            // allAlpha rises between counter 13 and 16. With speed and fadeSpeed 1, that is 0.3
            // per second for 3 s, giving 0.9. It holds until 18 and then falls.
            if (!(counter <= 13f) && !(counter > 16f))
            {
                allAlpha += fadeSpeed * 0.3f * deltaTime;
            }
            if (!(counter <= 18f))
            {
                allAlpha -= fadeSpeed * 0.3f * deltaTime;
            }
            // At 18 plus postTime the cycle restarts. alpha1 to alpha5 are not reset; they begin
            // the next cycle from wherever phase 2 left them.
            if (!(counter <= 18f + postTime))
            {
                allAlpha = 0f;
                phase = 1;
                counter = 0f;
            }
        }
        // Group values are written every frame; in phase 3 the loop below overwrites them with the
        // shared allAlpha.
        partArray[0].myAlphaOverride = alpha1;
        partArray[5].myAlphaOverride = alpha1;
        partArray[10].myAlphaOverride = alpha1;
        partArray[1].myAlphaOverride = alpha2;
        partArray[6].myAlphaOverride = alpha2;
        partArray[11].myAlphaOverride = alpha2;
        partArray[2].myAlphaOverride = alpha3;
        partArray[7].myAlphaOverride = alpha3;
        partArray[12].myAlphaOverride = alpha3;
        partArray[3].myAlphaOverride = alpha4;
        partArray[8].myAlphaOverride = alpha4;
        partArray[13].myAlphaOverride = alpha4;
        partArray[4].myAlphaOverride = alpha5;
        partArray[9].myAlphaOverride = alpha5;
        partArray[14].myAlphaOverride = alpha5;
        partArray[15].myAlphaOverride = alpha5;
        if (phase != 3)
        {
            return;
        }
        for (i = 0; i < 16; i++)
        {
            partArray[i].myAlphaOverride = allAlpha;
        }
    }
}
