/// <summary>
/// Loops a two-shot demo against an asteroid: Update resets the player and asteroid at 1 second,
/// from 2 seconds charges past chargeLevel23 plus 0.25 and releases while drifting left, waits 3.5
/// seconds on counter2, then recharges past chargeLevel34 plus 0.25 from the start positions and
/// releases with a stronger push, after which waitSome restarts the loop.
/// </summary>
[System.Serializable]
public class tut5Control : UnityEngine.MonoBehaviour {
	public UnityEngine.Transform playerObj1;
	public playerOneFireTut shootScript1;
	public buttonAnimate buttonAnimScript;
	public tutActiveObj asteroidScript;
	public UnityEngine.Transform stickObj;
	private UnityEngine.Vector3 playerObj1Pos;
	private float counter = 1.1f;
	private float counter2;
	private int steps;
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
			// The asteroid goes back to tutActiveObj.origPosition, not to a position recorded
			// here.
			asteroidScript.gameObject.transform.position = asteroidScript.origPosition;
			asteroidScript.gameObject.GetComponent<UnityEngine.Rigidbody>().velocity = UnityEngine.Vector3.zero;
			steps = 1;
			playerScript.leftStickDir.x = 0;
		}
		if (counter > 2 && steps == 1) {
			shootScript1.tutButtonDown = true;
			buttonAnimScript.counter = 0;
			if (shootScript1.chargeLevel > shootScript1.chargeLevel23)
				buttonAnimScript.counter = 1;
			if (shootScript1.chargeLevel > (shootScript1.chargeLevel23 + 0.25f))
				steps = 2;
		}
		// Has no time check, so the release happens in the same frame the charge threshold is
		// passed.
		if (steps == 2) {
			shootScript1.tutButtonDown = false;
			shootScript1.tutButtonRelease = true;
			steps = 3;
			playerScript.leftStickDir.x = -0.1f;
		}
		if (steps == 3) {
			counter2 += 1 * UnityEngine.Time.deltaTime;
			// Once 3.5 seconds have passed, player and asteroid are put back and stopped on every
			// frame until the second charge is high enough, so they stay at their start points
			// while charging.
			if (counter2 > 3.5f) {
				shootScript1.tutButtonDown = true;
				buttonAnimScript.counter = 0;
				asteroidScript.gameObject.transform.position = asteroidScript.origPosition;
				asteroidScript.gameObject.GetComponent<UnityEngine.Rigidbody>().velocity = UnityEngine.Vector3.zero;
				playerObj1.transform.position = playerObj1Pos;
				playerObj1.GetComponent<UnityEngine.Rigidbody>().velocity = UnityEngine.Vector3.zero;
				
				playerScript.leftStickDir.x = 0;
				if (shootScript1.chargeLevel > (shootScript1.chargeLevel34 + 0.25f)) {
					steps = 4;
					counter2 = 0;
				}
			}
		}
		if (steps == 4) {
			shootScript1.tutButtonDown = false;
			shootScript1.tutButtonRelease = true;
			playerScript.leftStickDir.x = -0.5f;
			steps = 5;
		}
		if (steps == 5) 
			StartCoroutine(waitSome());
		Stick();
	}
	public void Stick() {
		xLerp = UnityEngine.Mathf.Lerp(xLerp,playerScript.leftStickDir.x,10 * UnityEngine.Time.deltaTime);
		zLerp = UnityEngine.Mathf.Lerp(zLerp,playerScript.leftStickDir.z,10 * UnityEngine.Time.deltaTime);
		stickObj.transform.eulerAngles = new UnityEngine.Vector3(zLerp,0,-xLerp) * 40;
	}
	/// <summary>
	/// Keeps the -0.5 push for 0.9 seconds, zeroes it, and 0.1 seconds later sets counter and steps
	/// to 0.
	/// </summary>
	public System.Collections.IEnumerator waitSome() {
		    yield return new UnityEngine.WaitForSeconds (0.9f);
		    playerScript.leftStickDir.x = 0;
		    yield return new UnityEngine.WaitForSeconds (0.1f);
		    counter = 0;
		    steps = 0;
		}
}
