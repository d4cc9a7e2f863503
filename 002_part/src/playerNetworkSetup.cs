/*
 * Sets up a networked player. Each time the server's match timer passes a whole second, it sends
 * that time to clients through a hand-built client RPC. Nine seconds after Start, it hands the
 * asteroid spawner to the server, records the local player's number, and turns off some layer
 * collisions on clients. Update marks the object and its bridge as locally controlled once it has
 * authority, and WaitFinish reads that flag later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Networking;


[System.Serializable]
public class playerNetworkSetup : NetworkBehaviour {
	public Transform ballSpawnObj = null;
	public bool didWait = false;
	public float waitCount = 0;
	public bool locallyControlled = false;
	private int tempTime = 0;
	[System.NonSerialized]
	public static int localPlayer = 0;
	
	private playerBridge bridgeScript;
	private static int kRpcRpc_UpdateTime;
	
	public void Start() {
		
		if (Globals.UnetMultiplayer) {
			bridgeScript = (playerBridge)GetComponent(typeof(playerBridge));
			StartCoroutine(DoWait(9));
		}
		
	}
	
	public void Update() {
		
		// Sends only when the whole-second value changes. For example, going from 4.9 to 5.1 sends
		// 5.1 once, because tempTime is refreshed every frame.
		if (Mathf.FloorToInt(timerScript.myTime) != tempTime && Globals.UnetMultiplayer && isServer){
			CallRpc_UpdateTime(timerScript.myTime);
			}
		tempTime = Mathf.FloorToInt(timerScript.myTime);
		if (hasAuthority) {
			locallyControlled = true;
			bridgeScript.locallyControlled = true;
		}
		
	}
	
	public IEnumerator DoWait(float time) {
		yield return new WaitForSeconds(time);
		WaitFinish();
	}
	
	public void WaitFinish() {
			
		if (isServer && hasAuthority) {
			ballSpawnObj = GameObject.Find("generateAsteroidsRound").transform;
				((generateAsteroids2)ballSpawnObj.GetComponent(typeof(generateAsteroids2))).onServerMachine = true;
		}
		// This flag is set only in Update, so authority must arrive before the nine-second wait
		// ends.
		if (locallyControlled) {
					localPlayer = ((playerOneFire)GetComponent(typeof(playerOneFire))).whichPlayer;
			}
		if (!isServer) {
			// Make sure the asteroid prefab has a layer named "Asteroid"
				Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Player"), LayerMask.NameToLayer("Asteroid"));
				Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Player"), LayerMask.NameToLayer("Bullet"));
				Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Asteroid"), LayerMask.NameToLayer("Bullet"));
		}
	}
	
	[ClientRpc]
	public void Rpc_UpdateTime(float newTime) {
		timerScript.myTime = newTime;
    }
	
	protected static void InvokeRpcRpc_UpdateTime(NetworkBehaviour obj, NetworkReader reader) {
		if (!NetworkClient.active) {
			Debug.LogError("RPC Rpc_UpdateTime called on server.");
			return;
		}
		((playerNetworkSetup)obj).Rpc_UpdateTime(reader.ReadSingle());
	}

	public void CallRpc_UpdateTime(float newTime) {
		if (!NetworkServer.active) {
			Debug.LogError("RPC Function Rpc_UpdateTime called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		// The hash must match the one registered in the static constructor so that clients route
		// the message to InvokeRpcRpc_UpdateTime.
		networkWriter.WritePackedUInt32((uint)kRpcRpc_UpdateTime);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		// The float goes last, and InvokeRpcRpc_UpdateTime reads it back with ReadSingle.
		networkWriter.Write(newTime);
		SendRPCInternal(networkWriter, 0, "Rpc_UpdateTime");
	}

	static playerNetworkSetup() {
		kRpcRpc_UpdateTime = 997824097;
		NetworkBehaviour.RegisterRpcDelegate(typeof(playerNetworkSetup), kRpcRpc_UpdateTime, InvokeRpcRpc_UpdateTime);
		NetworkCRC.RegisterBehaviour("playerNetworkSetup", 0);
	}
}
