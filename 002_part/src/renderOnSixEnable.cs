/*
 * Shows the renderer only with six players. Awake sets it from the current count, and Update
 * changes it only when the count moves to or away from six, tracked through prevSixPlayers.
 */
using UnityEngine;

[System.Serializable]
public class renderOnSixEnable : MonoBehaviour
{
	public bool prevSixPlayers;
	
	public renderOnSixEnable()
	{
		return;
	}
	
	public virtual void Awake()
	{
		if (Globals.numberOfPlayers == 6)
		{
			this.GetComponent<Renderer>().enabled = true;
		}
		else
		{
			this.GetComponent<Renderer>().enabled = false;
		}
		return;
	}
	
	public virtual void Start()
	{
		return;
	}
	
	public virtual void Update()
	{
		if (Globals.numberOfPlayers == 6 && !this.prevSixPlayers)
		{
			this.GetComponent<Renderer>().enabled = true;
		}
		if (Globals.numberOfPlayers != 6 && this.prevSixPlayers)
		{
			this.GetComponent<Renderer>().enabled = false;
		}
		this.prevSixPlayers = (Globals.numberOfPlayers == 6);
		return;
	}
	
	public virtual void Main()
	{
		return;
	}
}
