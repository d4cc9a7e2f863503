/*
 * Controls the ship preview spinning inside a spawn ring. Start copies the player number and side
 * from the parent ring, shows the graphic for the player's captain position and sets a color flag.
 * Update measures stick magnitude, which the parent checks to trigger a spawn. It also turns the
 * preview toward the stick direction.
 */
using UnityEngine;

public class octSegSpinShip : MonoBehaviour
{

    public int whichPlayer = 1;
    private bool sideLeft = true;
    public octSegParent parentOctSegParentScript;
    private Vector3 leftStickDir;
    public colorScript childColorScript;
    public Transform wedgeOther;
    public float myMagnitude;

    public Transform graphicLeft1;
    public Transform graphicLeft2;
    public Transform graphicLeft3;
    public Transform graphicRight1;
    public Transform graphicRight2;
    public Transform graphicRight3;

    private bool firstRot = true;

    public virtual void Start()
    {
        whichPlayer = parentOctSegParentScript.whichPlayer;
        sideLeft = parentOctSegParentScript.sideLeft;
        // Cleared first, so the flags set below decide the color.
        childColorScript.PlayerOne = false;
        // Captain position counts from 1, using whichever captain list gives the higher index;
        // only 1, 2 and 3 show a graphic.
        int captainPos = Mathf.Max(controllerSlider.IndexOf(Globals.captainListLeft, whichPlayer), controllerSlider.IndexOf(Globals.captainListRight, whichPlayer)) + 1;
        if (sideLeft)
        {
            if (captainPos == 1)
                graphicLeft1.GetComponent<Renderer>().enabled = true;
            else if (captainPos == 2)
                graphicLeft2.GetComponent<Renderer>().enabled = true;
            else if (captainPos == 3)
                graphicLeft3.GetComponent<Renderer>().enabled = true;
        }
        if (!sideLeft)
        {
            if (captainPos == 1)
                graphicRight1.GetComponent<Renderer>().enabled = true;
            else if (captainPos == 2)
                graphicRight2.GetComponent<Renderer>().enabled = true;
            else if (captainPos == 3)
                graphicRight3.GetComponent<Renderer>().enabled = true;
        }

        // Players 1 and 3 take PlayerOne on the left and PlayerTwo on the right. Players 2, 4, 5
        // and 6 take PlayerThree on the left and PlayerFour on the right.
        if (whichPlayer == 1)
            if (sideLeft)
                childColorScript.PlayerOne = true;
            else
                childColorScript.PlayerTwo = true;
        if (whichPlayer == 2)
            if (!sideLeft)
                childColorScript.PlayerFour = true;
            else
                childColorScript.PlayerThree = true;
        if (whichPlayer == 3)
            if (sideLeft)
                childColorScript.PlayerOne = true;
            else
                childColorScript.PlayerTwo = true;
        if (whichPlayer == 4)
            if (!sideLeft)
                childColorScript.PlayerFour = true;
            else
                childColorScript.PlayerThree = true;
        if (whichPlayer == 5)
            if (!sideLeft)
                childColorScript.PlayerFour = true;
            else
                childColorScript.PlayerThree = true;
        if (whichPlayer == 6)
            if (!sideLeft)
                childColorScript.PlayerFour = true;
            else
                childColorScript.PlayerThree = true;
    }

    public virtual void Update()
    {
        myMagnitude = InputWrapper.GetMove(whichPlayer).magnitude;
        // In the network test, controller 1 drives the magnitude whatever the ring's player
        // number.
        if (Globals.NetworkVallarioTest)
            myMagnitude = InputWrapper.GetMove(1).magnitude;
        // A bot reports full magnitude, so its ring spawns as soon as it passes 32; the preview
        // does not turn for bots.
        if (MotherBrain.IsBotControlled(whichPlayer))
            myMagnitude = 1;
        else
        {
            leftStickDir = new Vector3(InputWrapper.GetMoveHorizontal(whichPlayer), 0, InputWrapper.GetMoveVertical(whichPlayer));
            // A near-zero axis is nudged to 0.01, so a straight stick press keeps a tiny offset:
            // input (0.05, 0, 1) becomes (0.01, 0, 1).
            if (leftStickDir.z != 0 && leftStickDir.x < 0.1f && leftStickDir.x > -0.1f)
                leftStickDir.x = 0.01f;
            if (leftStickDir.x != 0 && leftStickDir.z < 0.1f && leftStickDir.z > -0.1f)
                leftStickDir.z = 0.01f;
            // With the stick at rest, the preview keeps its current facing.
            if (leftStickDir == Vector3.zero)
                leftStickDir = transform.forward;

            // When the game is paused and deltaTime is 0, unscaled time keeps the turn going.
            if (Time.deltaTime != 0)
                transform.forward = Vector3.Lerp(transform.forward, leftStickDir, 15 * Time.deltaTime);
            else
                transform.forward = Vector3.Lerp(transform.forward, leftStickDir, 15 * Time.unscaledDeltaTime);

            // On the first turned frame the facing's z is forced to -1, so the preview starts
            // pointing mostly toward negative z.
            if (firstRot)
            {
                firstRot = false;
                transform.forward = new Vector3(transform.forward.x, transform.forward.y, -1);
            }
        }
    }
}
