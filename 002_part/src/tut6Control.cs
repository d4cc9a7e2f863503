/// <summary>
/// Loops a long-charge demo with no stick: Update resets the player at 1 second, from 2 seconds
/// holds the fire button until chargeLevel passes chargeLevel45 plus 0.25, releases at once, and
/// waitSome then restarts the cycle.
/// </summary>
[System.Serializable]
public class tut6Control : UnityEngine.MonoBehaviour {
	public UnityEngine.Transform playerObj1;
	public playerOneFireTut shootScript1;
	public buttonAnimate buttonAnimScript;
	private barrier barrierScript;
	private UnityEngine.Vector3 playerObj1Pos;
	private float counter = 1.1f;
	private float counter2;
	private int steps;	
	public void Start () {
		playerObj1Pos = playerObj1.transform.position;
	}
	public void Update () {
		counter += 1 * UnityEngine.Time.deltaTime;
		if (steps == 0 && counter > 1) {
			playerObj1.transform.position = playerObj1Pos;
			playerObj1.GetComponent<UnityEngine.Rigidbody>().velocity = UnityEngine.Vector3.zero;
			steps = 1;
		}
		
		if (counter > 2 && steps == 1) {
			shootScript1.tutButtonDown = true;
			buttonAnimScript.counter = 0;
			// The button animation counter is 1 once the charge passes chargeLevel45, otherwise 0.
			if (shootScript1.chargeLevel > shootScript1.chargeLevel45)
				buttonAnimScript.counter = 1;
			if (shootScript1.chargeLevel > (shootScript1.chargeLevel45 + 0.25f))
				steps = 2;
		}
		
		if (steps == 2) {
			shootScript1.tutButtonDown = false;
			shootScript1.tutButtonRelease = true;
			steps = 3;
		}
		if (steps == 3) 
			StartCoroutine(waitSome());
	}
	/// <summary>
	/// Zeroing counter and steps means the next reset comes two seconds after the release.
	/// </summary>
	public System.Collections.IEnumerator waitSome() {
	    yield return new UnityEngine.WaitForSeconds (1f);
	    counter = 0;
	    steps = 0;
	}
}
