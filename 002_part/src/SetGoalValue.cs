/*
 * Edits one named goal value, clamped between 1 and max. Awake reads the value from GoalValues,
 * and each change writes it back and updates the text.
 */
using UnityEngine;

[System.Serializable]
public class SetGoalValue : MonoBehaviour {

public TextMesh display;
public string goalType;
public int max = 10;

private int value;

public void Awake () {
	value = GoalValues.GetValue(goalType);	
	display.text = value.ToString();
}

public void IncrementValue() {
	value = Mathf.Clamp(++value, 1, max);
	UpdateValue();
}

public void DecrementValue() {
	value = Mathf.Clamp(--value, 1, max);
	UpdateValue();
}

public void UpdateValue() {
	GoalValues.SetValue(goalType, value);
	display.text = value.ToString();
}
}
