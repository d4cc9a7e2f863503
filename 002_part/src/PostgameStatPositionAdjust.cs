/*
 * When the goal values are the standard ones or challenge mode is on, Start hides this object if
 * hide is set, and otherwise moves it up three local units.
 */
using UnityEngine;

[System.Serializable]
public class PostgameStatPositionAdjust : MonoBehaviour {
public bool hide = false;
public void Start () {
	if (GoalValues.IsStandardValues() || Globals.ChallengeMode){
		if (hide){
			this.gameObject.SetActive(false);
		}
		else{
			transform.Translate(Vector3.up*3);
		}
	}
}
}
