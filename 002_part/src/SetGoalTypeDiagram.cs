/*
 * Finds the first GoalTypeDiagrams in the scene at Start, then passes show requests to it with
 * this object's diagramIndex and passes hide requests to it unchanged.
 */
using UnityEngine;

[System.Serializable]
public class SetGoalTypeDiagram : MonoBehaviour {

public int diagramIndex = 0;

private GoalTypeDiagrams goalTypeDiagrams;

public void Start () {
	goalTypeDiagrams = FindObjectOfType<GoalTypeDiagrams>();
}

public void ShowDiagram() {
	goalTypeDiagrams.ShowDiagram(diagramIndex);
}

public void HideDiagram() {
	goalTypeDiagrams.HideDiagram();
}
}
