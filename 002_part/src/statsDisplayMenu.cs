using UnityEngine;

/// <summary>
/// Holds the text fields that a stats menu fills in for one saved player.
/// </summary>
[System.Serializable]
public class statsDisplayMenu : MonoBehaviour {

	//the initials
	public TextMesh initialsSelection;
	
	//career goals
	public TextMesh careerGoals;
	
	//career tackles
	public TextMesh careerTackles;
	
	//total time played
	public TextMesh totalTimePlayed;
	
	public void Start () {
	
	}
	
	public void Update () {
	
	}
	
	public void SetStats(savedPlayerStats playerStats) {
		
	}
}
