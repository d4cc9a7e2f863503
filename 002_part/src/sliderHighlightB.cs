/*
 * Moves a highlight between slots in Globals.PgramsPositions with one player's horizontal input,
 * easing toward the chosen slot each frame.
 */
using UnityEngine;

[System.Serializable]
public class sliderHighlightB : MonoBehaviour {
	
	public int currentSlot = 1;
	
	public int whichPlayer = 1;
	
	public bool canMove = true;
	
	void Update () {
	
		this.transform.position = Vector3.Lerp(transform.position, Globals.PgramsPositions[currentSlot], 20*Time.deltaTime);
		
		float myMoveVal = InputWrapper.GetMoveHorizontal (whichPlayer);
		
		if (myMoveVal > 0.7f && canMove)
		{
			currentSlot --;
			canMove = false;
		}
		
		if (myMoveVal < -0.7f && canMove)
		{
			currentSlot ++;
			canMove = false;
		}
		
		// The stick must come back inside ±0.2 before another step, so holding it moves one slot;
		// stepping past either end wraps, e.g. with four players 0 goes to 3.
		if (myMoveVal < 0.2f && myMoveVal > -0.2f)
		canMove = true;


		if (currentSlot > Globals.numberOfPlayers - 1)
		currentSlot = 0;
		if (currentSlot < 0)
		currentSlot = Globals.numberOfPlayers - 1;
		

	}
}
