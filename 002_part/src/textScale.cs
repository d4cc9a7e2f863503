/*
 * Shrinks a TextMesh so its rendered width fits a maximum, taken from an example object's width or
 * from noExampleMaxLength. Initialize waits delayStartTime before measuring. Refresh, run every
 * frame when alwaysUpdate is set, rescales only after that and only when the text has changed.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class textScale : MonoBehaviour {

public Transform exampleMaxText;
public float noExampleMaxLength = 1;
private TextMesh myTextMesh;
public bool alwaysUpdate;
private float maxLength = 12;
private float myLength;
private Vector3 startScale;
private Vector3 initialScale;
private float changeAmount;
private string prevString;

public float delayStartTime;
private Renderer myRenderer;
private bool didInitialization;

public virtual void Start () {
	StartCoroutine(Initialize());
}
public virtual void Update () {
	if (alwaysUpdate) {Refresh();}
}

public virtual IEnumerator Initialize () {
	yield return new WaitForSeconds(delayStartTime);
	
	myRenderer = GetComponent<Renderer>();
	
	if (exampleMaxText != null) {
		maxLength = exampleMaxText.GetComponent<Renderer>().bounds.size.x;
	} else {
		maxLength = noExampleMaxLength;
	}
	
	myTextMesh = GetComponent<TextMesh>();
	
	startScale = transform.localScale;
	initialScale = transform.localScale;
	
	myLength = myRenderer.bounds.size.x;
	
	// Example: a max of 4 and a text width of 8 give a factor of 0.5.
	if (myLength > maxLength) {
		changeAmount = maxLength / myLength;
		transform.localScale = startScale * changeAmount;
		startScale = transform.localScale;
	}
	
	didInitialization = true;
}

public virtual void Refresh () {
	if (didInitialization == false) {return;}
	
	if (prevString != myTextMesh.text) {
		myLength = myRenderer.bounds.size.x;
		// Width is measured at the current scale, so the factor is relative to it; the result is
		// never larger than the starting scale.
		changeAmount = maxLength / myLength;
		
		transform.localScale = startScale * changeAmount;
		
		if (transform.localScale.x > initialScale.x) {
			transform.localScale = initialScale;
		}
		
		startScale = transform.localScale;
	}
	
	prevString = myTextMesh.text;
}
}
