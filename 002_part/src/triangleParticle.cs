/// <summary>
/// Drives one spinning debris piece: Start rolls a spin rate between -1000 and 1000 degrees per
/// second, a uniform scale from 0.5 to 2 and a signed speed, and Update then turns and moves it
/// each frame, with speed scaled by SetVariables.GoalExplosionSpeed.
/// </summary>
[System.Serializable]
public class triangleParticle : UnityEngine.MonoBehaviour {
	private float movementSpeed;
	private float rotationSpeed;
	public bool changeToVert;
	public UnityEngine.Vector3 wallRot;
	public void Start () {
		rotationSpeed = UnityEngine.Random.Range(-1000,1000);
		float sizeChangeX = UnityEngine.Random.Range(0.5f,2f);
		transform.localScale = new UnityEngine.Vector3(sizeChangeX,sizeChangeX,sizeChangeX);
		movementSpeed = UnityEngine.Random.Range(60,-60);
	}
	public void Update () {
		transform.Rotate(UnityEngine.Vector3.up, rotationSpeed * UnityEngine.Time.deltaTime);
		if (changeToVert == false)
			transform.position += wallRot * (movementSpeed * SetVariables.GoalExplosionSpeed * UnityEngine.Time.deltaTime);
		else {
			// Moves along the parent-relative z axis only; x and y stay where they are.
			float positionNew = transform.localPosition.z + movementSpeed * SetVariables.GoalExplosionSpeed * UnityEngine.Time.deltaTime;
			UnityEngine.Vector3 newPos = transform.localPosition;
			newPos.z = positionNew;
			transform.localPosition = newPos;
		}
	}
}
