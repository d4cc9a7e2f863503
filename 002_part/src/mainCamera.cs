/*
 * Eases the camera every frame toward the static targets PositionToGoTo and CamSizeToGoTo, which
 * other code can set, using unscaled time so it keeps moving whatever the time scale. It also
 * turns the static score-blink and white or black flash flags into colorScript overrides, and
 * reads displayScores each frame.
 */
using System;
using UnityEngine;

[Serializable]
public class mainCamera : MonoBehaviour
{
    [NonSerialized]
    static public bool toggled;
    public colorScript myColorScript;
    /// <summary>
    /// RGBA presets with components from 0 to 1; Update uses colorWhite and colorBlack for the
    /// flashes.
    /// </summary>
    public Vector4 colorPurple = new Vector4(0.164f, 0, 0.364f, 1);
    public Vector4 colorTeal = new Vector4(0, 0.266f, 0.364f, 1);
    public Vector4 colorPurple2 = new Vector4(0.364f, 0, 0.337f, 1);
    public Vector4 colorMaroon = new Vector4(0.364f, 0, 0.145f, 1);
    public Vector4 colorWhite = new Vector4(1, 1, 1, 1);
    public Vector4 colorBlack = new Vector4(0, 0, 0, 1);
    [NonSerialized]
    static public int scoreBlinkNum = 3;
    [NonSerialized]
    static public bool scoreBlink;
    public float scoreBlinkCounter = 0;
    public float scoreBlinkTotalTime = 0;
    public float outlineToggle = 1;
    [NonSerialized]
    static public bool White;
    [NonSerialized]
    static public bool Black;
    [NonSerialized]
    static public bool PreviousColor;
    private bool playerOneAhead;
    private float scoreDifference;
    private bool canWBOverride;
    private float counter;
    /// <summary>
    /// Because these targets are static, every mainCamera instance follows the same values.
    /// </summary>
    [NonSerialized]
    static public Vector3 PositionToGoTo = new Vector3(0, 160, 0);
    [NonSerialized]
    static public Vector3 OriginalPos = new Vector3(0, 160, 0);
    [NonSerialized]
    static public float CamSizeToGoTo = 23;
    [NonSerialized]
    static public float OriginalCamSize;
    public bool canRainbowOnScore = true;
    public Transform onlineMultiplayer;
    public bool canBlackWhiteFlash = true;
    public virtual void Update()
    {
        bool isTrue = true;
        // Each frame closes 4 * unscaledDeltaTime of the gap, or 4.5 for size, about 6.7% at 60
        // fps, so the approach slows as it nears the target.
        this.transform.position = Vector3.Lerp(this.transform.position, PositionToGoTo, (4 * Time.unscaledDeltaTime));
        GetComponent<Camera>().orthographicSize = Mathf.Lerp(GetComponent<Camera>().orthographicSize, CamSizeToGoTo, 4.5f * Time.unscaledDeltaTime);
        // A score blink lasts until scoreBlinkTotalTime, counted in scaled time, passes 2 seconds;
        // then rainbow mode ends and the colours refresh.
        if (scoreBlinkTotalTime > 2)
        {
            scoreBlink = false;
            scoreBlinkTotalTime = 0;
            myColorScript.rainBow = false;
            myColorScript.ColorRefreshFunction();
        }
        if (scoreBlink == isTrue)
        {
            scoreBlinkTotalTime = Time.deltaTime + scoreBlinkTotalTime;
            if (canRainbowOnScore)
            {
                myColorScript.rainBow = true;
            }
        }
        // A scoreBlinkNum from 2 to 6 clears PreviousColor when a blink is active or PreviousColor
        // is set; any other number leaves it alone.
        if (scoreBlinkNum == 2 && scoreBlink == isTrue || PreviousColor == isTrue && scoreBlinkNum == 2)
        {
            PreviousColor = false;
        }
        if (scoreBlinkNum == 3 && scoreBlink == isTrue || PreviousColor == isTrue && scoreBlinkNum == 3)
        {
            PreviousColor = false;
        }
        if (scoreBlinkNum == 4 && scoreBlink == isTrue || PreviousColor == isTrue && scoreBlinkNum == 4)
        {
            PreviousColor = false;
        }
        if (scoreBlinkNum == 5 && scoreBlink == isTrue || PreviousColor == isTrue && scoreBlinkNum == 5)
        {
            PreviousColor = false;
        }
        if (scoreBlinkNum == 6 && scoreBlink == isTrue || PreviousColor == isTrue && scoreBlinkNum == 6)
        {
            PreviousColor = false;
        }
        // canWBOverride records that this script applied a white or black override, so it is
        // released once, on the first frame that neither flag holds; Black wins when both are set
        // because its block runs second.
        if (White == isTrue && canBlackWhiteFlash)
        {
            myColorScript.colorOverride = true;
            myColorScript.colorToOverride = colorWhite;
            myColorScript.colorRefresh = true;
            canWBOverride = true;
        }
        else
        {
            if (canWBOverride)
            {
                myColorScript.colorOverride = false;
                myColorScript.colorRefresh = true;
                canWBOverride = false;
            }
        }
        if (Black == isTrue && canBlackWhiteFlash)
        {
            myColorScript.colorOverride = true;
            myColorScript.colorToOverride = colorBlack;
            myColorScript.colorRefresh = true;
            canWBOverride = true;
        }
        else
        {
            // The !White check keeps a white flash that is still active from being released here.
            if (!White && canWBOverride)
            {
                myColorScript.colorOverride = false;
                myColorScript.colorRefresh = true;
                canWBOverride = false;
            }
        }
        if (displayScores.P1Score > displayScores.P2Score)
        {
            playerOneAhead = true;
        }
        else
        {
            playerOneAhead = false;
        }
        scoreDifference = displayScores.PDiffScore;
    }
}
