// A demo object of a tutorial screen; the screen's loop puts it back at origPosition.
[System.Serializable]
public class tutActiveObj : UnityEngine.MonoBehaviour {
	public UnityEngine.Vector3 origPosition;
	public void Awake () {
		origPosition = transform.position;
	}
}
