/*
 * At Start, for whichPlayer 1 to 4, sets the matching player flag on the child's colorScript,
 * clears PlayerOne for 2 to 4, and sets colorRefresh. Any other value leaves the child unchanged.
 */
using UnityEngine;

[System.Serializable]
public class whichPlayerParent : MonoBehaviour {

public int whichPlayer = 0;
public colorScript myChildColor;

public void Start () {

if (whichPlayer == 1){
myChildColor.PlayerOne = true;
myChildColor.colorRefresh = true;
}

if (whichPlayer == 2){
myChildColor.PlayerOne = false;
myChildColor.PlayerTwo = true;
myChildColor.colorRefresh = true;
}

if (whichPlayer == 3){
myChildColor.PlayerOne = false;
myChildColor.PlayerThree = true;
myChildColor.colorRefresh = true;
}

if (whichPlayer == 4){
myChildColor.PlayerOne = false;
myChildColor.PlayerFour = true;
myChildColor.colorRefresh = true;
}

}
}
