/*
 * Plays a timed logo intro and then loads sceneOne. Update starts AfterWait only after waitTime
 * seconds. AfterWait then plays the jingle once, grows the letters one after another, flashes,
 * fades in the outlines, eases the circle back in depth, shows the fade object, and finally sets
 * the title wait and loads the level. All timing runs from Time.deltaTime, so Start resets the
 * time scale to 1.
 */
using System;
using UnityEngine;

[Serializable]
public class velvaNoJingle : MonoBehaviour
{
	public bool skipLogo;

	public Transform[] logoLetters;

	public Transform outline1;

	public Transform outline2;

	public Transform outline3;

	public TextMesh textThing;

	public Transform circleObj;

	public Transform fadeObj;

	public AudioClip logoJingle;

	public colorScript topFlashColorScript;

	public float timeForFlash;

	public float waitTime;

	public float logoViewTime;

	public float letterSpeed;

	public float titleWaitAmount;

	private float circleObjZPos;

	private bool didSound;

	private float waitCounter;

	private bool didWait;

	private float counter;

	private bool didFlash;

	/// <summary>
	/// One flag per letter, so each wobble starts once. It assumes at most 12 letters.
	/// </summary>
	private bool[] didWobbles;

	public velvaNoJingle()
	{
		timeForFlash = 4f;
		waitTime = 0.5f;
		logoViewTime = 2.8f;
		letterSpeed = 15f;
		titleWaitAmount = 2.5f;
		didWobbles = new bool[12];
	}

	public virtual void Start()
	{
		Time.timeScale = 1f;
		if (skipLogo)
		{
			// Execution still continues through the rest of Start after this call.
			Application.LoadLevel("sceneOne");
		}
		// Saves the circle's resting depth, which the flash offsets and AfterWait eases back
		// toward.
		circleObjZPos = circleObj.transform.position.z;
		int num;
		for (num = 0; num < logoLetters.Length; num++)
		{
			logoLetters[num].transform.localScale = Vector3.zero;
		}
		// Applies the saved colour choice, using 1 when none is stored.
		globalColors.SetColor(VideoballPrefs.GetInt("Color", 1));
	}

	public virtual void Update()
	{
		waitCounter += 1f * Time.deltaTime;
		if (!(waitCounter <= waitTime))
		{
			didWait = true;
		}
		if (didWait)
		{
			AfterWait();
		}
	}

	public virtual void AfterWait()
	{
		if (!didSound)
		{
			AudioSource.PlayClipAtPoint(logoJingle, new Vector3(0f, 0f, 0f), 1f);
			didSound = true;
		}
		counter += 1f * Time.deltaTime;
		int num;
		float num2;
		Vector3 position;
		if (!(counter <= timeForFlash) && !didFlash)
		{
			// Runs once when counter first passes timeForFlash: the top flash shows, the text
			// changes and the circle jumps 1.5 in z.
			topFlashColorScript.myAlphaOverride = 0.75f;
			didFlash = true;
			textThing.text = "on";
			num2 = circleObj.transform.position.z + 1.5f;
			position = circleObj.transform.position;
			position.z = num2;
			circleObj.transform.position = position;
		}
		for (num = 0; num < logoLetters.Length; num++)
		{
			// A letter starts growing once counter × letterSpeed exceeds its index. With a speed
			// of 15, letter 3 starts at 0.2 s and grows 8 units a second, so it reaches full size
			// in about 0.125 s.
			if (!(counter * letterSpeed <= (float)num))
			{
				logoLetters[num].transform.localScale = logoLetters[num].transform.localScale + new Vector3(1f, 1f, 1f) * 8f * Time.deltaTime;
				if (!(logoLetters[num].transform.localScale.x <= 1f))
				{
					// On reaching full scale, the letter's wobble is switched on once, and its
					// scale is clamped to 1 every later frame.
					if (!didWobbles[num])
					{
						((wobbleGeneral)logoLetters[num].GetComponent(typeof(wobbleGeneral))).enabled = true;
						((wobbleGeneral)logoLetters[num].GetComponent(typeof(wobbleGeneral))).amountTemp = 0.3f;
						didWobbles[num] = true;
					}
					logoLetters[num].transform.localScale = new Vector3(1f, 1f, 1f);
				}
			}
			// Starts when counter passes 13 / letterSpeed, about 0.87 s at the default. Because
			// this sits inside the letter loop, each outline's alpha rises by 0.3 per letter per
			// second.
			if (counter * letterSpeed > 13f)
			{
				((colorScript)outline1.GetComponent(typeof(colorScript))).myAlphaOverride = ((colorScript)outline1.GetComponent(typeof(colorScript))).myAlphaOverride + 0.3f * Time.deltaTime;
				((colorScript)outline2.GetComponent(typeof(colorScript))).myAlphaOverride = ((colorScript)outline2.GetComponent(typeof(colorScript))).myAlphaOverride + 0.3f * Time.deltaTime;
				((colorScript)outline3.GetComponent(typeof(colorScript))).myAlphaOverride = ((colorScript)outline3.GetComponent(typeof(colorScript))).myAlphaOverride + 0.3f * Time.deltaTime;
			}
		}
		// Eases the circle back toward its saved depth each frame after the flash push.
		float num5 = Mathf.Lerp(circleObj.transform.position.z, circleObjZPos, 4f * Time.deltaTime);
		position = circleObj.transform.position;
		position.z = num5;
		circleObj.transform.position = position;
		if (!(counter <= logoViewTime))
		{
			fadeObj.gameObject.SetActive(true);
		}
		// One second after the fade object appears, the title wait is handed on and the scene
		// changes.
		if (!(counter <= logoViewTime + 1f))
		{
			Globals.TitleStripDidWaitAmount = titleWaitAmount;
			Application.LoadLevel("sceneOne");
		}
	}

	public virtual void Main()
	{
	}
}
