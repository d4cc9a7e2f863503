/*
 * Tracks how many player menus are ready and plays a looping drop animation. Non-bot instances
 * raise or lower the shared Globals.ReadyCount when their menu's isActive flips, and player 1
 * resets the count at Start. Every readyThing item falls toward local y 0. At each timesToGo mark,
 * the next item is lifted to 2.5, and the cycle restarts after five items.
 */
using UnityEngine;

[System.Serializable]
public class readyAnim : MonoBehaviour {
	
public Transform[] readyThing;

public float[] timesToGo;
public float fallSpeed = 10;
public int whichLetter;

public teamPick teamPickScript;
public menuActive myMenuActive;

float count;
bool did1, did2, did3, did4, did5;
int whichTime;
/// <summary>
/// There are five slots, so whichTime runs from 0 to 4. Both timesToGo and readyThing need at least
/// five entries.
/// </summary>
bool[] didThing = new bool[5];

public bool prevIsActive = false;

int whichPlayer = 1;

public bool forBots = false;

void Start () {

whichPlayer = teamPickScript.whichPlayer;

if (whichPlayer == 1 && !forBots) Globals.ReadyCount = 0;

}



void Update () {

// Counting happens only on changes of isActive, so a menu that stays active is counted once.
if (prevIsActive == false && myMenuActive.isActive == true && !forBots) Globals.ReadyCount++;
if (prevIsActive == true && myMenuActive.isActive == false && !forBots) Globals.ReadyCount--;

prevIsActive = myMenuActive.isActive;


count += 1*Time.deltaTime;

for (var i = 0; i< readyThing.Length; i++) {
	if (readyThing[i].transform.localPosition.y > 0) {
		Vector3 fallPos = readyThing[i].transform.localPosition;
		fallPos.y -= (fallSpeed * Time.deltaTime);
		readyThing[i].transform.localPosition = fallPos;
	}
	// This clamps any overshoot from the last fall step back to exactly 0.
	if (readyThing[i].transform.localPosition.y < 0) {
		Vector3 floorPos = readyThing[i].transform.localPosition;
		floorPos.y = 0;
		readyThing[i].transform.localPosition = floorPos;
	}
	}
	
if (count > timesToGo[whichTime] && didThing[whichTime] == false) {
	Vector3 startPos = readyThing[whichTime].transform.localPosition;
	startPos.y = 2.5f;
	readyThing[whichTime].transform.localPosition = startPos;
	didThing[whichTime] = true;
	whichTime++;
	// After the fifth lift, the timer and flags reset so the sequence repeats.
	if (whichTime > didThing.Length-1) {
		 whichTime = 0;
		 count = 0;
		for (var j = 0; j<didThing.Length;j++)  didThing[j] = false;
		
	}
}

}

}
