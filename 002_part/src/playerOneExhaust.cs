using UnityEngine;

// Makes an exhaust plume out of the back of a player's ship
// Also leaves a trail of lines behind the ship as it moves.
[System.Serializable]
public class playerOneExhaust : MonoBehaviour {
	public Transform exhaustPrefab;							// Prefab of the exhaust plume
	public GameObject dottedLinePrefab;						// Prefab of each line of the trail
	public playerOneMove parentScript;						// We get information about what the player is currently doing from here
	public colorScript myColorScript = null;				// Identifies what color the plume is for tinting
	public bool makeDottedLine = true, makeExhaust = true;	// Used to make an exhaust or a trail
	public bool sideLeft = true;							// choose between left - right position of the exhaust
	[System.NonSerialized]									// Initiates a pool to store object for later recall
	public static UnityScript.Lang.Array exhaustPool = new UnityScript.Lang.Array();
	private object lastLocation;							// used to measure trail length
	private float dist, counter;							// counter limits how often exhaust is spawned
	
	public void Start () {
		lastLocation = transform.parent.position;
	}

	public void Update () {
		
		dist = Vector3.Distance( (Vector3)lastLocation, transform.parent.position);
		
		// A line is placed only after the ship moves more than 2 units. lastLocation resets even
		// when no line is drawn, so a stopped ship or an empty pool never leaves a backlog.
		if ( dist > 2 ) {						// If the distance is far enough to place a line, do so
			if ( dottedLinePrefab != null  &&  makeDottedLine && transform.parent.GetComponent<Rigidbody>().velocity != Vector3.zero ) {
				GameObject myLine = ObjectPool.current.GetPoolObj("PlayerTrail") as GameObject;
				if (myLine == null) {
					print("trail pool was empty.");
				}
				else {
					myLine.transform.position = transform.parent.position;
					myLine.transform.rotation = Quaternion.LookRotation( transform.parent.GetComponent<Rigidbody>().velocity );
					myLine.SetActiveRecursively(true);
					
					colorScript lineColor = myLine.GetComponentInChildren(typeof(colorScript)) as colorScript;
					dottedLineScaler lineScale = myLine.GetComponent(typeof(dottedLineScaler)) as dottedLineScaler;
					colorScript overColor = myLine.transform.Find("overFade").GetComponent(typeof(colorScript)) as colorScript;
					
					
					// This is a separate if, not an else, so when both checks match, the second
					// one wins.
					if ( myColorScript.PlayerOne ||  myColorScript.PlayerThree ) {
						lineColor.P1OverFloor = true;
						lineColor.P2OverFloor = false;
					} if( myColorScript.PlayerTwo ||  myColorScript.PlayerFour) {
						lineColor.P2OverFloor = true;
						lineColor.P1OverFloor = false;
					}
					// Pooled lines are reused, so the player flags and lightening from a previous
					// use are cleared here.
					lineColor.PlayerOne = false;
					lineColor.PlayerTwo = false;
					lineColor.PlayerThree = false;
					lineColor.PlayerFour = false;
					lineColor.makeLighter = false;
					
					overColor.GetComponent<Renderer>().enabled = false;
					if ( parentScript.stunTimer > 0){
						lineColor.myAlphaOverride = 0.8f;
						lineColor.makeLighter = true;
						lineScale.enabled = true;
						overColor.GetComponent<Renderer>().enabled = true;
						}
				}
			}
			lastLocation = transform.parent.position;
		}
		
		counter += Time.deltaTime;
		// The counter allows at most one plume every 0.1 s. It keeps growing while the stick is
		// idle, so the first push spawns one at once. The 0.2 dead zone and NaN check keep stray
		// input out of the force.
		if (parentScript.leftStickDir.magnitude > 0.2f && counter >= 0.1f && makeExhaust && !float.IsNaN(parentScript.leftStickDir.x) ) {
			counter = 0;
		
			GameObject mySurge1 = ObjectPool.current.GetPoolObj("Exhaust") as GameObject;
			// Gets a pooled exhaust object. If none is available, it drops nothing.
			if (mySurge1 == null) {
					print("exhaust pool was empty.");
				}
			else {
				mySurge1.transform.position = transform.parent.position + Vector3.up *.1f;
				mySurge1.transform.rotation = Quaternion.identity;
				mySurge1.SetActiveRecursively(true);
				// Pushing against the stick direction sends the plume out the back of the ship.
				mySurge1.GetComponent<Rigidbody>().AddForce(parentScript.leftStickDir * -25);
			}
		}	
		
	}
	
}
