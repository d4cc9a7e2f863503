/*
 * Shows a blinking score message on this object's TextMesh. Other code picks the message through
 * the static Display flags and raises UpdateMe, and the next Update applies it through
 * SetScoreDisplay. The text blinks on for 1.5 seconds and off for 0.5. Six seconds after the last
 * update, the VIDEOBALL string is shown again.
 */
using System;
using UnityEngine;

[Serializable]
public class displayScoreMessage : MonoBehaviour
{
	public TextMesh tm;

	public string touchdownString;

	public string dunkString;

	public string videoballString;

	[NonSerialized]
	public static bool DisplayTouchdown;

	[NonSerialized]
	public static bool DisplayDunk;

	[NonSerialized]
	public static bool DisplayVideoball;

	[NonSerialized]
	public static bool UpdateMe;

	public float counter;

	public float counter2;

	public bool renderMe;

	public displayScoreMessage()
	{
		touchdownString = "TOUCHDOWN!";
		dunkString = "DUNK!";
		videoballString = "VIDEOBALL";
	}

	static displayScoreMessage()
	{
	}

	public virtual void Start()
	{
		tm = (TextMesh)GetComponent(typeof(TextMesh));
	}

	public virtual void Update()
	{
		counter += 1 * Time.deltaTime;
		counter2 += 1 * Time.deltaTime;
		if (!(counter2 <= 6f))
		{
			counter2 = 0f;
			DisplayTouchdown = false;
			DisplayDunk = false;
			DisplayVideoball = true;
			UpdateMe = true;
		}
		if (!(counter <= 1.5f) && renderMe)
		{
			counter = 0f;
			renderMe = !renderMe;
		}
		if (!(counter <= 0.5f) && !renderMe)
		{
			counter = 0f;
			renderMe = !renderMe;
		}
		if (!renderMe)
		{
			GetComponent<Renderer>().enabled = false;
		}
		else
		{
			GetComponent<Renderer>().enabled = true;
		}
		if (UpdateMe)
		{
			// Clearing the static flag here means only one instance of this class acts on each
			// request.
			UpdateMe = false;
			SetScoreDisplay();
		}
	}

	public virtual void SetScoreDisplay()
	{
		counter = 0f;
		counter2 = 0f;
		renderMe = true;
		// If several flags are set, later checks win: VIDEOBALL over DUNK over TOUCHDOWN.
		if (DisplayTouchdown)
		{
			tm.text = touchdownString.ToString();
		}
		if (DisplayDunk)
		{
			tm.text = dunkString.ToString();
		}
		if (DisplayVideoball)
		{
			tm.text = videoballString.ToString();
		}
	}
}
