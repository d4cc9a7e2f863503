/*
 * Resets global game state and loads the scene named sceneOne. Before that, it acts on returnType:
 * 1 clears the saved profile and flags a signed-out notice, 2 flags a lost-connection notice, and
 * 3 only clears the profile. Any other value skips those steps and also skips the dialog close.
 * The online shutdown messages are sent only while Globals.UnetMultiplayer is still true, so that
 * check has to come before the flag is reset below.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class ReturnToTitleHandler : MonoBehaviour {

public void ReturnToTitle(int returnType) {
	
	if(returnType == 1) { // Signed out
		ClearProfile();
		titleObjScript.SetShowSignedOutNotification(true);	
	}
	else if(returnType == 2) { // Lost connection
		titleObjScript.showLostConnectionNotification = true;
	}
	else if(returnType == 3) { // Joined with obsolete version
		// Clear profile so that they upgrade
		ClearProfile();
	}
	
	// Shutdown online systems if found
	GameObject onlineSystem = GameObject.Find ("OnlineSystem");
	if (onlineSystem != null && Globals.UnetMultiplayer){			
		onlineSystem.GetComponent("OnlineSystem").SendMessage("LeaveGame");		
		onlineSystem.GetComponent("OnlineSystem").SendMessage("ShutdownOnline");
	}
	
	// FORCE dismiss message popup
	if(returnType > 0 && returnType <= 3) {
		// For returnType 1 to 3, this needs an object named DialogSystem in the scene.
		GameObject.Find("DialogSystem").GetComponent("DialogSystem").SendMessage("CloseMessageDialog");
	}
	
	// The timeScale of 0 carries over into the scene that is loaded next.
	Time.timeScale = 0;
	timerScript.madeSplash = false;
	timerScript.forceEnd = false;
	Globals.GameEnd = false;
	displayScores.P1Score = 0;
	displayScores.P2Score = 0;
	Globals.CanMakeGameScreen = true;
	Globals.RestartKillStuff = false;

	Globals.UnetMultiplayer = false;
	Globals.playerEnabled1 = false;
	Globals.playerEnabled2 = false;
	Globals.playerEnabled3 = false;
	Globals.playerEnabled4 = false;
	Globals.playerEnabled5 = false;
	Globals.playerEnabled6 = false;
	Globals.TutorialMode = false;
		
	Globals.ShipSelect = true;

	
	Globals.GamePaused = 0;
	Globals.ChallengeMode = false;
	Application.LoadLevel("sceneOne");
}

public void ClearProfile() {
	
	DebugText.Instance.Text("Erasing the table, stats, and initials...");	
	VideoballPrefs.DeleteAll();
	allTimeStats.ClearStats();
	initialsSelector.ClearInitials();
	savedPlayerStats.allPlayerStats = new Hashtable();
		
	SfxManager.ResetLoadedStatus();
	Vibration.ResetLoadedStatus();
}
}
