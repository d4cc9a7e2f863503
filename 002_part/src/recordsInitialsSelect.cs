using UnityEngine;

/// <summary>
/// Records name list (in the recordsInitialsObj prefab). Entry 0 is back, 1 the all-time table,
/// then one entry per saved initials. Up/down picks the entry; on initials, sideways moves between
/// view and delete. Shoot opens the stats (Shoot again closes them) or the delete prompt.
/// </summary>
[System.Serializable]
public class recordsInitialsSelect : MonoBehaviour {
	public int currentPos = 1;
	public int column;	// 0 view, 1 delete (initials entries only)
	public TextMesh nameText;
	public Transform cursorGraphic;
	public Transform[] columnPositions;
	public Transform recordsStatsObj;
	public Transform recordsDeleteObj;
	public string backScene = "sceneOne";
	Transform statsObj;
	bool canMove;
	float startWaitCount;
	AudioClip menuSelect;
	AudioClip menuBack;
	AudioClip menuUpDown;

	public virtual void Start () {
		menuSelect = SfxManager.Instance().menuSelect;
		menuBack = SfxManager.Instance().menuBack;
		menuUpDown = SfxManager.Instance().menuUpDown;
		Time.timeScale = 1;
	}

	public virtual void Update () {
		float dt = Time.unscaledDeltaTime;
		int count = initialsSelector.GetInitialsList().Count + 2;
		// currentPos may come from a list that has since shrunk (set by recordsDeleteScript).
		currentPos = Mathf.Clamp(currentPos, 0, count - 1);
		if (currentPos < 2) column = 0;
		nameText.text = EntryName(currentPos);
		if (columnPositions.Length > 1) columnPositions[1].gameObject.SetActive(currentPos >= 2);
		if (cursorGraphic && columnPositions.Length > column)
			cursorGraphic.position = Vector3.Lerp(cursorGraphic.position, columnPositions[column].position, 15 * dt);
		
		// Input waits 0.5 s so the press that opened this screen is not read again.
		if (startWaitCount < 0.5f) {
			startWaitCount += dt;
			return;
		}
		bool pressed = InputWrapper.GetButtonUpAnyPlayer("Shoot");
		if (statsObj) {
			if (pressed) {
				AudioSource.PlayClipAtPoint(menuBack, Vector3.zero, SfxManager.GetSoundVolume());
				Destroy(statsObj.gameObject);
				statsObj = null;
			}
			return;
		}
		
		Vector2 v = InputWrapper.GetMoveAllPlayers();
		if (canMove && Mathf.Abs(v.y) > 0.5f) {
			// Stick down (y > 0) steps forward, as in mainMenuCursor; both ends wrap.
			currentPos = (currentPos + (v.y > 0 ? 1 : -1) + count) % count;
			canMove = false;
			AudioSource.PlayClipAtPoint(menuUpDown, Vector3.zero, SfxManager.GetSoundVolume());
		}
		// World +x is screen left, so x < 0 goes right to delete.
		if (canMove && Mathf.Abs(v.x) > 0.5f && currentPos >= 2 && column != (v.x < 0 ? 1 : 0)) {
			column = v.x < 0 ? 1 : 0;
			canMove = false;
			AudioSource.PlayClipAtPoint(menuUpDown, Vector3.zero, SfxManager.GetSoundVolume());
		}
		if (Mathf.Abs(v.x) < 0.2f && Mathf.Abs(v.y) < 0.2f) canMove = true;
		
		if (pressed) Select();
	}

	public virtual string EntryName (int pos) {
		if (pos == 0) return LocalizationManager.Instance().GetLocalizedWordForKey("back");
		if (pos == 1) return LocalizationManager.Instance().GetLocalizedWordForKey("ALL");
		return initialsSelector.GetInitialsList()[pos - 2] as string;
	}

	public virtual void Select () {
		if (currentPos == 0) {
			AudioSource.PlayClipAtPoint(menuBack, Vector3.zero, SfxManager.GetSoundVolume());
			Application.LoadLevel(backScene);
			return;
		}
		AudioSource.PlayClipAtPoint(menuSelect, Vector3.zero, SfxManager.GetSoundVolume());
		if (column == 1) {
			// The prompt rebuilds this menu afterwards and restores currentPos from the holder.
			Transform prompt = (Transform) Instantiate(recordsDeleteObj, Vector3.zero, Quaternion.identity);
			recordsDeleteScript deleteScript = (recordsDeleteScript) prompt.GetComponentInChildren(typeof(recordsDeleteScript));
			deleteScript.initials = EntryName(currentPos);
			deleteScript.previousMenuPosHolder = currentPos;
			Destroy(gameObject);
			return;
		}
		// Both tables find the copy by its name "recordsStats(Clone)".
		statsObj = (Transform) Instantiate(recordsStatsObj, Vector3.zero, Quaternion.identity);
		if (currentPos == 1)
			((recordsAllDisplay) statsObj.GetComponentInChildren(typeof(recordsAllDisplay))).DisplayStats();
		else
			((recordsInitialDisplay) statsObj.GetComponentInChildren(typeof(recordsInitialDisplay))).DisplayStats(EntryName(currentPos));
	}
}
