/*
 * Turns up, down, left, right and command inputs into name browsing or stats viewing, depending on
 * chooserMode. initialsIndex picks an entry from initialsSelector's list, and display shows the
 * stats for that entry. Chosen initials are appended to nameList.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class statsNameChooser : MonoBehaviour {

	public List<string> nameList;
	public int initialsIndex;
	
	public savedPlayerStatsDisplay display;
	
	public int teamSize = 1;
	public statChooserMode chooserMode;
	
	public void Start () {
		if(GetInitialsListLength() > 0){
			display.DisplayPlayerStats((string)initialsSelector.GetInitialsList()[initialsIndex]);
		}
	}
	
	public int GetInitialsListLength() {
		return initialsSelector.GetInitialsList().length;
	}
	
	public void DisplayIndexStats () {
		if(GetInitialsListLength() > 0){
			// Pulls a stale index back into range: index 7 with 5 entries gives 4, and -2 gives 0.
			int clampedIndex = Mathf.Max(Mathf.Min(initialsIndex, GetInitialsListLength() - 1), 0);
			display.DisplayPlayerStats((string)initialsSelector.GetInitialsList()[clampedIndex]);
		}
	}
	
	public void UpCommand () {
		if(chooserMode == statChooserMode.NameSelect){
			PreviousName();
		} else if(chooserMode == statChooserMode.StatsView){
			ScrollStatsUp();
		}
	}
	
	public void DownCommand () {
		if(chooserMode == statChooserMode.NameSelect){
			NextName();
		} else if(chooserMode == statChooserMode.StatsView){
			ScrollStatsDown();
		}
	}
	
	public void LeftCommand () {
		if(chooserMode == statChooserMode.NameSelect){
			ChooseName();
		} else if(chooserMode == statChooserMode.StatsView){
			ReturnToPreviousNameSelect();
		}
	}
	
	public void RightCommand () {
		if(chooserMode == statChooserMode.NameSelect){
			ChooseName();
		}
	}
	
	public void ReturnToPreviousNameSelect () {
	}
	
	public void CommandCommand () {
		if(chooserMode == statChooserMode.NameSelect){
			ChooseName();
		} else if(chooserMode == statChooserMode.StatsView){
			ExitToSingleNameSelect();
		}
	}
	/// <summary>
	/// Drops back to choosing a single name, whatever mode or team size was active.
	/// </summary>
	public void ExitToSingleNameSelect () {
		teamSize = 1;
		chooserMode = statChooserMode.NameSelect;
	}
	
	public void ChooseName() {
		// No duplicate check, so choosing the same entry twice stores it twice.
		nameList.Add ((string)initialsSelector.GetInitialsList()[initialsIndex]);
	}
	
	public void NextName() {
		if(GetInitialsListLength() > 0){
			// Stops at the last entry and does not wrap around, and PreviousName likewise stops at
			// 0.
			initialsIndex = Mathf.Min(initialsIndex + 1, GetInitialsListLength() - 1);
			DisplayIndexStats();
		}
	}
	
	public void PreviousName() {
		if(GetInitialsListLength() > 0){
			initialsIndex = Mathf.Max(initialsIndex - 1, 0);
			DisplayIndexStats();
		}
	}
	
	public void ScrollStatsUp() {
		
	}
	
	public void ScrollStatsDown() {
		
	}
}
