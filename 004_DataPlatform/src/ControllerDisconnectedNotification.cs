/*
 * Shows a prompt asking a player to press a button on a controller, and sends "Pause" on this
 * object every frame until an unassigned joystick is pressed and given to that player. Only one
 * prompt may be open at a time: the static DialogOpen flag makes any later instance destroy itself
 * in Start, and other disconnected players wait in the static queue. When a prompt closes after a
 * short unscaled delay, the next queued player is shown on the same object, which is destroyed
 * only once the queue is empty.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ControllerDisconnectedNotification : MonoBehaviour {
    public TextMesh headerText;
    public TextMesh bodyText;
    public GameObject graphics;
    /// <summary>
    /// -1 means no player has been set yet; Update does nothing until SetPlayer runs.
    /// </summary>
    int whichPlayer = -1;
    float killDelayLength = 0.3f;
    float killDelayTimer;
    public static bool DialogOpen = false;
	public static Queue<int> disconnectedPlayersQueue;
	bool beganKill;
	bool noDisconnectText;

    void Start () 
    {
		// The queue is created before DialogOpen is set, so InputWrapper, which enqueues only
		// while DialogOpen is true, finds it already allocated.
		if( disconnectedPlayersQueue == null )
		{
			disconnectedPlayersQueue = new Queue<int>();
		}
		
		if( DialogOpen )
		{
			DebugText.Instance.Text("Tried to open another disconnect notification. Destroying self...");
			Destroy( gameObject );
			return;
		}
		
		DialogOpen = true;
				
        DontDestroyOnLoad( gameObject );
	}
    public void SetPlayer( int setWhichPlayer )
    {
        graphics.SetActive( true );

        // Clearing the player's joysticks means the prompt can only be answered by pressing a
        // joystick that no one owns.
        InputWrapper.ClearPlayerJoysticks( setWhichPlayer );

        whichPlayer = setWhichPlayer;

        headerText.text = LocalizationTable.GetLocalizedWordForKey("controllerDisconnect1");
        string bodyTextWithoutNumberFilled = LocalizationTable.GetLocalizedWordForKey("controllerDisconnect2");
		bodyText.text = string.Format( bodyTextWithoutNumberFilled, whichPlayer );

		gameObject.SendMessage("Pause", whichPlayer);
    }



	/// <summary>
	/// Used when player 1 has no controller at all, rather than a disconnect. It hides the header,
	/// moves the body up into the header's space, and enables the Shoot fallback to keyboard mode
	/// in Update.
	/// </summary>
	public void RemoveDisconnectText()
	{
		noDisconnectText = true;
		
		headerText.gameObject.SetActive( false );
		bodyText.transform.Translate( Vector3.up*3f );
	}


    void Update()
    {
        if ( whichPlayer == -1 )
        {
            return;
        }

		gameObject.SendMessage("Pause", whichPlayer);

       if( beganKill )
        {
            // Unscaled time keeps the countdown running even if the Pause message stops the game
            // clock.
            killDelayTimer -= Time.unscaledDeltaTime;
            if ( killDelayTimer <= 0 )
            {
                Die();
            }
            return;
        }
        
       if ( InputWrapper.PollForInputAndAssignPlayer( whichPlayer ) )
        {
            BeginDie();
        }
        else
		if( noDisconnectText && InputWrapper.GetButtonUp("Shoot", 1) )
		{
			InputWrapper.keyboardMode = true;
			BeginDie();
		}
	}

    void BeginDie()
    {
        beganKill = true;
        killDelayTimer = killDelayLength;
		
        graphics.SetActive( false );
    }

    void Die()
    {        
		if( disconnectedPlayersQueue.Count == 0 )
		{
			DialogOpen = false;
       		Destroy(gameObject);
		}
		else
		{
			// beganKill is reset so Update polls for the next player's input instead of counting
			// down again. SetPlayer turns the graphics back on.
			beganKill = false;
			SetPlayer( disconnectedPlayersQueue.Dequeue() );
		}
    }
}
