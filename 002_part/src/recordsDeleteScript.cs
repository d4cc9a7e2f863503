using UnityEngine;
using System.Collections;

// Single initials selection
[System.Serializable]
public class recordsDeleteScript : MonoBehaviour {
	public Transform recordsInitialsObj;
	public Transform vallarioHighlight;
	public Transform vallarioHighlightBlink;
	public TextMesh initialsText;
	public string initials;
	public int previousMenuPosHolder;
	AudioClip menuSelect;
	AudioClip menuBack;
	AudioClip menuUpDown;
	bool selectedSomething;


	public recordsDeleteScript() {
		
	}

	public virtual void  Start () {
		
		menuSelect = SfxManager.Instance().menuSelect;
		menuBack = SfxManager.Instance().menuBack;
		menuUpDown = SfxManager.Instance().menuUpDown; 
		
		Time.timeScale = 1;
		initialsText.text = initials;
	}
	
	
	public virtual IEnumerator DeletePlayer() {
		// selectedSomething blocks a second choice from running while the 0.35 s delay is pending.
		if(selectedSomething) {
			yield break;
		}
		
		selectedSomething = true;
		menuCursor cursor = this.GetComponentInChildren<menuCursor>() as menuCursor;
		
		// Locks the cursor so the menu ignores input during the confirmation delay.
		cursor.lockCursor = true;
		//Yes selected, delete player and stats
		
		// remove from PlayerPrefs
		
			// all time stats and most recent initial selected team and initials
		for(int j = 0; j < initialsSelector.GetInitialsList().Count; j++)
		VideoballPrefs.DeleteKey(savedTeamStats.CreateTeamName(initials, initialsSelector.GetInitialsList()[j].ToString()));
	
		// Each all-time stat is stored under the initials followed by one of these suffixes.
		// The cached stats go too, or re-registered initials would get them back.
		for(int j = 0; j < allTimeStats.Instance().suffixes.Length; j++) {
			VideoballPrefs.DeleteKey(initials + allTimeStats.Instance().suffixes[j]);
			savedPlayerStats.allPlayerStats.Remove(initials + allTimeStats.Instance().suffixes[j]);
		}
		
		// update Initials list and resort
		
		initialsSelector.RemoveInitials(initials);
		// Saved only after every key and the initials entry are removed, so the deletion is
		// written in one step.
		VideoballPrefs.Save();
		
		vallarioHighlight.GetComponent<Renderer>().enabled = false;
		vallarioHighlightBlink.GetComponent<Renderer>().enabled = true;
		AudioSource.PlayClipAtPoint(menuSelect, Vector3.zero, SfxManager.GetSoundVolume());
		// The delay lets the blink and sound play before this menu is replaced by the initials
		// list.
		yield return new WaitForSeconds(.35f);
		
		Instantiate(recordsInitialsObj, Vector3.zero, Quaternion.identity);
		Destroy(this.gameObject);
	yield break;
	}

	public virtual IEnumerator LoadRecords() {
	
		//No selected, go back to initials selection keeping stats
		
		if(selectedSomething) {
			yield break;
		}
		
		selectedSomething = true;
		menuCursor cursor = this.GetComponentInChildren<menuCursor>() as menuCursor;
		
		cursor.lockCursor = true;
		
		
		
		vallarioHighlight.GetComponent<Renderer>().enabled = false;
		vallarioHighlightBlink.GetComponent<Renderer>().enabled = true;
		AudioSource.PlayClipAtPoint(menuBack, Vector3.zero, SfxManager.GetSoundVolume());
		yield return new WaitForSeconds(.35f);
		
		// Going back rebuilds the initials menu and restores the cursor to the entry chosen
		// before.
		Transform prevMenu = (Transform) Instantiate(recordsInitialsObj, Vector3.zero, Quaternion.identity);
		
		recordsInitialsSelect initialsSelect = (recordsInitialsSelect) prevMenu.GetComponentInChildren(typeof(recordsInitialsSelect));
			
			
		// The restore is skipped if the new menu has no recordsInitialsSelect.
		if(initialsSelect)
			initialsSelect.currentPos = previousMenuPosHolder;
		
		Destroy(this.gameObject);
	yield break;
	}
}
