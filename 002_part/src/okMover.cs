/*
 * Eases an on-screen marker toward one of six slot positions while the countdown counter is below
 * 4, and back to its anchor otherwise. The slot comes from the x of Globals.PlayerOrder for this
 * marker's player (1, 2 or 3). The side follows the attached colorScript's alpha. Every frame the
 * height is then pinned to 3 below the starting y, so only x and z are eased.
 */
using UnityEngine;

public class okMover : MonoBehaviour
{

    public countdownHandler countdownScript;
    public bool isLeft = true;
    public int whichPlayer = 1;
    /// <summary>
    /// Lerp factor per unscaled second. With mySpeed 1 at 60 frames per second, each frame covers
    /// about a sixtieth of the remaining distance, so the marker slows as it nears its target.
    /// </summary>
    public float mySpeed = 1;
    public colorScript myColorScript;
    /// <summary>
    /// Target used once the countdown counter reaches 4; set in Start and again by
    /// setAnchorPosition.
    /// </summary>
    public Vector3 startingPosition;
    /// <summary>
    /// Starting height, fixed in Start and not changed by setAnchorPosition.
    /// </summary>
    private float okY;

    public virtual void Start()
    {
        startingPosition = transform.position;
        okY = transform.position.y;
    }

    /// <summary>
    /// Makes the marker's current position the one it returns to once the countdown counter reaches
    /// 4.
    /// </summary>
    public virtual void setAnchorPosition()
    {
        startingPosition = transform.position;
    }

