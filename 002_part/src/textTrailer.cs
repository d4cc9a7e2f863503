/*
 * Shows one string from textArray at a time, stepped with the left and right arrow keys and
 * wrapping at both ends. In ScaleControl, the up and down arrows grow or shrink the text, and
 * right shift restores its first scale. Enter plays a pop-in that shrinks it to zero, waits 2.5
 * seconds, eases back to the prior scale and then re-enables the wobble.
 */
using UnityEngine;

[System.Serializable]
public class textTrailer : MonoBehaviour {

	public string[] textArray;
	private int currentPos = 0;
	
	private Vector3 firstScale;
	private bool doingScaleAnim;
	public float scaleSpeed = 7.7f;
	private Vector3 scaleTo;
	private float scaleCounter;
	
	public wobbleGeneral wobbleScript;
	// Use this for initialization
	public virtual void Start () {
		firstScale = transform.localScale;
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
		if (Input.GetKeyDown("right")) {
			currentPos++;
		}
		if (Input.GetKeyDown("left")) {
			currentPos--;
		}
		
		if (currentPos > textArray.Length - 1) {
			currentPos = 0;
		}
		if (currentPos < 0) {
			currentPos = textArray.Length - 1;
		}
		
		gameObject.GetComponent<TextMesh>().text = textArray[currentPos];
		
		ScaleControl();
	}
	
	public virtual void ScaleControl () {
	
		Vector3 obj = transform.localScale;
		
		if (Input.GetKey("up")) {
			// Scaling by half the current scale per second changes it by a share of its size.
			// Unscaled time keeps this working when Time.timeScale is 0.
			transform.localScale = transform.localScale + obj * 0.5f * Time.unscaledDeltaTime;
		}
		if (Input.GetKey("down")) {
			transform.localScale = transform.localScale - obj * 0.5f * Time.unscaledDeltaTime;
		}
		if (Input.GetKeyDown("right shift")) {
			transform.localScale = firstScale;
		}
		if (Input.GetKeyDown("return") || Input.GetKeyDown("enter")) {
			if (doingScaleAnim == false) {
				doingScaleAnim = true;
				scaleTo = transform.localScale;
				transform.localScale = new Vector3(0,0,0);
			}
		}
		
		if (wobbleScript.amountTemp == 0) {
			wobbleScript.enabled = false;
		}
		
		
		if (doingScaleAnim) {
			scaleCounter += (1 * Time.unscaledDeltaTime);
		
			if (scaleCounter > 2.5f) {
				transform.localScale = Vector3.Lerp(transform.localScale, scaleTo, scaleSpeed * Time.unscaledDeltaTime);
			}
			
			// Finishes once the x scale is within 0.001 of the target, snapping to it and passing
			// the target to the wobble as its base scale.
			if (scaleTo.x - transform.localScale.x < 0.001f) {
				wobbleScript.enabled = true;
				transform.localScale = scaleTo;
				wobbleScript.firstScale = scaleTo;
				scaleCounter = 0;
				doingScaleAnim = false;
			}
		}
	}

}
