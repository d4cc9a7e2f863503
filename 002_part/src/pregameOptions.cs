using UnityEngine;

/// <summary>
/// Options window stacked over arena select (model: gameSettingsConfirmationMenu). Confirming
/// applies the chosen rules and starts the countdown; back returns to arena select.
/// </summary>
[System.Serializable]
public class pregameOptions : MonoBehaviour
{
	public menuItem startingMenuItem;
	public menuItem underlyingSelectedMenuItem;
	public Transform prevArenaSelect;
	public bool controlPreview;	// set by the window's highlight while it scrolls the option list
	public valueSet ballValue;
	public valueSet scoreLimit;
	public valueSet timeLimit;

	private arenaSelectMenu arenaMenu;
	private countdownHandler countdownScript;

	/// <summary>
	/// Any argument may be null; with a cursor, it moves to this window's first item.
	/// </summary>
	public virtual void setCursor(menuCursor cursor, arenaSelectMenu arenaMenu, countdownHandler countdownScript)
	{
		this.arenaMenu = arenaMenu;
		this.countdownScript = countdownScript;
		if (!cursor) return;
		underlyingSelectedMenuItem = cursor.targetItem;
		cursor.lockCursor = false;
		cursor.SetTarget(startingMenuItem);
	}

	/// <summary>
	/// A picker at its minimum means no limit: endless balls, no score limit, an endless clock.
	/// </summary>
	public virtual void setOptions()
	{
		if (ballValue) SetVariables.TotalAsteroids = ballValue.currentValue;
		if (scoreLimit) displayScores.ScoreLimit = scoreLimit.currentValue == scoreLimit.min ? 0 : scoreLimit.currentValue;
		if (timeLimit) timerScript.Instance.SetStartTime(timeLimit.currentValue == timeLimit.min ? float.PositiveInfinity : timeLimit.currentValue);
		Globals.CurrentRules = RulesSetup.GetRulesText();
		// A waiting countdown (opened from team select) is started; otherwise one is made, as
		// arenaSelectMenu does for challenge levels.
		if (countdownScript) {
			countdownScript.focused = true;
			countdownScript.beginCount();
		} else if (arenaMenu)
			Instantiate(arenaMenu.countdownObj, Vector3.zero, Quaternion.identity);
		if (arenaMenu) arenaMenu.unwindStack();
		Destroy(gameObject);
	}

	public virtual void goBack(menuCursor cursor)
	{
		cursor.SetTarget(underlyingSelectedMenuItem);
		// Level select takes input back from the menu cursor, as after "no" on its confirm prompt.
		cursorLevelSelect levelSelect = prevArenaSelect ? prevArenaSelect.GetComponentInChildren<cursorLevelSelect>() : null;
		if (levelSelect) {
			cursor.lockCursor = true;
			cursor.enabled = false;
			levelSelect.windowScaleDown = false;
			levelSelect.windowCam.gameObject.SetActive(true);
			levelSelect.ResetCursor();
		}
		Destroy(gameObject);
	}
}
