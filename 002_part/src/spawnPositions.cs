/*
 * Copies the positions of the marker transforms for the first three player pairs into the shared
 * Globals at scene start, then destroys its own object so the copy happens once.
 */
using UnityEngine;

[System.Serializable]
public class spawnPositions : MonoBehaviour {
	
	public Transform p1L;
	public Transform p1R;
	public Transform p2L;
	public Transform p2R;
	public Transform p3L;
	public Transform p3R;
	public Transform p4L;
	public Transform p4R;
	public Transform p5L;
	public Transform p5R;
	public Transform p6L;
	public Transform p6R;
	
	public void Start () {
		Globals.P1PosLeft = p1L.position;
		Globals.P1PosRight = p1R.position;
		Globals.P2PosLeft = p2L.position;
		Globals.P2PosRight = p2R.position;
		Globals.P3PosLeft = p3L.position;
		Globals.P3PosRight = p3R.position;
		
		// Destroy removes the whole marker holder, so Update never runs here.
		Destroy(gameObject);
	}
	
	public void Update () {
	
	}
}
