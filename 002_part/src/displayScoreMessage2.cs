/*
 * Mirrors displayScoreMessage per instance: each frame it copies that class's static flags into
 * its own fields, then runs the same blink, six-second revert and SetScoreDisplay logic. It never
 * clears the static UpdateMe, so it keeps reapplying the message and restarting its timers on
 * every frame that flag stays set.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class displayScoreMessage2 : MonoBehaviour
{
	public TextMesh tm;

	public string nothing;

	public string touchdownString;

	public string dunkString;

	public string videoballString;

	public bool DisplayTouchdown;

	public bool DisplayDunk;

	public bool DisplayVideoball;

	public bool UpdateMe;

	public float counter;

	public float counter2;

	public bool renderMe;

	public displayScoreMessage2()
	{
		nothing = string.Empty;
		touchdownString = "TOUCHDOWN!";
		dunkString = "DUNK!";
		videoballString = "VIDEOBALL";
	}

	public virtual void Start()
	{
		tm = (TextMesh)GetComponent(typeof(TextMesh));
	}

	public virtual void Update()
	{
		// These copies replace the fields every frame, so the revert below changes them only for
		// the current frame, though the VIDEOBALL text it sets stays.
		DisplayTouchdown = displayScoreMessage.DisplayTouchdown;
		DisplayDunk = displayScoreMessage.DisplayDunk;
		DisplayVideoball = displayScoreMessage.DisplayVideoball;
		UpdateMe = displayScoreMessage.UpdateMe;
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
			UpdateMe = false;
			SetScoreDisplay();
		}
	}

	public virtual void SetScoreDisplay()
	{
		counter = 0f;
		counter2 = 0f;
		renderMe = true;
		if (DisplayTouchdown)
		{
			// Adding to the empty nothing string goes through the Boo runtime addition and yields
			// the message text unchanged.
			tm.text = RuntimeServices.op_Addition(nothing, touchdownString);
		}
		if (DisplayDunk)
		{
			tm.text = RuntimeServices.op_Addition(nothing, dunkString);
		}
		if (DisplayVideoball)
		{
			tm.text = RuntimeServices.op_Addition(nothing, videoballString);
		}
	}
}
