/*
 * Animates an object's local position from an offset start back to where it was placed. Start
 * records the placed position as the end and moves the object to end plus startPosRelative. After
 * delayToStart seconds of unscaled time, Update raises lerpVarDontEdit by mySpeed per second
 * toward 1. Straight mode lerps between the fixed start and end; swing mode lerps from the current
 * position each frame, which gives an ease-out. horizontalOnly limits either mode to x, and
 * StartRefresh repeats the Start setup from the current position.
 */
using UnityEngine;

[System.Serializable]
public class posLerper : MonoBehaviour
{
	public bool moveStyleStraight;
	public bool moveStyleSwing;
	public Vector3 startPosRelative;
	public float mySpeed;
	public float delayToStart;
	private float delayToStartCount;
	private bool delayToStartFinished;
	public float lerpVarDontEdit;
	public Vector3 currentPos;
	public bool horizontalOnly;
	public Vector3 startPosDontEdit;
	public Vector3 endPosDontEdit;
	
	public posLerper()
	{
		this.moveStyleStraight = true;
		this.mySpeed = 1;
		this.delayToStart = 1;
		return;
	}
	
	public virtual void Start()
	{
		this.endPosDontEdit = base.transform.localPosition;
		this.startPosDontEdit = base.transform.localPosition + this.startPosRelative;
		base.transform.localPosition = this.startPosDontEdit;
		return;
	}
	
	public virtual void Update()
	{
		// Frames longer than 0.05 seconds are skipped entirely, so the object does not jump, and
		// the delay count pauses for those frames.
		if (Time.unscaledDeltaTime > 0.05f)
		{
			return;
		}
		this.delayToStartCount = this.delayToStartCount + Time.unscaledDeltaTime;
		if (this.delayToStartCount > this.delayToStart)
		{
			this.delayToStartFinished = true;
		}
		if (this.delayToStartFinished)
		{
			// t can pass 1 by one step (0.98 + 0.05 = 1.03), but Lerp clamps t, so the object ends
			// exactly on endPosDontEdit.
			if (this.lerpVarDontEdit < 1)
			{
				this.lerpVarDontEdit = this.lerpVarDontEdit + this.mySpeed * Time.unscaledDeltaTime;
			}
		}
		if (this.horizontalOnly == false)
		{
			if (this.moveStyleStraight)
			{
				// Lerps between local positions and writes the local position.
				this.transform.localPosition = Vector3.Lerp(this.startPosDontEdit, this.endPosDontEdit, this.lerpVarDontEdit);
			}
			else
			{
				if (this.moveStyleSwing)
				{
					this.transform.localPosition = Vector3.Lerp(this.transform.localPosition, this.endPosDontEdit, this.lerpVarDontEdit);
					this.currentPos = this.transform.position;
				}
			}
		}
		else
		{
			if (this.horizontalOnly == true)
			{
				if (this.moveStyleStraight)
				{
					float newX = Mathf.Lerp(this.startPosDontEdit.x, this.endPosDontEdit.x, this.lerpVarDontEdit);
					Vector3 newPos = this.transform.localPosition;
					newPos.x = newX;
					this.transform.localPosition = newPos;
				}
				else
				{
					if (this.moveStyleSwing)
					{
						float newX = Mathf.Lerp(this.transform.localPosition.x, this.endPosDontEdit.x, this.lerpVarDontEdit);
						Vector3 newPos = this.transform.localPosition;
						newPos.x = newX;
						this.transform.localPosition = newPos;
						this.currentPos = this.transform.position;
					}
				}
			}
		}
		return;
	}
	
	public virtual void StartRefresh()
	{
		// This does not reset lerpVarDontEdit or the delay count. If they have already finished,
		// the next Update puts the object straight back at the new end position.
		this.endPosDontEdit = base.transform.localPosition;
		this.startPosDontEdit = base.transform.localPosition + this.startPosRelative;
		base.transform.localPosition = this.startPosDontEdit;
		return;
	}
	
	public virtual void Main()
	{
		return;
	}
}
