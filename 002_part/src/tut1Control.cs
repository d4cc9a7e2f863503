/// <summary>
/// Plays a scripted player on a tutorial screen: Update reads the player's position each frame,
/// writes playerMoveTutorial.leftStickDir so the player shuttles left and right across the centre
/// while z is pulled toward 0, and tilts stickObj to mirror that input.
/// </summary>
[System.Serializable]
public class tut1Control : UnityEngine.MonoBehaviour {
	public playerMoveTutorial playerScript;
	public UnityEngine.Transform stickObj;
	public float wait = 1;
	private float count;
	private int stage = 1;
	private float oldX;
	private float oldZ;
	private float xLerp;
	private float zLerp;
	private bool starting;
	private float startingCount;
	public void Start() {
	
	}
	public void Update () {
		
		// After 8 seconds the left turn-back point moves from x = -2.5 out to x = -10 for one
		// pass; reaching it clears starting and sets its timer back to 0.
		startingCount += 1 * UnityEngine.Time.deltaTime;
		if (startingCount > 8)
			starting = true;
		
		// Horizontal distance from the world vertical axis. The stick strength below is 1 beyond
		// 5, distance minus 3 from 4 to 5 (4.5 gives 1.5), 0.2 from 3 to 4, and 1 under 3.
		float distToPlayer = UnityEngine.Vector3.Distance(playerScript.transform.position,new UnityEngine.Vector3(0,playerScript.transform.position.y,0));
		float distToPlayerNew = distToPlayer - 3;

		if (distToPlayer > 5)
			distToPlayerNew = 1;
		if (distToPlayer < 4)
			distToPlayerNew = 0.2f;
		if (distToPlayer < 3)
			distToPlayerNew = 1;
		if (distToPlayer < 2)
			distToPlayerNew = 1;
		if (distToPlayer < 1)
			distToPlayerNew = 1;

		
		if (playerScript.transform.position.x < -2.5f && starting == false || playerScript.transform.position.x < -10 && starting == true) {
			playerScript.leftStickDir.x = distToPlayerNew;
			playerScript.leftStickDir.z = -distToPlayerNew;
			if (starting == true) {
				starting = false;
				startingCount = 0;
			}
		}
		if (playerScript.transform.position.x > 2.5f) {
			playerScript.leftStickDir.x = -distToPlayerNew;
			playerScript.leftStickDir.z = distToPlayerNew;
		}
		if (playerScript.transform.position.z < -1)
			playerScript.leftStickDir.z = 0.2f;
		if (playerScript.transform.position.z > -0.5f && playerScript.transform.position.z < 0.5f)
			playerScript.leftStickDir.z = UnityEngine.Mathf.Lerp(playerScript.leftStickDir.z,0,0.1f * UnityEngine.Time.deltaTime);
		if (playerScript.transform.position.z > 1)
			playerScript.leftStickDir.z = -0.2f;
		
		// Smooths the input, then tilts the stick model 40 degrees per unit; x = 1 settles at -40
		// degrees about z.
		xLerp = UnityEngine.Mathf.Lerp(xLerp,playerScript.leftStickDir.x,10 * UnityEngine.Time.deltaTime);
		zLerp = UnityEngine.Mathf.Lerp(zLerp,playerScript.leftStickDir.z,10 * UnityEngine.Time.deltaTime);
		stickObj.transform.eulerAngles = new UnityEngine.Vector3(zLerp,0,-xLerp) * 40;
	}
	/// <summary>
	/// Each stage method sets a fixed stick vector; the first two advance stage once the player
	/// crosses x = 0 or z = 0.
	/// </summary>
	public void StageOne() {
		playerScript.leftStickDir = new UnityEngine.Vector3(-0.5f,0,0.2f);
		if (playerScript.transform.position.x < 0)
			stage = 2;
	}
	public void StageTwo() {
		playerScript.leftStickDir = new UnityEngine.Vector3(0.2f,0,-0.3f);
		if (playerScript.transform.position.z < 0)
			stage = 3;
	}
	public void StageThree() {
		playerScript.leftStickDir = new UnityEngine.Vector3(0.2f,0,0.4f);
	}
}
