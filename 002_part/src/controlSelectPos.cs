/*
 * Start sets time to normal speed and flags the music to refresh; Update pins this object's z to 0
 * unless six players are set.
 */
using UnityEngine;

[System.Serializable]
public class controlSelectPos : MonoBehaviour
{
	public Transform joinGameText;
	public Transform ps4JoinText;

	public virtual void Start() 
	{
		Time.timeScale = 1;

    	musicHandler.MusicRefresh = true;
	}
	
	public virtual void Update() 
	{
		if(Globals.numberOfPlayers == 6)
		return;
	
		int z = 0;
	
		Vector3 tempV = transform.position;
		tempV.z = z;
		transform.position = tempV;
	}
}
