/*
 * After delayStart seconds of unscaled time, eases the world position toward a target that Start
 * fixes as the start position plus endPosRelative, closing speed times delta of the remaining gap
 * each frame.
 */
using UnityEngine;

[System.Serializable]
public class posLerper3 : MonoBehaviour
{
	public Vector3 endPosRelative;
	public float speed;
	public float delayStart;
	private float delayCounter;
	
	public posLerper3()
	{
		this.speed = 1;
		return;
	}
	
	public virtual void Start()
	{
		this.endPosRelative = this.transform.position + this.endPosRelative;
		return;
	}
	
	public virtual void Update()
	{
		float deltaTime = Time.unscaledDeltaTime;
		this.delayCounter = this.delayCounter + deltaTime;
		if (this.delayCounter > this.delayStart)
		{
			this.transform.position = Vector3.Lerp(this.transform.position, this.endPosRelative, this.speed * deltaTime);
		}
		return;
	}
	
	public virtual void Main()
	{
		return;
	}
}
