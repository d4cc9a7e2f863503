/*
 * Wraps Rewired so the rest of the game refers to players by a 1-based number from 1 to 6 instead
 * of Rewired's 0-based index, and tracks which physical joystick belongs to which player. Start
 * fills the static instance with the six Rewired players, and every static method dereferences it,
 * so none of them works before Start has run. Joysticks are assigned by polling for a button press
 * and adding the pressed joystick to a player's controller list; player 1, at index 0, serves as
 * the menu captain. When Rewired is about to drop an assigned joystick, its owner gets a
 * ControllerDisconnectedNotification, or joins the queue behind one that is already open.
 */
using UnityEngine;
using Rewired;

public class InputWrapper : MonoBehaviour
{
    /// <summary>
    /// Internal slots run from 0 to 5, and public methods take whichPlayer from 1 to 6. A value of
    /// 0 or 7 indexes outside the array.
    /// </summary>
    const int MAX_PLAYERS = 6;

    public static class ButtonActions
    {
        public const string Shoot = "Shoot";
    }

    /// <summary>
    /// When true, slot 0 belongs to the keyboard, and AssignJoystickToNextAvailablePlayer starts
    /// searching at slot 1. ClearJoystickAssignments(false) sets it back to false.
    /// </summary>
    public static bool keyboardMode;
    public GameObject controllerDisconnectedNotification;

    Rewired.Player[] players;

    static InputWrapper instance = null;

    void Start()
    {
        instance = this;
        players = new Rewired.Player[MAX_PLAYERS];
        for ( int i = 0; i < MAX_PLAYERS; ++i )
        {
            players[i] = ReInput.players.GetPlayer( i );
        }

        // The pre-disconnect event lets the joystick still be matched to its owning player before
        // Rewired removes it.
        ReInput.ControllerPreDisconnectEvent += OnControllerPreDisconnect;
    }
    
    /// <summary>
    /// These per-player queries subtract 1 from whichPlayer and forward to Rewired's button state
    /// for that player this frame, for an action name such as ButtonActions.Shoot.
    /// </summary>
    public static bool GetAnyControllerButtonUp( int whichPlayer )
    {
        return instance.players[whichPlayer - 1].GetAnyButtonUp();
    }

    public static bool GetButtonDown(string button, int whichPlayer)
    {
        return instance.players[whichPlayer - 1].GetButtonDown(button);
    }

    public static bool GetButton(string button, int whichPlayer)
    {
        return instance.players[whichPlayer - 1].GetButton(button);
    }

    public static bool GetButtonUp(string button, int whichPlayer)
    {
        return instance.players[whichPlayer - 1].GetButtonUp(button);
    }

    public static bool GetButtonDownAnyPlayer( string button )
    {
        for ( int i = 0; i < MAX_PLAYERS; ++i )
        {
            if ( instance.players[i].GetButtonDown( button ) )
                return true;
        }
        return false;
    }

    public static bool GetButtonAnyPlayer(string button)
    {
        for (int i = 0; i < MAX_PLAYERS; ++i)
        {
            if (instance.players[i].GetButton(button))
                return true;
        }
        return false;
    }

    public static bool GetButtonUpAnyPlayer(string button)
    {
        for (int i = 0; i < MAX_PLAYERS; ++i)
        {
            if (instance.players[i].GetButtonUp(button))
                return true;
        }
        return false;
    }

    public static float GetMoveHorizontal( int whichPlayer )
    {
        return instance.players[whichPlayer - 1].GetAxisRaw( "Move Horizontal" );
    }

    /// <summary>
    /// Sums the raw axis of all six players and then clamps, so opposing inputs cancel. Example:
    /// 0.8 and -0.5 give 0.3, while 0.8 and 0.7 give 1.5, which is clamped to 1.
    /// </summary>
    public static float GetMoveHorizontalAllPlayers()
    {
        float moveX = 0f;
        for ( int i = 0; i < MAX_PLAYERS; ++i )
        {
            moveX += instance.players[i].GetAxisRaw( "Move Horizontal" );
        }
        return Mathf.Clamp( moveX, -1f, 1f );
    }
    
    public static float GetMoveVertical( int whichPlayer )
    {
        return instance.players[whichPlayer - 1].GetAxisRaw( "Move Vertical" );
    }

    public static float GetMoveVerticalAllPlayers()
    {
        float moveY = 0f;
        for ( int i = 0; i < MAX_PLAYERS; ++i )
        {
            moveY += instance.players[i].GetAxisRaw( "Move Vertical" );
        }
        return Mathf.Clamp( moveY, -1f, 1f );
    }

