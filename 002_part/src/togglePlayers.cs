/*
 * Keeps a single scene-wide instance in current and spawns a spawn graphic for each enabled local
 * player. SpawnPlayers reads each player's side from Globals, places the graphic through
 * GetPlayerSpawnPoint, and stores the side and lerp target on the graphic's octSegParent
 * component. Online games skip spawning.
 */
using UnityEngine;

[System.Serializable]
public class togglePlayers : MonoBehaviour
{
	public Transform playerSpawnGraphic;
	[System.NonSerialized]
	static public togglePlayers current;
	
	public void OnEnable()
	{
	    // A second instance enabled while the first is alive destroys its own GameObject and
	    // leaves current unchanged.
	    if(current && current != this)
		{
	        print("tried to create duplicate togglePlayers. destroying self");
	        Destroy(gameObject);
	    }
	    else
		{
	        current = this;
	    }
	}
	
	public virtual void SpawnPlayers ()
	{
		if(Globals.UnetMultiplayer)
		{
			print("togglePlayers no longer spawning spawners for online");
			return;
		}
		// Index i holds player i+1's side flag.
		bool[] sideLeftBoolArray = new bool[6];
		sideLeftBoolArray[0] = Globals.P1Left;
		sideLeftBoolArray[1] = Globals.P2Left;
		sideLeftBoolArray[2] = Globals.P3Left;
		sideLeftBoolArray[3] = Globals.P4Left;
		sideLeftBoolArray[4] = Globals.P5Left;
		sideLeftBoolArray[5] = Globals.P6Left;

		for(int i=0; i <6; i++)
		{
			if(Globals.TempEnabledPlayersHold[i])
			{
				// The spawn position comes from the player's PlayerOrder entry, while playerPos
				// below is chosen directly by player index.
				Transform spawned = (Transform)Instantiate(playerSpawnGraphic,GetPlayerSpawnPoint(sideLeftBoolArray[i],i+1),Quaternion.identity);
				octSegParent oct = (octSegParent)spawned.GetComponent(typeof(octSegParent));
				oct.whichPlayer = i+1;
				
				//set side and pos lerp in octsegparent
				if(sideLeftBoolArray[i])
					switch(i)
					{
						case 0:
							oct.playerPos = Globals.P1PosLeft;
							break;
						case 1:
							oct.playerPos = Globals.P2PosLeft;
							break;
						case 2:
							oct.playerPos = Globals.P3PosLeft;
							break;
						case 3:
							oct.playerPos = Globals.P4PosLeft;
							break;
						case 4:
							oct.playerPos = Globals.P5PosLeft;
							break;
						case 5:
							oct.playerPos = Globals.P6PosLeft;
							break;	
					}
				else
					{
						oct.sideLeft = false;
						switch(i)
						{
							case 0:
								oct.playerPos = Globals.P1PosRight;
								break;
							case 1:
								oct.playerPos = Globals.P2PosRight;
								break;
							case 2:
								oct.playerPos = Globals.P3PosRight;
								break;
							case 3:
								oct.playerPos = Globals.P4PosRight;
								break;
							case 4:
								oct.playerPos = Globals.P5PosRight;
								break;
							case 5:
								oct.playerPos = Globals.P6PosRight;
								break;	
						}
					}	
			}
		}
	}
	
	public virtual Vector3 GetPlayerSpawnPoint (bool onLeft, int playerNumber)
	{
		// The x of the PlayerOrder entry picks the position pair. For example, playerNumber 2 with
		// PlayerOrder[2].x = 3 on the left returns P3PosLeft. Values other than 1 to 3 return
		// Vector3.zero.
		switch((int)Globals.PlayerOrder[playerNumber].x)
		{
		case 1:
			//1
			if(onLeft)
				return Globals.P1PosLeft;
			else
				return Globals.P1PosRight;
		case 2:
			//2
			if(onLeft)
				return Globals.P2PosLeft;
			else
				return Globals.P2PosRight;
		case 3:
			//3
			if(onLeft)
				return Globals.P3PosLeft;
			else
				return Globals.P3PosRight;
		}
		return Vector3.zero;
	}
	
	public virtual void setMaterial (Transform go, Material mat)
	{
		// Recurses depth-first over descendants only, leaving the root unchanged; each descendant
		// needs a Renderer.
		foreach(Transform child in go)
		{
			child.GetComponent<Renderer>().material = mat;
			setMaterial(child,mat);
		}
	}
}