    public virtual void Update()
    {
        // Unscaled time keeps the marker moving while the game's time scale is 0.
        float deltaTime = Time.unscaledDeltaTime;

        // Alpha above 0.5 means left and below 0.5 means right; exactly 0.5 keeps the previous
        // side.
        if (myColorScript.myAlphaOverride > 0.5f && isLeft == false)
            isLeft = true;
        if (myColorScript.myAlphaOverride < 0.5f && isLeft == true)
            isLeft = false;

        // Without a countdown script, neither slot nor anchor easing runs, and only the height pin
        // below applies.
        if(countdownScript != null)
            if (countdownScript.canCountCounter < 4)
            {

                // Each player block reads PlayerOrder at the player's own index, 1 to 6. An x
                // outside 1 to 3 matches no slot and leaves the position alone this frame.
                if (whichPlayer == 1)
                {
                    if (isLeft == true)
                    {
                        // Slot 1, 2 or 3 maps to P1PosLeft, P2PosLeft or P3PosLeft; a
                        // PlayerOrder[1].x of 2 moves player 1 toward P2PosLeft.
                        if (Globals.PlayerOrder[1].x == 1)
                            transform.position = Vector3.Lerp(transform.position, Globals.P1PosLeft, mySpeed * deltaTime);
                        if (Globals.PlayerOrder[1].x == 2)
                            transform.position = Vector3.Lerp(transform.position, Globals.P2PosLeft, mySpeed * deltaTime);
                        if (Globals.PlayerOrder[1].x == 3)
                            transform.position = Vector3.Lerp(transform.position, Globals.P3PosLeft, mySpeed * deltaTime);
                    }
                    // This is a second test rather than an else, but isLeft does not change in
                    // between, so exactly one side runs.
                    if (isLeft == false)
                    {
                        if (Globals.PlayerOrder[1].x == 1)
                            transform.position = Vector3.Lerp(transform.position, Globals.P1PosRight, mySpeed * deltaTime);
                        if (Globals.PlayerOrder[1].x == 2)
                            transform.position = Vector3.Lerp(transform.position, Globals.P2PosRight, mySpeed * deltaTime);
                        if (Globals.PlayerOrder[1].x == 3)
                            transform.position = Vector3.Lerp(transform.position, Globals.P3PosRight, mySpeed * deltaTime);
                    }
                }
                // Players 2 to 4 use the same slot mapping, with the right-hand positions in the
                // else branch.
                if (whichPlayer == 2)
                {
                    if (isLeft == true)
                    {
                        if (Globals.PlayerOrder[2].x == 1)
                            transform.position = Vector3.Lerp(transform.position, Globals.P1PosLeft, mySpeed * deltaTime);
                        if (Globals.PlayerOrder[2].x == 2)
                            transform.position = Vector3.Lerp(transform.position, Globals.P2PosLeft, mySpeed * deltaTime);
                        if (Globals.PlayerOrder[2].x == 3)
                            transform.position = Vector3.Lerp(transform.position, Globals.P3PosLeft, mySpeed * deltaTime);
                    }
                    else
                    {
                        if (Globals.PlayerOrder[2].x == 1)
                            transform.position = Vector3.Lerp(transform.position, Globals.P1PosRight, mySpeed * deltaTime);
                        if (Globals.PlayerOrder[2].x == 2)
                            transform.position = Vector3.Lerp(transform.position, Globals.P2PosRight, mySpeed * deltaTime);
                        if (Globals.PlayerOrder[2].x == 3)
                            transform.position = Vector3.Lerp(transform.position, Globals.P3PosRight, mySpeed * deltaTime);
                    }
                }
                // Player 3's slot comes from PlayerOrder[3]; an x of 3 with isLeft false eases
                // toward P3PosRight.
                if (whichPlayer == 3)
                {
                    if (isLeft == true)
                    {
                        if (Globals.PlayerOrder[3].x == 1)
                            transform.position = Vector3.Lerp(transform.position, Globals.P1PosLeft, mySpeed * deltaTime);
                        if (Globals.PlayerOrder[3].x == 2)
                            transform.position = Vector3.Lerp(transform.position, Globals.P2PosLeft, mySpeed * deltaTime);
                        if (Globals.PlayerOrder[3].x == 3)
                            transform.position = Vector3.Lerp(transform.position, Globals.P3PosLeft, mySpeed * deltaTime);
                    }
                    else
                    {
                        if (Globals.PlayerOrder[3].x == 1)
                            transform.position = Vector3.Lerp(transform.position, Globals.P1PosRight, mySpeed * deltaTime);
                        if (Globals.PlayerOrder[3].x == 2)
                            transform.position = Vector3.Lerp(transform.position, Globals.P2PosRight, mySpeed * deltaTime);
                        if (Globals.PlayerOrder[3].x == 3)
                            transform.position = Vector3.Lerp(transform.position, Globals.P3PosRight, mySpeed * deltaTime);
                    }
                }
                // Player 4 reads PlayerOrder[4] and moves in every game size, unlike players 5 and
                // 6.
                if (whichPlayer == 4)
                {
                    if (isLeft == true)
                    {
                        if (Globals.PlayerOrder[4].x == 1)
                            transform.position = Vector3.Lerp(transform.position, Globals.P1PosLeft, mySpeed * deltaTime);
                        if (Globals.PlayerOrder[4].x == 2)
                            transform.position = Vector3.Lerp(transform.position, Globals.P2PosLeft, mySpeed * deltaTime);
                        if (Globals.PlayerOrder[4].x == 3)
                            transform.position = Vector3.Lerp(transform.position, Globals.P3PosLeft, mySpeed * deltaTime);
                    }
                    else
                    {
                        if (Globals.PlayerOrder[4].x == 1)
                            transform.position = Vector3.Lerp(transform.position, Globals.P1PosRight, mySpeed * deltaTime);
                        if (Globals.PlayerOrder[4].x == 2)
                            transform.position = Vector3.Lerp(transform.position, Globals.P2PosRight, mySpeed * deltaTime);
                        if (Globals.PlayerOrder[4].x == 3)
                            transform.position = Vector3.Lerp(transform.position, Globals.P3PosRight, mySpeed * deltaTime);
                    }
                }
                // Players 5 and 6 move only in six-player games. Otherwise they hold their place
                // while the counter is below 4 and do not return to the anchor.
                if (whichPlayer == 5 && Globals.numberOfPlayers == 6)
                {
                    if (isLeft == true)
                    {
                        if (Globals.PlayerOrder[5].x == 1)
                            transform.position = Vector3.Lerp(transform.position, Globals.P1PosLeft, mySpeed * deltaTime);
                        if (Globals.PlayerOrder[5].x == 2)
                            transform.position = Vector3.Lerp(transform.position, Globals.P2PosLeft, mySpeed * deltaTime);
                        if (Globals.PlayerOrder[5].x == 3)
                            transform.position = Vector3.Lerp(transform.position, Globals.P3PosLeft, mySpeed * deltaTime);
                    }
                    else
                    {
                        if (Globals.PlayerOrder[5].x == 1)
                            transform.position = Vector3.Lerp(transform.position, Globals.P1PosRight, mySpeed * deltaTime);
                        if (Globals.PlayerOrder[5].x == 2)
                            transform.position = Vector3.Lerp(transform.position, Globals.P2PosRight, mySpeed * deltaTime);
                        if (Globals.PlayerOrder[5].x == 3)
                            transform.position = Vector3.Lerp(transform.position, Globals.P3PosRight, mySpeed * deltaTime);
                    }
                }
                // Player 6 uses PlayerOrder[6], the highest index read here.
                if (whichPlayer == 6 && Globals.numberOfPlayers == 6)
                {
                    if (isLeft == true)
                    {
                        if (Globals.PlayerOrder[6].x == 1)
                            transform.position = Vector3.Lerp(transform.position, Globals.P1PosLeft, mySpeed * deltaTime);
                        if (Globals.PlayerOrder[6].x == 2)
                            transform.position = Vector3.Lerp(transform.position, Globals.P2PosLeft, mySpeed * deltaTime);
                        if (Globals.PlayerOrder[6].x == 3)
                            transform.position = Vector3.Lerp(transform.position, Globals.P3PosLeft, mySpeed * deltaTime);
                    }
                    else
                    {
                        if (Globals.PlayerOrder[6].x == 1)
                            transform.position = Vector3.Lerp(transform.position, Globals.P1PosRight, mySpeed * deltaTime);
                        if (Globals.PlayerOrder[6].x == 2)
                            transform.position = Vector3.Lerp(transform.position, Globals.P2PosRight, mySpeed * deltaTime);
                        if (Globals.PlayerOrder[6].x == 3)
                            transform.position = Vector3.Lerp(transform.position, Globals.P3PosRight, mySpeed * deltaTime);
                    }
                }

            }
            else
            {
                // From counter 4 on, every marker eases back to its anchor, whatever its player.
                transform.position = Vector3.Lerp(transform.position, startingPosition, mySpeed * deltaTime);
            }
        // Overwrites the eased y, keeping the marker 3 units below its starting height, so a
        // target's y has no effect.
        transform.position = new Vector3(transform.position.x, okY - 3, transform.position.z);
    }
}
