/*
 * Plays a short scale pulse whenever canScale is set. The scale grows from firstScale to
 * finalScale over about 0.3 seconds of scaled time (1 / 3.3), then snaps back to the base scale
 * and clears canScale.
 */
using UnityEngine;

[System.Serializable]
public class shotScaleChange : MonoBehaviour
{
	private Vector3 initialScale;
	private Vector3 finalScale;
	private Vector3 firstScale;
	private float scaleCounter;
	public bool canScale;
	public bool initialScaleOverride;
	public float finalScaleOverride;
	public float firstScaleOverride;
	public Vector3 scaleOverride;
	
	public shotScaleChange()
	{
		return;
	}
	
	public virtual void Start()
	{
		this.initialScale = base.transform.localScale;
		if (this.initialScaleOverride)
		{
			this.initialScale = this.scaleOverride;
		}
		// By default the pulse runs from 0.7 to 1.1 times the base scale. With the override flag
		// set, the base becomes scaleOverride and both factors come from the override fields; base
		// 2 with factors 0.5 and 1.5 gives 1 to 3.
		this.finalScale = this.initialScale * 1.1f;
		this.firstScale = this.initialScale * 0.7f;
		if (this.initialScaleOverride)
		{
			this.finalScale = this.initialScale * this.finalScaleOverride;
			this.firstScale = this.initialScale * this.firstScaleOverride;
		}
		return;
	}
	
	public virtual void Update()
	{
		if (this.canScale)
		{
			this.scaleCounter = this.scaleCounter + 3.3f * Time.deltaTime;
			base.transform.localScale = Vector3.Lerp(this.firstScale, this.finalScale, this.scaleCounter);
			if (this.scaleCounter > 1)
			{
				this.scaleCounter = 0;
				base.transform.localScale = this.initialScale;
				this.canScale = false;
			}
		}
		return;
	}
	
	public virtual void Main()
	{
		return;
	}
}
