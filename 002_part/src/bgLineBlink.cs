/*
 * Sweeps a row of background elements when a score changes, turning on one renderer per interval:
 * left to right when P2 scores, and right to left when P1 scores.
 */
using UnityEngine;

[System.Serializable]
public class bgLineBlink : MonoBehaviour {
	
	public colorScript[] colorScriptArray;
	public float timeToWait = 1f;
	
	public bool leftToRight = true;
	
	public float alphaToSet = 0.86f;
	
	private float timeToWaitCount;
	private bool doFlash = false;
	private int currentSpot;
	private int rightScore;
	private int leftScore;
	
	private int rightScorePrev;
	private int leftScorePrev;
	
	private bool startSequence;
	private int positiveOrNegative = 1;
	
		// Update is called once per frame
	public virtual void Update () {
		
		rightScore = displayScores.P1Score;
		leftScore = displayScores.P2Score;
				
		if(rightScore != rightScorePrev){
			leftToRight = false;
			startSequence = true;
		}//end if
	
		// This check runs after the P1 test, so if both scores change in the same frame the sweep
		// goes left to right.
		if(leftScore != leftScorePrev){
			leftToRight = true;
			startSequence = true;
		}//end if
		
	if(startSequence){
		startSequence = false;
		if(leftToRight){
			currentSpot = 0;
			positiveOrNegative = 1;			
			doFlash = true;
			colorScriptArray[currentSpot].GetComponent<Renderer>().enabled = true;
		}else{
			currentSpot = colorScriptArray.Length - 1;
			positiveOrNegative = -1;			
			doFlash = true;
			colorScriptArray[currentSpot].GetComponent<Renderer>().enabled = true;
		}
	}//end if
	if(doFlash){
		
		// Unscaled time keeps the sweep running while the game is paused or slowed.
		timeToWaitCount += 1 * Time.unscaledDeltaTime;
		if(timeToWaitCount > timeToWait){
			colorScriptArray[currentSpot].GetComponent<Renderer>().enabled = true;
			timeToWaitCount = 0;
			currentSpot += positiveOrNegative;
			// The sweep stops once the index passes either end of the array.
			if(currentSpot > colorScriptArray.Length - 1){
				currentSpot = 0;
				doFlash = false;
			}//end if
			
			if(currentSpot < 0){
				currentSpot = 0;
				doFlash = false;
			}//end if		
		
		}//end if
	}//end if doFlash
	
	// Both previous scores start at 0, so nonzero scores on the first frame start a sweep.
	rightScorePrev = rightScore;
	leftScorePrev = leftScore;
	
	}//end update
}//end Class
