/*
 * Hides the renderer at Start, then adds up elapsed seconds. After 1.5 seconds it shows the object
 * and plays the pop-up sound. After 2.5 seconds it plays the bling sound and spawns two bling
 * copies at a fixed point. After 3.5 seconds it loads the title scene. The played flags make each
 * step run once.
 */
using UnityEngine;

[System.Serializable]
public class titleVelvaNoTimer : MonoBehaviour {

public float countdown = 0;

public AudioClip soundPopUp;
public AudioClip soundBling;

public bool popUpPlayed = false;
public bool blingPlayed = false;

public Transform blingPrefab;

public void Start(){

	GetComponent<Renderer>().enabled = false;

}
public void Update () {
	countdown += 1*Time.deltaTime;

	if (countdown > 1.5f){
		if (!popUpPlayed){
				
				GetComponent<Renderer>().enabled = true;
				AudioSource.PlayClipAtPoint(soundPopUp, new Vector3(0,0,0));
				popUpPlayed=true;
				
		}
	}

	if (countdown > 2.5f){
		if (!blingPlayed){
				AudioSource.PlayClipAtPoint(soundBling, new Vector3(0,0,0));
				Transform temp1 = Instantiate(blingPrefab, new Vector3((-3), .2f, 4.4f), transform.rotation) as Transform;
				temp1.transform.localScale = new Vector3(.05f, .05f, .05f);
				
				Transform temp2 = Instantiate(blingPrefab, new Vector3((-3), .2f, 4.4f), transform.rotation) as Transform;
				temp2.transform.localScale = new Vector3(.05f, .05f, .05f);
				blingPlayed=true;
				
		}
	}
	
	
	if (countdown > 3.5f){
		Application.LoadLevel("title");
	}
}
}
