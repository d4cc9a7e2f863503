/// <summary>
/// Loops a fire-button demo on a 3.5-second cycle: at 1 second Update puts the player back at its
/// start and stops it, at 2 seconds it presses the fire button on playerOneFireTut and restarts the
/// button animation, at 2.3 seconds it releases and nudges the stick left, and Stick mirrors the
/// smoothed input on stickObj each frame.
/// </summary>
[System.Serializable]
public class tut2Control : UnityEngine.MonoBehaviour {
	public playerOneFireTut shootScript;
	public buttonAnimate buttonAnimScript;
	public UnityEngine.Transform playerObj;
	public UnityEngine.Transform stickObj;
	/// <summary>
	/// Starting above 1 makes the first reset happen on the first frame.
	/// </summary>
	private float counter = 1.1f;
	private int steps;
	private UnityEngine.Vector3 firstPos;
	private float xLerp;
	private float zLerp;
	private playerMoveTutorial playerScript;
	public void Start () {
		UnityEngine.Time.timeScale = 1;
		firstPos = playerObj.transform.position;
		stickObj.transform.eulerAngles = UnityEngine.Vector3.zero;
		playerScript = playerObj.GetComponent(typeof(playerMoveTutorial)) as playerMoveTutorial;
	}
	public void Update () {
		counter += 1 * UnityEngine.Time.deltaTime;
		if (steps == 0 && counter > 1) {
			(playerObj.GetComponent(typeof(playerMoveTutorial)) as playerMoveTutorial).leftStickDir.x = 0;
			playerObj.transform.position = firstPos;
			playerObj.GetComponent<UnityEngine.Rigidbody>().velocity = UnityEngine.Vector3.zero;
			steps = 1;
			stickObj.transform.eulerAngles = UnityEngine.Vector3.zero;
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
			playerScript.leftStickDir.x = -0.08f;
		}
		// Closes the cycle: counter restarts at 0, so the next reset comes a second later.
		if (steps == 3 && counter > 3.5f) {
			steps = 0;
			counter = 0;
			playerScript.leftStickDir.x = -0.09f;
		}
		Stick();
	}
	public void Stick() {
		xLerp = UnityEngine.Mathf.Lerp(xLerp,playerScript.leftStickDir.x,10 * UnityEngine.Time.deltaTime);
		zLerp = UnityEngine.Mathf.Lerp(zLerp,playerScript.leftStickDir.z,10 * UnityEngine.Time.deltaTime);
		stickObj.transform.eulerAngles = new UnityEngine.Vector3(zLerp,0,-xLerp) * 40;
	}
}
