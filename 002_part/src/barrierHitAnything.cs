/*
 * Reacts to a barrier being hit. Any collision marks it as touched and kicks its wobble. In a
 * networked game the server also flags the owning fire script and tells every client to switch the
 * barrier's collider and cube renderers back on. Start borrows the cube list from the barrier
 * component on the same object, so the graphics RPC needs Start to have run on each client.
 * Outgoing calls are built by the CallRpc methods and routed back to the matching Rpc method
 * through the delegates registered in the static constructor.
 */
using UnityEngine;
using UnityEngine.Networking;

[System.Serializable]
public class barrierHitAnything : NetworkBehaviour {
	
	/// <summary>
	/// Cleared on every enable, so it only reports hits since the object was last activated.
	/// </summary>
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
	private static int kRpcRpc_EnableCollider;
	private static int kRpcRpc_EnableGraphics;
	
	// Use this for initialization
	public virtual void OnEnable () {
		touchedAnything = false;
	}
	
	public virtual void Start () {
		barrier barrier = this.GetComponent(typeof(barrier)) as barrier;
		cubeGraphics = barrier.cubeGraphics;
	}
	
	public virtual void OnCollisionEnter (Collision collision) {
		Bump();		
	}//end collision enter function
		
	public virtual void Bump(){
		touchedAnything = true;
		// Each hit sets the wobble amount to 0.3, so repeated hits restart it at the same value
		// instead of adding to it.
		wobbleScript.amountTemp = 0.3f;
		
		// Only the server sends the RPCs; clients that run Bump locally just wobble.
		if(Globals.UnetMultiplayer && isServer){
			fireScript.unetDroppedBarrier = true;
			CallRpc_EnableCollider();
			CallRpc_EnableGraphics();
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

	/// <summary>
	/// Runs on receiving clients. It logs an error and stops when no client is active; otherwise it
	/// casts the target and calls its Rpc method.
	/// </summary>
	protected static void InvokeRpcRpc_EnableCollider(NetworkBehaviour obj, NetworkReader reader) {
		if (!NetworkClient.active) {
			Debug.LogError("RPC Rpc_EnableCollider called on server.");
			return;
		}
		((barrierHitAnything)obj).Rpc_EnableCollider();
	}

	protected static void InvokeRpcRpc_EnableGraphics(NetworkBehaviour obj, NetworkReader reader) {
		if (!NetworkClient.active) {
			Debug.LogError("RPC Rpc_EnableGraphics called on server.");
			return;
		}
		((barrierHitAnything)obj).Rpc_EnableGraphics();
	}

	public void CallRpc_EnableCollider() {
		if (!NetworkServer.active) {
			Debug.LogError("RPC Function Rpc_EnableCollider called on client.");
			return;
		}
		// Packs the RPC id and this object's netId so receivers can find both the handler and the
		// target instance, then sends it on channel 0.
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpc_EnableCollider);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		SendRPCInternal(networkWriter, 0, "Rpc_EnableCollider");
	}

	public void CallRpc_EnableGraphics() {
		if (!NetworkServer.active) {
			Debug.LogError("RPC Function Rpc_EnableGraphics called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpc_EnableGraphics);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		SendRPCInternal(networkWriter, 0, "Rpc_EnableGraphics");
	}

	static barrierHitAnything() {
		// These ids must match the ones the CallRpc methods write, or incoming RPCs will not reach
		// their handlers.
		kRpcRpc_EnableCollider = 1426555970;
		NetworkBehaviour.RegisterRpcDelegate(typeof(barrierHitAnything), kRpcRpc_EnableCollider, InvokeRpcRpc_EnableCollider);
		kRpcRpc_EnableGraphics = -2135845159;
		NetworkBehaviour.RegisterRpcDelegate(typeof(barrierHitAnything), kRpcRpc_EnableGraphics, InvokeRpcRpc_EnableGraphics);
		NetworkCRC.RegisterBehaviour("barrierHitAnything", 0);
	}
}//end BarrierHitAnything class