    public static Vector2 GetMove( int whichPlayer )
    {
        float moveX = instance.players[whichPlayer - 1].GetAxisRaw( "Move Horizontal" );
        float moveY = instance.players[whichPlayer - 1].GetAxisRaw( "Move Vertical" );
        return new Vector2( moveX, moveY );
    }

    public static Vector2 GetMoveAllPlayers()
    {
        return new Vector2( GetMoveHorizontalAllPlayers(), GetMoveVerticalAllPlayers() );
    }

    /// <summary>
    /// With alwaysAssignMenuCaptain set, the method returns false at once if player 1 already has a
    /// joystick; otherwise the first joystick pressed this frame replaces player 1's controllers.
    /// Without the flag, a pressed joystick that a player already owns is skipped. The first
    /// pressed joystick that no one owns goes to the lowest free slot, and the method returns the
    /// result of that attempt, so no other joystick is tried in the same frame.
    /// </summary>
    public static bool PollForInputAndAssignNextAvailablePlayer( bool alwaysAssignMenuCaptain )
    {
        if ( alwaysAssignMenuCaptain && instance.players[0].controllers.joystickCount > 0 )
        {
            return false;
        }

        foreach ( Joystick j in ReInput.controllers.Joysticks )
        {
            if ( j.GetAnyButtonDown() )
            {
                if ( alwaysAssignMenuCaptain )
                {
                    AssignJoystickToMenuCaptain( j );
                    return true;
                }
                else if ( !IsJoystickAssigned( j ) )
                {
                    return AssignJoystickToNextAvailablePlayer( j );
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Only an unowned joystick can be claimed, so one player cannot take another's pad.
    /// AssignJoystickToPlayer clears the target player's existing controllers first.
    /// </summary>
    public static bool PollForInputAndAssignPlayer( int assignToWhichPlayer )
    {
        foreach ( Joystick j in ReInput.controllers.Joysticks )
        {
            if ( j.GetAnyButtonDown() && !IsJoystickAssigned( j ) )
            {
                AssignJoystickToPlayer( j, assignToWhichPlayer );
                return true;
            }
        }
        return false;
    }

    public static bool IsAnyJoystickAssigned()
    {
        foreach ( Joystick j in ReInput.controllers.Joysticks )
        {
            if ( IsJoystickAssigned( j ) )
            {
                return true;                
            }
        }
        return false;
    }

    /// <summary>
    /// Returns false for an id that matches no connected joystick, so a stale id counts as
    /// unassigned.
    /// </summary>
    public static bool IsJoystickAssigned( int joystickId )
    {
        Joystick j = GetJoystickFromJoystickId( joystickId );
        if ( j != null )
        {
            return IsJoystickAssigned( j );
        }
        return false;
    }

    public static Joystick GetJoystickFromJoystickId( int joystickId )
    {
        foreach ( Joystick j in ReInput.controllers.Joysticks )
        {
            if ( j.id == joystickId )
            {
                return j;
            }
        }
        return null;
    }

    public static bool IsJoystickAssigned( Joystick joystick )
    {
        for ( int i = 0; i < MAX_PLAYERS; ++i )
        {
            if ( instance.players[i].controllers.ContainsController( joystick ) )
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns the 1-based player number that owns the joystick, or -1 when no player holds it.
    /// </summary>
    public static int GetPlayerFromJoystickId( int joystickId )
    {
        Joystick j = GetJoystickFromJoystickId( joystickId );
        for ( int i = 0; i < MAX_PLAYERS; ++i )
        {
            if ( instance.players[i].controllers.ContainsController( j ) )
            {
                return i + 1;
            }
        }
        return -1;
    }

    public static bool IsPlayerAssignedAJoystick( int whichPlayer )
    {
        return instance.players[whichPlayer - 1].controllers.joystickCount > 0;
    }

    /// <summary>
    /// Player 1 is left with only this joystick; its earlier controllers are cleared first.
    /// </summary>
    public static void AssignJoystickToMenuCaptain( Joystick joystick )
    {
        instance.players[0].controllers.ClearAllControllers();
        instance.players[0].controllers.AddController( joystick, true );
    }

    public static void AssignJoystickToPlayer( Joystick joystick, int assignToWhichPlayer )
    {
        instance.players[assignToWhichPlayer - 1].controllers.ClearAllControllers();
        instance.players[assignToWhichPlayer - 1].controllers.AddController(joystick, true);
    }

    /// <summary>
    /// Gives the joystick to the first slot that has no joystick, starting at slot 0, or at slot 1
    /// in keyboard mode. Returns false when every eligible slot already holds one. Example: in
    /// keyboard mode with slots 1 and 2 filled, the joystick goes to slot 3, which is player 4.
    /// </summary>
    public static bool AssignJoystickToNextAvailablePlayer( Joystick joystick )
    {
        for ( int i = keyboardMode ? 1 : 0; i < MAX_PLAYERS; ++i )
        {
            if ( instance.players[i].controllers.joystickCount == 0 )
            {
                instance.players[i].controllers.AddController( joystick, true );
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Passing true keeps player 1's controllers and leaves keyboardMode unchanged. Passing false
    /// clears all six players and also turns keyboard mode off.
    /// </summary>
    public static void ClearJoystickAssignments( bool skipMenuCaptain )
    {
        for ( int i = skipMenuCaptain ? 1 : 0; i < MAX_PLAYERS; ++i )
        {
            instance.players[i].controllers.ClearAllControllers();
        }

        if ( !skipMenuCaptain )
        {
            keyboardMode = false;
        }
    }

    public static void ClearJoystickAssignment( int joystickId )
    {
        ClearJoystickAssignment( GetJoystickFromJoystickId( joystickId ) );
    }

    public static void ClearJoystickAssignment( Joystick joystick )
    {
        for ( int i = 0; i < MAX_PLAYERS; ++i )
        {
            instance.players[i].controllers.RemoveController( joystick );
        }
    }

    public static void ClearPlayerJoysticks( int whichPlayer )
    {
        instance.players[whichPlayer - 1].controllers.ClearAllControllers();
    }

    /// <summary>
    /// Counts the slots that hold at least one joystick, so a keyboard-only player is not counted.
    /// </summary>
    public static int HowManyPlayersAssigned()
    {
        int num = 0;
        for ( int i = 0; i < MAX_PLAYERS; ++i )
        {
            if ( instance.players[i].controllers.joystickCount > 0 )
            {
                ++num;
            }
        }
        return num;
    }

    void OnControllerPreDisconnect( ControllerStatusChangedEventArgs args )
    {
        // Only a joystick owned by a player raises a prompt; an unowned joystick can disconnect
        // without any notice.
        if ( IsJoystickAssigned( args.controllerId ) )
        {
            ShowDisconnectNotification( args.controllerId );
        }
    }

    void ShowDisconnectNotification( int controllerId )
    {
        int whichPlayer = GetPlayerFromJoystickId( controllerId );
        ShowDisconnectNotificationForPlayer( whichPlayer );
    }

    /// <summary>
    /// If a prompt is already open, the player is queued, and that prompt shows them after its
    /// current player reconnects. The Enqueue relies on the queue that the open notification's
    /// Start created.
    /// </summary>
    void ShowDisconnectNotificationForPlayer( int whichPlayer )
    {
        if( !ControllerDisconnectedNotification.DialogOpen )
        {
            GameObject notification = Instantiate( controllerDisconnectedNotification ) as GameObject;
            notification.GetComponent<ControllerDisconnectedNotification>().SetPlayer(whichPlayer);
        }
        else
        {
            ControllerDisconnectedNotification.disconnectedPlayersQueue.Enqueue( whichPlayer );
        }
    }

    /// <summary>
    /// Returns the Unity id of the first joystick pressed this frame, or -1 when none was pressed.
    /// </summary>
    public static int GetJoystickUnityIdFromAnyButtonPress( )
    {
        foreach ( Joystick j in ReInput.controllers.Joysticks )
        {
            if ( j.GetAnyButtonDown() )
            {
                return j.unityId;
            }
        }
        return -1;
    }

    /// <summary>
    /// Returns 0 when the player has no joystick, unlike GetJoystickUnityIdFromAnyButtonPress,
    /// which uses -1. Otherwise it returns the Unity id of the player's first joystick.
    /// </summary>
    public static int GetJoystickUnityIdFromPlayer( int whichPlayer )
    {
        Player p = instance.players[whichPlayer - 1];
        if ( p.controllers.joystickCount == 0 )
        {
            return 0;
        }

        return p.controllers.Joysticks[0].unityId;
    }

    /// <summary>
    /// Acts only when exactly one joystick is connected, giving it to player 1. With zero joysticks
    /// or several, nothing changes and the method returns false.
    /// </summary>
    public static bool AssignOnlyJoystickToMenuCaptain()
    {
        if ( ReInput.controllers.joystickCount == 1 )
        {
            AssignJoystickToMenuCaptain( ReInput.controllers.Joysticks[0] );
            return true;
        }
        return false;
    }
}
