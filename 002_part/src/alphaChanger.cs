/*
 * Fades the myAlphaOverride value on a linked colorScript each frame, moving it down toward
 * downFloor or up toward upCeiling at fadeSpeed per second. With upAndDown set, it flips direction
 * when alpha passes downMax or upMax, which makes it pulse.
 */
using System;
using UnityEngine;

[System.Serializable]
public class alphaChanger : MonoBehaviour
{
    public colorScript myColorScript;
    public float fadeSpeed;
    public bool fadeOut;
    public bool upAndDown;
    public float upCeiling;
    public float downFloor;
    public float upMax;
    public float downMax;
    public bool fadeOnPause;

    public alphaChanger()
    {
        // Defaults: fade out at one unit per second, cap rises at 1, flip back down above 1, and
        // use unscaled time. The floors and the lower flip point stay at 0.
        this.fadeSpeed = 1;
        this.fadeOut = true;
        this.upCeiling = 1;
        this.upMax = 1;
        this.fadeOnPause = true;
    }

    public virtual void Update()
    {
        // Unscaled delta time keeps the fade moving while Time.timeScale is 0, for example during
        // a pause; otherwise scaled time is used.
        if (this.fadeOnPause)
        {
            // Frames longer than 0.1 seconds are skipped, so a hitch does not jump the alpha. A
            // step can still overshoot downFloor by up to one frame's change, for example 0.01
            // minus 0.016 gives -0.006.
            if (this.fadeOut && this.myColorScript.myAlphaOverride > this.downFloor && Time.unscaledDeltaTime < 0.1f)
            {
                this.myColorScript.myAlphaOverride = this.myColorScript.myAlphaOverride - this.fadeSpeed * Time.unscaledDeltaTime;
            }
            if (!this.fadeOut && this.myColorScript.myAlphaOverride < this.upCeiling && Time.unscaledDeltaTime < 0.1f)
            {
                this.myColorScript.myAlphaOverride = this.myColorScript.myAlphaOverride + this.fadeSpeed * Time.unscaledDeltaTime;
            }
        }
        if (!this.fadeOnPause)
        {
            if (this.fadeOut && this.myColorScript.myAlphaOverride > this.downFloor && Time.deltaTime < 0.1f)
            {
                this.myColorScript.myAlphaOverride = this.myColorScript.myAlphaOverride - this.fadeSpeed * Time.deltaTime;
            }
            if (!this.fadeOut && this.myColorScript.myAlphaOverride < this.upCeiling && Time.deltaTime < 0.1f)
            {
                this.myColorScript.myAlphaOverride = this.myColorScript.myAlphaOverride + this.fadeSpeed * Time.deltaTime;
            }
        }
        // The flip to fading in needs alpha below downMax, so if fading stops above downMax the
        // direction never reverses. The same holds for upMax against upCeiling.
        if (this.myColorScript.myAlphaOverride < this.downMax && this.upAndDown)
        {
            this.fadeOut = false;
        }
        if (this.myColorScript.myAlphaOverride > this.upMax && this.upAndDown)
        {
            this.fadeOut = true;
        }
    }
}
