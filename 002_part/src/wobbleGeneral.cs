/*
 * Wobbles the scale around a base scale with a sine wave, with x moving opposite to y and z. The
 * amplitude, amountTemp, starts at amount on enable and falls by decreaseAmount per unscaled
 * second, so it keeps falling even while timeScale is 0. Once it reaches 0, the unlocked axes
 * return to the base scale. The base is the scale at Start, or initialScale when useInitialScale
 * is set. Other scripts can raise amountTemp to start a new wobble.
 */
using UnityEngine;

[System.Serializable]
public class wobbleGeneral : MonoBehaviour {

public float speed = 5;
public float amount = 10;
public float amountTemp;

public float decreaseAmount = .25f;

public bool useInitialScale = false;
public Vector3 initialScale;

public Vector3 firstScale;

public bool lockX = false;
public bool lockZ = false;

public void Start(){
firstScale = transform.localScale;
if (useInitialScale)
firstScale = initialScale;
}

public void OnEnable () {
amountTemp = amount;
}


public void Update () {

amountTemp -= decreaseAmount*Time.unscaledDeltaTime;
if (amountTemp < 0)
amountTemp = 0;

var wobbleAmount = Mathf.Sin(Time.realtimeSinceStartup * speed) * amountTemp;

if (amountTemp > 0){
if (!lockX){
Vector3 tempScale = transform.localScale;
tempScale.x  = firstScale.x - wobbleAmount;
transform.localScale = tempScale;
}

if (!lockZ){
Vector3 tempScale = transform.localScale;
tempScale.z  = firstScale.z + wobbleAmount;
transform.localScale = tempScale;
}

// lockZ also guards y, so locking z freezes y as well.
if (!lockZ){
Vector3 tempScale = transform.localScale;
tempScale.y  = firstScale.y + wobbleAmount;
transform.localScale = tempScale;
}
}else{

if (!lockX){
Vector3 tempScale = transform.localScale;
tempScale.x  = firstScale.x;
transform.localScale = tempScale;
}

if (!lockZ){
Vector3 tempScale = transform.localScale;
tempScale.z  = firstScale.z;
transform.localScale = tempScale;
tempScale = transform.localScale;
tempScale.y  = firstScale.y;
transform.localScale = tempScale;
}

}



	
}
}
