/*
 * Every frame, swaps placeholders and black holes according to blackHoleEnabled. When it is on,
 * each object tagged blackHoleSpot is replaced by blackHolePrefab at the same pose. When it is
 * off, each blackHole whose component allows it is replaced by a spot holder.
 */
using UnityEngine;

[System.Serializable]
public class toggleBlackHoles : MonoBehaviour
{
	public bool blackHoleEnabled;
	public object blackHoleExists;
	public Transform blackHoleSpotHolder;
	public Transform blackHolePrefab;

	public virtual void Update ()
	{
		if(blackHoleEnabled)
		{
			GameObject[] blackHoleSpots = GameObject.FindGameObjectsWithTag("blackHoleSpot");
			
			for(int i =0; i < blackHoleSpots.Length; i++)
			{
				Instantiate(blackHolePrefab,blackHoleSpots[i].transform.position,blackHoleSpots[i].transform.rotation);
				Destroy(blackHoleSpots[i]);
			}
		}
		else
		{
			GameObject[] blackHoles = GameObject.FindGameObjectsWithTag("blackHole");
			
			for(int i =0; i < blackHoles.Length; i++)
			{
				// Holes with canTurnOff false are left for a later frame.
				if(((blackHole)blackHoles[i].GetComponent(typeof(blackHole))).canTurnOff)
				{
					Instantiate(blackHoleSpotHolder,blackHoles[i].transform.position,blackHoles[i].transform.rotation);
					Destroy(blackHoles[i]);
				}
			}
		}
	}
}
