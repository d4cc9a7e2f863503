/*
 * Player 1's instance positions itself and spawns a teamPick clone for every other player,
 * registering all of them in Globals.TeamPickObjects. Each instance then watches for a ready press
 * with a full ready count. Once one is seen, it counts up and spawns the transition object after
 * 0.4 seconds. After 2 seconds it clears unjoined players' slots and loads the next scene.
 */
using UnityEngine;

[System.Serializable]
public class teamPick : MonoBehaviour {

	public int whichPlayer = 1;
	public Transform teamPickObj;
	public Transform transitionObj;
	
	public sliderTeamPick sliderScript;
	public sliderTeamPickB sliderScriptB;
	
	public Transform sliderNum;
	
	private bool madeTrans;
	
	private Transform[] clones = new Transform[5];
	
	private bool canGoScene;
	private float goSceneCount;
	
	public bool turtleTime;
	
	private Vector3[] positions1 = new Vector3[2];
	private Vector3[] positions2 = new Vector3[4];
	private Vector3[] positions3 = new Vector3[6];
	private bool didPositions;
	
	
	public void Start () {
		
		// Both sliders and the number label take this selector's player number.
		sliderScript.whichPlayer = whichPlayer;
		sliderScriptB.whichPlayer = whichPlayer;
		
		
		((TextMesh)sliderNum.GetComponent(typeof(TextMesh))).text = whichPlayer.ToString();
		
		float start = 0;
		float separation = 7.8f;
		float separationObj = 7.8f;
		float descent = -0.0f;
		
		// count is the number of clones: 1 for two players, 3 for four players and 5 for six. Six
		// players also start further back, at z -19.5.
		int count = 3;
		float posStart = -11.5f;
		
		if(Globals.numberOfPlayers == 6){
			count = 5;
			posStart = -19.5f;
		}
		
		if(Globals.numberOfPlayers == 2){
			count = 1;
		}
		
		//First, remember the original player.
		if(whichPlayer == 1){
			Vector3 pos;
			pos = transform.position;
			pos.z = posStart;
			transform.position = pos;
			Globals.TeamPickObjects[0] = this.gameObject.transform;
			
			// Without turtleTime, clones step 7.8 along z: from -11.5 they land at -3.7, 4.1 and
			// 11.9.
			for(int j = 0; j < count; j++){
				Transform clone = null; 
				if(!turtleTime){
					clone = (Transform)Instantiate(teamPickObj, transform.position + new Vector3(0, 0, start + separation), Quaternion.identity);
				} else {
					// With turtleTime, player 1 moves to the first parallelogram slot and each
					// clone goes to the next one, all pushed 200 along z.
					if(j == 0){
						transform.position = Globals.PgramsPositions[j] + new Vector3(0, 0, 200);
					}
					clone = (Transform)Instantiate(teamPickObj, Globals.PgramsPositions[j + 1] + new Vector3(0, 0, 200), Quaternion.identity);
				}
				Globals.TeamPickObjects[j + 1] = clone.transform;
				teamPick clonePick = (teamPick)clone.GetComponent(typeof(teamPick));
				// The clone's Start runs later with this number already set, so it is not 1 and
				// spawns no clones of its own.
				clonePick.whichPlayer = j + 2;
				start += separation;
				descent += separationObj;
				
				clones[j] = clone.transform;
			}
			
		}
	}
	
	
	
	public void Update () {
		// Player 1's selector gives a pressed unclaimed pad to the next player without one; an open
		// controller prompt claims presses for its own player.
		if(whichPlayer == 1 && !ControllerDisconnectedNotification.DialogOpen)
			InputWrapper.PollForInputAndAssignNextAvailablePlayer(false);
		LevelLoading();
	}
	
	public void LevelLoading () {
		// Every instance shares these Globals, and the flag is cleared below in the same call. So
		// only the first instance to run this after a press sets or resets its own canGoScene for
		// that press.
		if(Globals.numberOfPlayers == 2 && Globals.EveryoneReadyButtonPress){
			if(Globals.ReadyCount == 2){
				canGoScene = true;
				// Once everyone is ready, players are locked from cancelling.
				Globals.PlayerCanNotCancel = true;
			} else {
				canGoScene = false;
				goSceneCount = 0;
			}
		}
		if(Globals.numberOfPlayers == 4 && Globals.EveryoneReadyButtonPress){
			if(Globals.ReadyCount == 4){
				canGoScene = true;
				Globals.PlayerCanNotCancel = true;
			} else {
				canGoScene = false;
				goSceneCount = 0;
			}
		}
		if(Globals.numberOfPlayers == 6 && Globals.EveryoneReadyButtonPress){
			if(Globals.ReadyCount == 6){
				canGoScene = true;
				Globals.PlayerCanNotCancel = true;
			} else {
				canGoScene = false;
				goSceneCount = 0;
			}
		}
		if(Globals.EveryoneReadyButtonPress)
			Globals.EveryoneReadyButtonPress = false;
		
		if(canGoScene){
			goSceneCount += 1 * Time.deltaTime;
			// The local flag stops this instance from repeating, and the shared flag stops other
			// instances from spawning a second transition.
			if(!Globals.MadeTransitionObj && goSceneCount > 0.4f&&!madeTrans){
				Globals.MadeTransitionObj = true;
				madeTrans = true;
				Instantiate(transitionObj, new Vector3(0, 100, 0), Quaternion.Euler(0, -180, 0 ));
			}
			if(goSceneCount > 2){
				// The shared flag is cleared so the next transition can be made.
				Globals.MadeTransitionObj = false;
				// Players who did not join play no slot in the match.
				for(int i = 0; i < 6; i++)
					if(!Globals.TempEnabledPlayersHold[i]) Globals.WhichPlayerSlot[i] = -1;
				
				print("the player is " + whichPlayer);
				// Tells the loaded scene to open level select first.
				Globals.MakeLevelSelectOnStart = true;
				Application.LoadLevel("sceneOne");
			}
		}
	}
}
