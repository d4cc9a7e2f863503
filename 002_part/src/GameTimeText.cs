/// <summary>
/// At start, fills this object's TextMesh, if it has one, with the localized game-time prefix, the
/// match length from timerScript and "s".
/// </summary>
[System.Serializable]
public class GameTimeText : UnityEngine.MonoBehaviour {

	public virtual void Start () {
		UnityEngine.TextMesh thisText = (UnityEngine.TextMesh)GetComponent (typeof(UnityEngine.TextMesh));
		if (thisText)
			thisText.text = LocalizationManager.Instance().GetLocalizedWordForKey("gameTimePrefix") + timerScript.Instance.HowLongWasMatch() + "s";
	}
}
