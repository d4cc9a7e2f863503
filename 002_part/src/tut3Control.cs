/// <summary>
/// Loops a two-player shooting demo on a 3-second cycle: Start records where both players, the
/// target player and the asteroid begin, and Update walks steps 0 to 3 on counter, resetting
/// everything at 1 second, firing both shooters together at 2 seconds, releasing at 2.3 seconds
/// with both sticks nudged left, and restarting the count at 3 seconds.
/// </summary>
[System.Serializable]
public class tut3Control : UnityEngine.MonoBehaviour {
	public playerOneFireTut shootScript;
	public playerOneFireTut shootScript2;
	public buttonAnimate buttonAnimScript;
	public UnityEngine.Transform playerObj;
	public UnityEngine.Transform playerObj2;
	public UnityEngine.Transform playerToShoot;
	public UnityEngine.Transform stickObj;
	public UnityEngine.Transform asteroidObj;
	private UnityEngine.Vector3 firstPosAsteroid;
	private float counter = 1.1f;
	private int steps;
	private UnityEngine.Vector3 firstPos;
	private UnityEngine.Vector3 firstPos2;
	private UnityEngine.Vector3 playerToShootFirstPos;
	private float xLerp;
	private float zLerp;
	private playerMoveTutorial playerScript;
	private playerMoveTutorial playerScript2;
	public void Start () {
		UnityEngine.Time.timeScale = 1;
		firstPos = playerObj.transform.position;
		firstPos2 = playerObj2.transform.position;
		// The asteroid's reset point comes from its tutActiveObj.origPosition rather than from its
		// current position.
		firstPosAsteroid = (asteroidObj.GetComponent(typeof(tutActiveObj)) as tutActiveObj).origPosition;
		stickObj.transform.eulerAngles = UnityEngine.Vector3.zero;
		playerToShootFirstPos = playerToShoot.transform.position;
		
		playerScript = playerObj.GetComponent(typeof(playerMoveTutorial)) as playerMoveTutorial;
		playerScript2 = playerObj2.GetComponent(typeof(playerMoveTutorial)) as playerMoveTutorial;
	}
	public void Update () {
		counter += 1 * UnityEngine.Time.deltaTime;
		// All four bodies are made kinematic while they are moved back, so physics does not move
		// them during the second before the shot.
		if (steps == 0 && counter > 1) {
			asteroidObj.transform.position = firstPosAsteroid;
			playerToShoot.transform.position = playerToShootFirstPos;
			playerObj.transform.position = firstPos;
			playerObj2.transform.position = firstPos2;
			steps = 1;
			stickObj.transform.eulerAngles = UnityEngine.Vector3.zero;
			playerScript.leftStickDir.x = 0;
			playerScript2.leftStickDir.x = 0;
			playerToShoot.GetComponent<UnityEngine.Rigidbody>().isKinematic = true;
			asteroidObj.GetComponent<UnityEngine.Rigidbody>().isKinematic = true;
			playerObj.GetComponent<UnityEngine.Rigidbody>().isKinematic = true;
			playerObj2.GetComponent<UnityEngine.Rigidbody>().isKinematic = true;
		}
		if (counter > 2 && steps == 1) {
			// Physics is switched back on in the same frame both buttons go down, so everything
			// starts moving together.
			playerToShoot.GetComponent<UnityEngine.Rigidbody>().isKinematic = false;
			asteroidObj.GetComponent<UnityEngine.Rigidbody>().isKinematic = false;
			playerObj.GetComponent<UnityEngine.Rigidbody>().isKinematic = false;
			playerObj2.GetComponent<UnityEngine.Rigidbody>().isKinematic = false;
			shootScript.tutButtonDown = true;
			shootScript2.tutButtonDown = true;
			buttonAnimScript.counter = 0;
			steps = 2;	
			stickObj.transform.eulerAngles = UnityEngine.Vector3.zero;
		}
		if (steps == 2 && counter > 2.3f) {
			shootScript.tutButtonDown = false;
			shootScript.tutButtonRelease = true;
			shootScript2.tutButtonDown = false;
			shootScript2.tutButtonRelease = true;
			steps = 3;
			playerScript.leftStickDir.x = -0.09f;
			playerScript2.leftStickDir.x = -0.09f;
		}
		// Closes the cycle at 3 seconds; counter restarts at 0, so the next reset is one second
		// away.
		if (steps == 3 && counter > 3) {
			steps = 0;
			counter = 0;
			playerScript.leftStickDir.x = -0.09f;
			playerScript2.leftStickDir.x = -0.09f;
		}
		Stick();
	}
	/// <summary>
	/// Tilts the stick model from the first player's input only, smoothed at 10 per second and
	/// scaled to 40 degrees per unit.
	/// </summary>
	public void Stick() {
		xLerp = UnityEngine.Mathf.Lerp(xLerp,playerScript.leftStickDir.x,10 * UnityEngine.Time.deltaTime);
		zLerp = UnityEngine.Mathf.Lerp(zLerp,playerScript.leftStickDir.z,10 * UnityEngine.Time.deltaTime);
		stickObj.transform.eulerAngles = new UnityEngine.Vector3(zLerp,0,-xLerp) * 40;
	}
}
