/*
 * Manages three arrays of preview objects, one for each match size, and picks the array from
 * Globals.numberOfPlayers: 2 selects the 1v1 set, 4 selects the 2v2 set, and any other count
 * selects the 3v3 set. Start empties both captain lists and hides every preview. After that, each
 * method works on one preview by its slot index. The slot must lie inside the chosen array, or the
 * indexing throws.
 */
using UnityEngine;

public class PlayerPreviewManager : MonoBehaviour {
	
	public playerMenusRenderCapt[] playerPreviews1v1;
	public playerMenusRenderCapt[] playerPreviews2v2;
	public playerMenusRenderCapt[] playerPreviews3v3;
	
	void Start() {
		// Clear the selection lists
		Globals.captainListLeft.Clear();
		Globals.captainListRight.Clear();
		
		// Deactivate all the previews
		for(int i = 0; i < playerPreviews1v1.Length; i++) {
			playerPreviews1v1[i].gameObject.SetActive(false);
		}
		
		for(int i = 0; i < playerPreviews2v2.Length; i++) {
			playerPreviews2v2[i].gameObject.SetActive(false);
		}
		
		for(int i = 0; i < playerPreviews3v3.Length; i++) {
			playerPreviews3v3[i].gameObject.SetActive(false);
		}
	}
	
	public void ActivatePlayerPreview(int slot, int whichPlayer) {
		// This is the same three-way choice as in DeactivatePreview. For example, numberOfPlayers
		// 6 falls through to the 3v3 array.
		var preview = (Globals.numberOfPlayers == 2) ? playerPreviews1v1[slot] : (Globals.numberOfPlayers == 4) ? playerPreviews2v2[slot] : playerPreviews3v3[slot];
		
		preview.myWhichPlayer = whichPlayer;
		// Human previews may rotate. Bot previews set lockRotation to true and keep whatever
		// myWhichPlayer they had before.
		preview.lockRotation = false;
		
		preview.gameObject.SetActive(true);
	}
	
	public void ActivateBotPreview(int slot) {
		var preview = (Globals.numberOfPlayers == 2) ? playerPreviews1v1[slot] : (Globals.numberOfPlayers == 4) ? playerPreviews2v2[slot] : playerPreviews3v3[slot];
		
		preview.lockRotation = true;
		preview.gameObject.SetActive(true);
	}
	
	public void DeactivatePreview(int slot) {
		if(Globals.numberOfPlayers == 2) {
			playerPreviews1v1[slot].gameObject.SetActive(false);
		}
		else if(Globals.numberOfPlayers == 4) {
			playerPreviews2v2[slot].gameObject.SetActive(false);
		}
		else {
			playerPreviews3v3[slot].gameObject.SetActive(false);
		}
	}
	
	public void SetPreviewPlayerNumber(int slot, int whichPlayer) {
		if(Globals.numberOfPlayers == 2) {
			playerPreviews1v1[slot].myWhichPlayer = whichPlayer;
		}
		else if(Globals.numberOfPlayers == 4) {
			playerPreviews2v2[slot].myWhichPlayer = whichPlayer;
		}
		else {
			playerPreviews3v3[slot].myWhichPlayer = whichPlayer;
		}
	}
}
