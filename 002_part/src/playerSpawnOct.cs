/*
 * Holds a player index, set to 1 in the constructor, plus four player transforms and a segment
 * parent reference; Update tests canSpawn and then compares the index with 1 through 4.
 */
using UnityEngine;

[System.Serializable]
public class playerSpawnOct : MonoBehaviour
{
	public octSegParent octSegParentScript;
	public int whichPlayer;
	public Transform player1Obj;
	public Transform player2Obj;
	public Transform player3Obj;
	public Transform player4Obj;
	public bool canSpawn;
	
	public playerSpawnOct()
	{
		this.whichPlayer = 1;
		return;
	}
	
	public virtual void Start()
	{
		return;
	}
	
	public virtual void Update()
	{
		if (this.canSpawn)
		{
			if (this.whichPlayer == 1)
			{
			}
			if (this.whichPlayer == 2)
			{
			}
			if (this.whichPlayer == 3)
			{
			}
			if (this.whichPlayer == 4)
			{
			}
		}
		return;
	}
	
	public virtual void Main()
	{
		return;
	}
}
