/// <summary>
/// Loops a demo of discarding a big charge and then firing three small shots: Update resets the
/// player at 1 second, from 2 seconds holds fire until chargeLevel passes chargeLevel45 plus 0.25,
/// zeroes the charge instead of releasing, then three times charges past chargeLevel12 plus 0.25
/// and releases with half-second gaps, and waitSome restarts the loop.
/// </summary>
[System.Serializable]
public class tut8Control : UnityEngine.MonoBehaviour {
	public UnityEngine.Transform playerObj1;
	public playerOneFireTut shootScript1;
	public buttonAnimate buttonAnimScript;
	private barrier barrierScript;
	private UnityEngine.Vector3 playerObj1Pos;
	private float counter = 1.1f;
	private float counter2;
	private int steps;
	/// <summary>
	/// Shared timer for the pauses in steps 3, 5 and 7; each pause sets it back to 0 on exit.
	/// </summary>
	private float waitCount;
	public UnityEngine.Transform stickObj;
	private float xLerp;
	private float zLerp;
	private playerMoveTutorial playerScript;
	public void Start () {
		playerObj1Pos = playerObj1.transform.position;
		playerScript = playerObj1.GetComponent(typeof(playerMoveTutorial)) as playerMoveTutorial;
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
			if (shootScript1.chargeLevel > shootScript1.chargeLevel45)
				buttonAnimScript.counter = 1;
			if (shootScript1.chargeLevel > (shootScript1.chargeLevel45 + 0.25f))
				steps = 2;
		}
		
		// Takes the charge away without setting tutButtonRelease.
		if (steps == 2) {
			shootScript1.chargeLevel = 0;
			steps = 3;
		}
		// For 0.1 seconds the charge is forced to 0 every frame while the button stays down from
		// step 1.
		if (steps == 3) {
			waitCount += 1 * UnityEngine.Time.deltaTime;
			shootScript1.chargeLevel = 0;
			if (waitCount > 0.1f) {
				waitCount = 0;
				steps = 4;
			}
		}
		// Steps 4, 6 and 8 are the same small charge-and-release; each waits on the threshold, not
		// on time, before moving on.
		if (steps == 4) {
			shootScript1.tutButtonDown = true;
			buttonAnimScript.counter = 0;
			if (shootScript1.chargeLevel > shootScript1.chargeLevel12)
				buttonAnimScript.counter = 1;
			
			if (shootScript1.chargeLevel > (shootScript1.chargeLevel12 + 0.25f)) {
				shootScript1.tutButtonDown = false;
				shootScript1.tutButtonRelease = true;
				steps = 5;
			}
		}
		if (steps == 5) {
			// A 0.5 s pause; the charge is left for the release to fire (the button is up, so it
			// does not grow).
			waitCount += 1 * UnityEngine.Time.deltaTime;
			if (waitCount > 0.5f) {
				waitCount = 0;
				steps = 6;
			}
		}
		if (steps == 6) {
			shootScript1.tutButtonDown = true;
			buttonAnimScript.counter = 0;
			if (shootScript1.chargeLevel > shootScript1.chargeLevel12)
				buttonAnimScript.counter = 1;
			if (shootScript1.chargeLevel > (shootScript1.chargeLevel12 + 0.25f)) {
				shootScript1.tutButtonDown = false;
				shootScript1.tutButtonRelease = true;
				steps = 7;
			}
		}
		// Second half-second pause, before the third shot.
		if (steps == 7) {
			waitCount += 1 * UnityEngine.Time.deltaTime;
			if (waitCount > 0.5f) {
				waitCount = 0;
				steps = 8;
			}
		}
		if (steps == 8) {
			shootScript1.tutButtonDown = true;
			buttonAnimScript.counter = 0;
			if (shootScript1.chargeLevel > shootScript1.chargeLevel12)
				buttonAnimScript.counter = 1;
			if (shootScript1.chargeLevel > (shootScript1.chargeLevel12 + 0.25f)) {
				shootScript1.tutButtonDown = false;
				shootScript1.tutButtonRelease = true;
				steps = 9;
			}
		}
		if (steps == 9) 
			StartCoroutine(waitSome());
		Stick();
	}
	public void Stick() {
		xLerp = UnityEngine.Mathf.Lerp(xLerp,playerScript.leftStickDir.x,10 * UnityEngine.Time.deltaTime);
		zLerp = UnityEngine.Mathf.Lerp(zLerp,playerScript.leftStickDir.z,10 * UnityEngine.Time.deltaTime);
		stickObj.transform.eulerAngles = new UnityEngine.Vector3(zLerp,0,-xLerp) * 40;
	}
	/// <summary>
	/// One second after the last release, counter and steps return to 0, so the player is reset a
	/// second after that.
	/// </summary>
	public System.Collections.IEnumerator waitSome() {
	    yield return new UnityEngine.WaitForSeconds (1f);
	    counter = 0;
	    steps = 0;
	}
}
