/// <summary>
/// Loops a charged-shot demo: Update resets the player at 1 second, from 2 seconds holds the fire
/// button until playerOneFireTut.chargeLevel passes chargeLevel23 plus 0.25, releases while
/// steering left, holds again past chargeLevel34 plus 0.25, releases, then pushes the stick fully
/// left and hands timing to waitSome.
/// </summary>
[System.Serializable]
public class tut4Control : UnityEngine.MonoBehaviour {
	public playerOneFireTut shootScript;
	public buttonAnimate buttonAnimScript;
	public UnityEngine.Transform playerObj;
	public UnityEngine.Transform stickObj;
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
			playerObj.transform.position = firstPos;
			playerObj.GetComponent<UnityEngine.Rigidbody>().velocity = UnityEngine.Vector3.zero;
			steps = 1;
			stickObj.transform.eulerAngles = UnityEngine.Vector3.zero;
			playerScript.leftStickDir.x = 0;
		}
		if (counter > 2 && steps == 1) {
			shootScript.tutButtonDown = true;
			buttonAnimScript.counter = 0;
			stickObj.transform.eulerAngles = UnityEngine.Vector3.zero;
			// buttonAnimScript.counter is set to 0 each frame and to 1 once the charge passes the
			// first threshold.
			if (shootScript.chargeLevel > shootScript.chargeLevel23)
				buttonAnimScript.counter = 1;
			if (shootScript.chargeLevel > (shootScript.chargeLevel23 + 0.25f))
				steps = 2;
		}
		if (steps == 2 && counter > 2.3f) {
			shootScript.tutButtonDown = false;
			shootScript.tutButtonRelease = true;
			steps = 3;
			playerScript.leftStickDir.x = -0.2f;
		}
		// No counter check here: step 3 begins in the same frame step 2 ends, because the step
		// checks are sequential ifs.
		if (steps == 3) {
			shootScript.tutButtonDown = true;
			buttonAnimScript.counter = 0;
			stickObj.transform.eulerAngles = UnityEngine.Vector3.zero;
			if (shootScript.chargeLevel > (shootScript.chargeLevel34 + 0.25f))
				steps = 4;
		}
		if (steps == 4) {
			shootScript.tutButtonDown = false;
			shootScript.tutButtonRelease = true;
			steps = 5;
		}
		if (steps == 5) {
			playerScript.leftStickDir.x = -1f;
			StartCoroutine(waitSome());
		}
		Stick();
	}
	public void Stick() {
		xLerp = UnityEngine.Mathf.Lerp(xLerp,playerScript.leftStickDir.x,10 * UnityEngine.Time.deltaTime);
		zLerp = UnityEngine.Mathf.Lerp(zLerp,playerScript.leftStickDir.z,10 * UnityEngine.Time.deltaTime);
		stickObj.transform.eulerAngles = new UnityEngine.Vector3(zLerp,0,-xLerp) * 40;
	}
	/// <summary>
	/// Stops steering 0.35 seconds in, then after another 0.65 seconds sets counter and steps to 0,
	/// so the reset at step 0 follows one second later.
	/// </summary>
	public System.Collections.IEnumerator waitSome() {
		    yield return new UnityEngine.WaitForSeconds (0.35f);
		    playerScript.leftStickDir.x = 0;
		    yield return new UnityEngine.WaitForSeconds (0.65f);
		    counter = 0;
		    steps = 0;
		}
}
