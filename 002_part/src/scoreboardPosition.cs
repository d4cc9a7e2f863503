/*
 * Spawns a copy of pgramsWallObj just below the object whenever either score in displayScores
 * changes, turned half a turn for the bottom board. RefreshPosition moves the board to the shared
 * ZPos depth, mirrored to -ZPos for the bottom one, and applies the shared scale.
 */
using UnityEngine;

[System.Serializable]
public class scoreboardPosition : MonoBehaviour {
	
	public static float ZPos = -20.76754f;
	
	public static Vector3 scaleTo = new Vector3(0.91f, 0.91f, 0.91f);
	public bool forBottom = false;
	
	public Transform pgramsWallObj;
	private object prevP1Score;
	private object prevP2Score;
	private float origY;
	private bool goHigh;
	private bool goHighLines;
	void Start () {
		prevP1Score = displayScores.P1Score;
		prevP2Score = displayScores.P2Score;
		origY = transform.position.y;
		
	}
	

	void Update () {
		
		// object.Equals compares the stored values, so each change spawns one copy before the
		// saved scores below catch up.
		if (!object.Equals(prevP1Score, displayScores.P1Score) || !object.Equals(prevP2Score, displayScores.P2Score))
		{
		
		if (!forBottom)
		Instantiate(pgramsWallObj, transform.position + new Vector3(0, -0.8498165f, 0), Quaternion.identity);
		if (forBottom)
		Instantiate(pgramsWallObj, transform.position + new Vector3(0, -0.4980215f, 0), Quaternion.Euler(0, 180, 0));
			
		}
	
		prevP1Score = displayScores.P1Score;
		prevP2Score = displayScores.P2Score;
		
	}
	
	public void RefreshPosition()
	{
		transform.position = new Vector3(transform.position.x, transform.position.y, 
		(forBottom==false) ? ZPos : -ZPos);
		transform.localScale = scaleTo;
		
	}
	
	
	
}
