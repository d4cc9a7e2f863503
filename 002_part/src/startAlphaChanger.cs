/*
 * Waits waitTime seconds of scaled game time after Start, then enables the linked alphaChanger.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class startAlphaChanger : MonoBehaviour {
    public alphaChanger alphaChangerScript;
    public float waitTime = 1;
    public IEnumerator Start()
    {
		yield return new WaitForSeconds(waitTime);
		alphaChangerScript.enabled = true;
	}
    
    public void Update()
    {
	}
}
