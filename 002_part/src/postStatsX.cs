/*
 * Sets the local x once in Start to xOne, xTwo or xThree for 2, 4 or 6 players; any other count
 * leaves the position unchanged, and later changes to the count are not followed.
 */
using UnityEngine;

[System.Serializable]
public class postStatsX : MonoBehaviour
{
	public float xOne;
	public float xTwo;
	public float xThree;
	
	public postStatsX()
	{
		return;
	}
	
	public virtual void Start()
	{
		if (Globals.numberOfPlayers == 2)
		{
			float newX = this.xOne;
			Vector3 newPos = this.transform.localPosition;
			newPos.x = newX;
			this.transform.localPosition = newPos;
		}
		if (Globals.numberOfPlayers == 4)
		{
			float newX = this.xTwo;
			Vector3 newPos = this.transform.localPosition;
			newPos.x = newX;
			this.transform.localPosition = newPos;
		}
		if (Globals.numberOfPlayers == 6)
		{
			float newX = this.xThree;
			Vector3 newPos = this.transform.localPosition;
			newPos.x = newX;
			this.transform.localPosition = newPos;
		}
		return;
	}
	
	public virtual void Update()
	{
		return;
	}
	
	public virtual void Main()
	{
		return;
	}
}
