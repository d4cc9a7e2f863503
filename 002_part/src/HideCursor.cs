/// <summary>
/// Hides the system mouse cursor once, when this component starts.
/// </summary>
[System.Serializable]
public class HideCursor : UnityEngine.MonoBehaviour {
	public virtual void Start () {
		UnityEngine.Cursor.visible = false;
	}
}
