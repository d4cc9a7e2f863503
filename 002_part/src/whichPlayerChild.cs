/*
 * At Start, reads the parent's whichPlayer, or 0 when no parent is set. A value of 1 sets
 * PlayerOne on myColorScript. Values 2 to 4 clear PlayerOne and set that player's flag. Other
 * values change nothing, and colorRefresh is never set here.
 */
using UnityEngine;

[System.Serializable]
public class whichPlayerChild : MonoBehaviour {

public colorScript myColorScript;
public whichPlayerParent parentWhichPlayerScript;

public void Start () {

int parentPlayer = (parentWhichPlayerScript != null) ? parentWhichPlayerScript.whichPlayer : 0;

if (parentPlayer == 1)
myColorScript.PlayerOne = true;

if (parentPlayer == 2){
myColorScript.PlayerOne = false;
myColorScript.PlayerTwo = true;
}

if (parentPlayer == 3){
myColorScript.PlayerOne = false;
myColorScript.PlayerThree = true;
}

if (parentPlayer == 4){
myColorScript.PlayerOne = false;
myColorScript.PlayerFour = true;
}

}
}
