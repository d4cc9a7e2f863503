/*
 * Each frame moves this object to one unit right of the slot position of the player shown by the
 * sibling individualStatsDisplay.
 */
using UnityEngine;

[System.Serializable]
public class statsPositionsVallario : MonoBehaviour {
    public void Start()
    {
		otherScript = (individualStatsDisplay)GetComponent(typeof(individualStatsDisplay));
	}
    public void Update()
    {
        // whichPlayer is 1-based, hence the -1 when indexing WhichPlayerSlot.
        float num = Globals.PgramsPositions[Globals.WhichPlayerSlot[otherScript.whichPlayer - 1]].x + 1;
		Vector3 pos;
		pos = transform.position;
		pos.x = num;
		transform.position = pos;
	}
	
	private individualStatsDisplay otherScript;
}
