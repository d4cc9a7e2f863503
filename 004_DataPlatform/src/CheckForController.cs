/*
 * Runs once at scene start and then destroys itself. It shows the no-controller prompt for player
 * 1 unless player 1 already has a joystick, keyboard mode is on, or exactly one joystick exists
 * and gets auto-assigned.
 */
using UnityEngine;

public class CheckForController : MonoBehaviour {
	public GameObject noControllerNotification;
	
	void Start()
	{	
		// AssignOnlyJoystickToMenuCaptain changes assignments, so it runs only after both earlier
		// checks have passed.
		if( !InputWrapper.IsPlayerAssignedAJoystick( 1 ) && !InputWrapper.keyboardMode && !InputWrapper.AssignOnlyJoystickToMenuCaptain() )
		{
			GameObject notification = Instantiate( noControllerNotification ) as GameObject;
			notification.GetComponent<ControllerDisconnectedNotification>().SetPlayer( 1 );
			notification.GetComponent<ControllerDisconnectedNotification>().RemoveDisconnectText();
		}
		
		Destroy(gameObject);
	}

}
