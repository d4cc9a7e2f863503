/*
 * Credits screen. It switches the music to song 6, and on the first release of Shoot by any player
 * it stops the music, plays a swipe transition and, 0.7 s later, queues song 3 and loads
 * levelToLoad.
 */
using System.Collections;
using System;
using UnityEngine;

[Serializable]
public class creditsScript : MonoBehaviour {
    public bool canloadlevel;
    public float countdown;
    public string levelToLoad;
    public Transform swipeInObj;
    bool canPush = true;
	// Use this for initialization
    public virtual void Start () {
        musicHandler.MusicRefresh = true;
        Globals.WhichSong = 6;
	}
	
	// Update is called once per frame
    public virtual void Update () 
    {
        countdown += 1 * Time.deltaTime;
        if (countdown > 3)
            canloadlevel = true;
        if (InputWrapper.GetButtonUpAnyPlayer("Shoot") && canPush) {
            // canPush makes a second press do nothing once the transition has started.
            canPush = false;
            StartCoroutine(HitButton());

        }
    }

    public virtual IEnumerator HitButton() {
        musicHandler.Instance.GetComponent<AudioSource>().Stop();
        Instantiate(swipeInObj, new Vector3(0, 130, 0), Quaternion.Euler(0, 0, 0));
        yield return new WaitForSeconds(0.7f);
        musicHandler.MusicRefresh = true;
        Globals.WhichSong = 3;
		Application.LoadLevel(levelToLoad);
   
    }
}
