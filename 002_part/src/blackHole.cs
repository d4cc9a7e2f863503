using UnityEngine;

[System.Serializable]
public class blackHole : MonoBehaviour {
	public Transform chargeParticle;
	public bool canTurnOff;
	
	// Use this for initialization
	public blackHole () {
		// Set in the constructor so new instances default to true before serialized values are
		// applied.
		canTurnOff = true;			
	}
	
	// Update is called once per frame
	public virtual void Update () {
	}//end update
}//end class
