/*
 * Spawns a stats panel from pumpStatsPrefab once at Start and passes it this menu's player number.
 * Each frame it then moves the panel to this object's position plus a fixed offset.
 */
using UnityEngine;

[System.Serializable]
public class pumpStatsPopper : MonoBehaviour {

public Transform pumpStatsPrefab;

public playerMenusRenderCapt playerGraphicScript;

private Vector3 offset = new Vector3(1, 0, 6.9f);

private Transform pumperObj;

public virtual void Start () {

Transform thisPumpStats;



thisPumpStats = (Transform) Instantiate(pumpStatsPrefab,  transform.position+(offset), Quaternion.Euler(90,-180,0));

pumpStatsScript tempPumpScript = (pumpStatsScript) thisPumpStats.GetComponent(typeof(pumpStatsScript));

tempPumpScript.whichPlayer = playerGraphicScript.myWhichPlayer;

pumperObj = thisPumpStats;

}

public virtual void Update () {

	// Update relies on Start having set pumperObj. Re-adding the offset every frame makes the
	// panel follow this object without parenting it.
	pumperObj.transform.position = transform.position + offset;

}

}
