/// <summary>
/// Loops a tap-fire demo with two players on a 3.7-second cycle: Update puts both players back and
/// stops them at 1 second, presses fire at 2 seconds, releases at 2.3 seconds while steering the
/// first player left, stops steering at 2.8 seconds and restarts the count at 3.7 seconds.
/// </summary>
[System.Serializable]
public class tut7Control : UnityEngine.MonoBehaviour {
	public playerOneFireTut shootScript;
	public buttonAnimate buttonAnimScript;
	public UnityEngine.Transform playerObj;
	public UnityEngine.Transform playerObj2;
	public UnityEngine.Transform stickObj;
	private float counter = 1.1f;
	private int steps;
	private UnityEngine.Vector3 firstPos;
	private UnityEngine.Vector3 firstPos2;
	private float xLerp;
	private float zLerp;
	private playerMoveTutorial playerScript;
	public void Start () {
		UnityEngine.Time.timeScale = 1;
		firstPos = playerObj.transform.position;
		firstPos2 = playerObj2.transform.position;
		stickObj.transform.eulerAngles = UnityEngine.Vector3.zero;
		// Only the first player gets a playerMoveTutorial reference; the second is only
		// repositioned and stopped.
		playerScript = playerObj.GetComponent(typeof(playerMoveTutorial)) as playerMoveTutorial;
	}
	public void Update () {
		counter += 1 * UnityEngine.Time.deltaTime;
		if (steps == 0 && counter > 1) {
			playerObj.transform.position = firstPos;
			playerObj.GetComponent<UnityEngine.Rigidbody>().velocity = UnityEngine.Vector3.zero;
			playerObj2.transform.position = firstPos2;
			playerObj2.GetComponent<UnityEngine.Rigidbody>().velocity = UnityEngine.Vector3.zero;
			steps = 1;
			stickObj.transform.eulerAngles = UnityEngine.Vector3.zero;
			playerScript.leftStickDir.x = 0;
		}
		if (counter > 2 && steps == 1) {
			shootScript.tutButtonDown = true;
			buttonAnimScript.counter = 0;
			steps = 2;	
			stickObj.transform.eulerAngles = UnityEngine.Vector3.zero;
		}
		if (steps == 2 && counter > 2.3f) {
			shootScript.tutButtonDown = false;
			shootScript.tutButtonRelease = true;
			steps = 3;
			playerScript.leftStickDir.x = -0.3f;
		}
		// Runs every frame from 2.8 seconds until the cycle closes, holding the stick at 0 for
		// about 0.9 seconds.
		if (steps == 3 && counter > 2.8f) {
			playerScript.leftStickDir.x = 0;
		}
		if (steps == 3 && counter > 3.7f) {
			steps = 0;
			counter = 0;
		}
		Stick();
	}
	/// <summary>
	/// Stick model tilt is 40 degrees per unit of smoothed input, so -0.3 settles at 12 degrees
	/// about z.
	/// </summary>
	public void Stick() {
		xLerp = UnityEngine.Mathf.Lerp(xLerp,playerScript.leftStickDir.x,10 * UnityEngine.Time.deltaTime);
		zLerp = UnityEngine.Mathf.Lerp(zLerp,playerScript.leftStickDir.z,10 * UnityEngine.Time.deltaTime);
		stickObj.transform.eulerAngles = new UnityEngine.Vector3(zLerp,0,-xLerp) * 40;
	}
}
