/*
 * On Awake, sets PlayerOne on this object's colorScript when P1 leads and PlayerTwo when P2 leads,
 * or the opposite when inverse is set. On a tie neither flag changes.
 */
using UnityEngine;

[System.Serializable]
public class winnerColorSet : MonoBehaviour {

private colorScript myColorScript;
public bool inverse = false;

public void Awake () {

myColorScript = transform.GetComponent<colorScript>();

if (displayScores.P1Score > displayScores.P2Score){
myColorScript.PlayerOne = true;
myColorScript.PlayerTwo = false;
}

if (displayScores.P2Score > displayScores.P1Score){
myColorScript.PlayerOne = false;
myColorScript.PlayerTwo = true;
}


if (inverse)
{

if (displayScores.P1Score > displayScores.P2Score){
myColorScript.PlayerOne = false;
myColorScript.PlayerTwo = true;
}

if (displayScores.P2Score > displayScores.P1Score){
myColorScript.PlayerOne = true;
myColorScript.PlayerTwo = false;
}

}


}
}
