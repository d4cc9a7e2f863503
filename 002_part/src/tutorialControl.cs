using UnityEngine;

/// <summary>
/// Tutorial pager on "textToEdit": shows one demo screen (tut1Control..tut8Control) at a time with
/// its text on this object's TextMesh. Shoot or stick right turns the page, stick left goes back;
/// past the last page the tutorial ends. Sets Globals.TutorialMode while it runs.
/// </summary>
[System.Serializable]
public class tutorialControl : MonoBehaviour {
	public GameObject[] screens;
	public string[] screenTextKeys;	// localization key of each screen's text
	public string exitScene = "sceneOne";
	public float changeTime = 0.5f;
	public int currentScreen;
	// True for changeTime while the screen changes; tutorial barriers remove themselves then.
	public bool changingScreens;
	float changeCount;
	bool canMove;

	public virtual void Start () {
		Globals.TutorialMode = true;
		Time.timeScale = 1;
		// The demo ships (players 1 and 2) draw their shots and barriers from the pools.
		ObjectPool.current.InitializePools(2, 1);
		ShowScreen(currentScreen);
	}

	public virtual void Update () {
		if (changingScreens) {
			changeCount += Time.unscaledDeltaTime;
			if (changeCount > changeTime) {
				changingScreens = false;
				ShowScreen(currentScreen);
			}
			return;
		}
		float x = InputWrapper.GetMoveAllPlayers().x;
		// World +x is screen left.
		if (InputWrapper.GetButtonUpAnyPlayer("Shoot") || canMove && x < -0.7f) ChangeScreen(currentScreen + 1);
		else if (canMove && x > 0.7f && currentScreen > 0) ChangeScreen(currentScreen - 1);
		if (Mathf.Abs(x) > 0.7f) canMove = false;
		else if (Mathf.Abs(x) < 0.2f) canMove = true;
	}

	public virtual void ChangeScreen (int newScreen) {
		AudioSource.PlayClipAtPoint(SfxManager.Instance().menuSelect, Vector3.zero, SfxManager.GetSoundVolume());
		if (newScreen >= screens.Length) {
			Leave();
			return;
		}
		screens[currentScreen].SetActive(false);
		currentScreen = newScreen;
		changingScreens = true;
		changeCount = 0;
		GetComponent<TextMesh>().text = string.Empty;
	}

	public virtual void Leave () {
		Globals.TutorialMode = false;
		Application.LoadLevel(exitScene);
	}

	public virtual void OnDestroy () {
		Globals.TutorialMode = false;
	}

	void ShowScreen (int screen) {
		for (int i = 0; i < screens.Length; i++) screens[i].SetActive(i == screen);
		if (screen < screenTextKeys.Length)
			GetComponent<TextMesh>().text = LocalizationManager.Instance().GetLocalizedWordForKey(screenTextKeys[screen]);
	}
}
