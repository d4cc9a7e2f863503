/*
 * Places an object just outside a chosen edge of the main camera's view. Start uses the y gap
 * between object and camera as the viewport depth and turns viewport corners at that depth into
 * world x borders (left, right) and z borders (top, bottom), so it expects a camera looking along
 * y. Each LateUpdate sets or eases the position toward the border minus or plus an offset, for
 * every edge flag that is set. With snapToDestination, instant mode removes the component, and
 * eased mode drops into instant mode once the position is within 0.01 of the target.
 */
using UnityEngine;

[System.Serializable]
public class posEdgeOfScreen : MonoBehaviour
{
	public bool doLerp;
	public float lerpSpeed;
	public float offset;
	public float offsetSide;
	private float reachedDestinationThreshold;
	public bool snapToDestination;
	private float dist;
	private float leftBorder;
	private float rightBorder;
	private float topBorder;
	private float bottomBorder;
	private Vector3 originalPos;
	public bool bottom;
	public bool top;
	public bool left;
	public bool right;
	
	public posEdgeOfScreen()
	{
		this.lerpSpeed = 5;
		this.offset = 7.5f;
		this.offsetSide = 2;
		this.reachedDestinationThreshold = 0.01f;
		this.bottom = true;
		return;
	}
	
	public virtual void Start()
	{
		this.originalPos = base.transform.position;
		this.dist = (base.transform.position - Camera.main.transform.position).y;
		// These two calls pass dist as z, like the top and bottom calls.
		this.leftBorder = Camera.main.ViewportToWorldPoint(new Vector3(0, 0, this.dist)).x;
		this.rightBorder = Camera.main.ViewportToWorldPoint(new Vector3(1, 0, this.dist)).x;
		this.topBorder = Camera.main.ViewportToWorldPoint(new Vector3(0, 1, this.dist)).z;
		this.bottomBorder = Camera.main.ViewportToWorldPoint(new Vector3(0, 0, this.dist)).z;
		return;
	}
	
	public virtual void LateUpdate()
	{
		if (this.doLerp == false)
		{
			if (this.bottom)
			{
				// The bottom target lies offset units (7.5 by default) past the bottom border
				// along -z. Top adds offset, and left and right use offsetSide (2 by default).
				float bottomZ = this.bottomBorder - this.offset;
				Vector3 bottomPos = base.transform.position;
				bottomPos.z = bottomZ;
				base.transform.position = bottomPos;
				if (this.snapToDestination)
				{
					// Destroy removes only this component, at the end of the frame, so the
					// remaining edge flags in this call still apply and the position stays where
					// it was set.
					UnityEngine.Object.Destroy(this);
				}
			}
			if (this.top)
			{
				float topZ = this.topBorder + this.offset;
				Vector3 topPos = base.transform.position;
				topPos.z = topZ;
				base.transform.position = topPos;
				if (this.snapToDestination)
				{
					UnityEngine.Object.Destroy(this);
				}
			}
			if (this.left)
			{
				float leftX = this.leftBorder - this.offsetSide;
				Vector3 leftPos = base.transform.position;
				leftPos.x = leftX;
				base.transform.position = leftPos;
				if (this.snapToDestination)
				{
					UnityEngine.Object.Destroy(this);
				}
			}
			if (this.right)
			{
				float rightX = this.rightBorder + this.offsetSide;
				Vector3 rightPos = base.transform.position;
				rightPos.x = rightX;
				base.transform.position = rightPos;
				if (this.snapToDestination)
				{
					UnityEngine.Object.Destroy(this);
				}
			}
		}
		if (this.doLerp)
		{
			if (this.bottom)
			{
				// Lerp with t = lerpSpeed times unscaled delta closes a fixed fraction of the gap
				// each frame: at speed 5 and 60 fps, about 8 percent. The movement keeps running
				// during a pause and only approaches the target, which is why a threshold is
				// needed.
				float bottomZ = Mathf.Lerp(base.transform.position.z, this.bottomBorder - this.offset, this.lerpSpeed * Time.unscaledDeltaTime);
				Vector3 bottomPos = base.transform.position;
				bottomPos.z = bottomZ;
				base.transform.position = bottomPos;
				if (this.snapToDestination)
				{
					// Within 0.01 of the target, switching off doLerp hands over to the instant
					// branch on the next frame, which sets the exact value and destroys the
					// component.
					if (Mathf.Abs(this.transform.position.z - (this.bottomBorder - this.offset)) < this.reachedDestinationThreshold)
					{
						this.doLerp = false;
					}
				}
			}
			if (this.top)
			{
				float topZ = Mathf.Lerp(base.transform.position.z, this.topBorder + this.offset, this.lerpSpeed * Time.unscaledDeltaTime);
				Vector3 topPos = base.transform.position;
				topPos.z = topZ;
				base.transform.position = topPos;
				if (this.snapToDestination)
				{
					if (Mathf.Abs(this.transform.position.z - (this.topBorder + this.offset)) < this.reachedDestinationThreshold)
					{
						this.doLerp = false;
					}
				}
			}
			if (this.left)
			{
				float leftX = Mathf.Lerp(base.transform.position.x, this.leftBorder - this.offsetSide, this.lerpSpeed * Time.unscaledDeltaTime);
				Vector3 leftPos = base.transform.position;
				leftPos.x = leftX;
				base.transform.position = leftPos;
				if (this.snapToDestination)
				{
					if (Mathf.Abs(this.transform.position.x - (this.leftBorder - this.offsetSide)) < this.reachedDestinationThreshold)
					{
						this.doLerp = false;
					}
				}
			}
			if (this.right)
			{
				float rightX = Mathf.Lerp(base.transform.position.x, this.rightBorder + this.offsetSide, this.lerpSpeed * Time.unscaledDeltaTime);
				Vector3 rightPos = base.transform.position;
				rightPos.x = rightX;
				base.transform.position = rightPos;
				if (this.snapToDestination)
				{
					if (Mathf.Abs(this.transform.position.x - (this.rightBorder + this.offsetSide)) < this.reachedDestinationThreshold)
					{
						this.doLerp = false;
					}
				}
			}
		}
		return;
	}
	
	public virtual void Main()
	{
		return;
	}
}
