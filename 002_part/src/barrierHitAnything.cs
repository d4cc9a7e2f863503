using UnityEngine;
using UnityEngine.Networking;

[System.Serializable]
public class barrierHitAnything : NetworkBehaviour {
	
	public bool touchedAnything = false;
	public Transform whiteFlashObj;
	public alphaChangerNorm whiteFlashScript;
	public shotScaleChange shotScaleScript;
	public bool hasBeenScaled = false;
	public wobbleGeneral wobbleScript;
	public BoxCollider myCollider;
	private Transform[] cubeGraphics;
	[HideInInspector]
	public playerOneFire fireScript;
	
	// Use this for initialization
	public virtual void OnEnable () {
		touchedAnything = false;
	}
	
	public virtual void Start () {
		barrier barrier = this.GetComponent(typeof(barrier)) as barrier;
		// Start runs after OnEnable, so cubeGraphics is unset until the first frame; an Rpc
		// arriving before then has no graphics to enable.
		cubeGraphics = barrier.cubeGraphics;
	}
	
	public virtual void OnCollisionEnter (Collision collision) {
		Bump();		
	}//end collision enter function
		
	public virtual void Bump(){
		touchedAnything = true;
		// Each bump resets the wobble amount to 0.3 rather than adding to it.
		wobbleScript.amountTemp = 0.3f;
		
		// Only the server instance sends the Rpcs, so every client switches the barrier's collider
		// and renderers on once, whoever hit it.
		if(Globals.UnetMultiplayer && isServer){
			fireScript.unetDroppedBarrier = true;
			Rpc_EnableCollider();
			Rpc_EnableGraphics();
		}//end if multiplayer
	}//end bump
	
	[ClientRpc]
	public virtual void Rpc_EnableCollider(){
		myCollider.enabled = true;
	}//end rpc
	[ClientRpc]
	public virtual void Rpc_EnableGraphics(){
		for(int i = 0 ; i < cubeGraphics.Length; i++){
			((Renderer)cubeGraphics[i].GetComponent(typeof(Renderer))).enabled = true;
		}
	}//end rpc
}//end BarrierHitAnything class
