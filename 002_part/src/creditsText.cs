/*
 * Scrolls the credits toward negative z using unscaled time, so they keep moving while the time
 * scale is zero. On each pass they stop at pausePos for 8 seconds, then wrap back to startPos
 * after passing pausePosPlus.
 */
using System;
using UnityEngine;

[Serializable]
public class creditsText : MonoBehaviour {
    public string creditsString;
    public float mySpeed = 10;
    float mySpeedOrig;
    bool didPause;
    public float pauseCount;
    public float startPos = 30;
    public float pausePos = -160.9949f;
    public float pausePosPlus = -195;
	// Use this for initialization
    public virtual void Start () {
        mySpeedOrig = mySpeed;
	}
	
	// Update is called once per frame
    public virtual void Update () {

        if (!didPause)
        {
            // With the defaults, moving from 30 to -160.99 at speed 10 takes about 19.1 s. After
            // the pause, reaching -195 takes about 3.4 s more.
            if (transform.position.z < pausePos)
            {
                mySpeed = 0;
                pauseCount += 1 * Time.unscaledDeltaTime;
                if (pauseCount > 8)
                {
                    pauseCount = 0;
                    didPause = true;
                    mySpeed = mySpeedOrig;
                }
            }
        }
        transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - mySpeed * Time.unscaledDeltaTime);

        // Wrapping clears didPause, so the next pass pauses again.
        if (transform.position.z < pausePosPlus)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y, startPos);
            didPause = false;
        }
	}


}
