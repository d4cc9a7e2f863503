/*
 * Runs a second local-position lerp after an optional posLerper. It turns that posLerper off
 * either in Start or, when disableMatchesDelay is set, once this component's delay ends. Start
 * records the current local position as the start. After delayToStart seconds of unscaled time,
 * lerpVarDontEdit rises by mySpeed per second; straight mode lerps from the recorded start toward
 * endPosRelative, and swing mode lerps from the current position.
 */
using UnityEngine;

[System.Serializable]
public class posLerperAfter : MonoBehaviour
{
	public posLerper lerpToDisable;
	public bool moveStyleStraight;
	public bool moveStyleSwing;
	public bool disableMatchesDelay;
	public Vector3 endPosRelative;
	public float mySpeed;
	public float delayToStart;
	private float delayToStartCount;
	private bool delayToStartFinished;
	public float lerpVarDontEdit;
	public Vector3 currentPos;
	public Vector3 startPosDontEdit;
	public Vector3 endPosDontEdit;
	
	public posLerperAfter()
	{
		this.moveStyleStraight = true;
		this.mySpeed = 1;
		this.delayToStart = 1;
		return;
	}
	
	public virtual void Start()
	{
		if (this.lerpToDisable != null)
		{
			if (this.disableMatchesDelay == false)
			{
				this.lerpToDisable.enabled = false;
			}
		}
		this.endPosDontEdit = base.transform.localPosition;
		this.startPosDontEdit = base.transform.localPosition;
		return;
	}
	
	public virtual void Update()
	{
		float deltaTime = Time.unscaledDeltaTime;
		this.delayToStartCount = this.delayToStartCount + deltaTime;
		if (this.delayToStartCount > this.delayToStart)
		{
			this.delayToStartFinished = true;
			if (this.disableMatchesDelay)
			{
				if (this.lerpToDisable != null)
				{
					this.lerpToDisable.enabled = false;
				}
			}
		}
		if (this.delayToStartFinished)
		{
			if (this.lerpVarDontEdit < 1)
			{
				this.lerpVarDontEdit = this.lerpVarDontEdit + this.mySpeed * deltaTime;
			}
		}
		if (this.moveStyleStraight)
		{
			// endPosRelative is used as an absolute local target, not an offset.
			this.transform.localPosition = Vector3.Lerp(this.startPosDontEdit, this.endPosRelative, this.lerpVarDontEdit);
		}
		// Straight and swing are separate checks, so with both flags set the swing lerp runs after
		// the straight one in the same frame.
		if (this.moveStyleSwing)
		{
			this.transform.localPosition = Vector3.Lerp(this.transform.localPosition, this.endPosRelative, this.lerpVarDontEdit);
			this.currentPos = this.transform.position;
		}
		return;
	}
	
	public virtual void Main()
	{
		return;
	}
}
