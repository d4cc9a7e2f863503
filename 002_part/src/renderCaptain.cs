using UnityEngine;

/// <summary>
/// A player's ship graphic on pop-ups and the countdown: the marker for that player's side and
/// captain order, as playerMenusRenderCapt shows it in the menus.
/// </summary>
[System.Serializable]
public class renderCaptain : MonoBehaviour
{
	public Transform[] leftGraphics;	// captain 1, 2, 3 on the left team
	public Transform[] rightGraphics;
	public int whichPlayer;

	/// <summary>
	/// A number outside 1 to 6, or a player in no captain list, hides every marker.
	/// </summary>
	public virtual void SetPlayer(int player)
	{
		whichPlayer = player;
		bool valid = player >= 1 && player <= 6;
		bool leftSide = valid && Globals.WhichPlayerSlot[player - 1] < Globals.numberOfPlayers / 2;
		int captainLevel = !valid ? 0 : Mathf.Max(controllerSlider.IndexOf(Globals.captainListLeft, player), controllerSlider.IndexOf(Globals.captainListRight, player)) + 1;
		for (int i = 0; i < leftGraphics.Length; i++)
			leftGraphics[i].GetComponent<Renderer>().enabled = leftSide && captainLevel == i + 1;
		for (int i = 0; i < rightGraphics.Length; i++)
			rightGraphics[i].GetComponent<Renderer>().enabled = valid && !leftSide && captainLevel == i + 1;
	}
}
