/*
 * On a client that controls this object and is not the server, and only when
 * Globals.UnetMultiplayer is set, sends a command to the server every testInterval seconds and
 * times how long the reply takes. The server answers each command with an RPC to every client. The
 * sender adds frame time to a counter while it waits, and on the first reply stores and shows the
 * elapsed seconds. The static constructor registers the command and RPC ids with dispatch
 * delegates. The Call methods build and send the network messages, and the Invoke methods route
 * incoming messages back to instance methods.
 */
using UnityEngine;
using UnityEngine.Networking;

[System.Serializable]
public partial class roundTrip : NetworkBehaviour {
	public float testInterval;

	/// <summary>
	/// Seconds since the last probe was sent; it is reset to zero each time a probe goes out.
	/// </summary>
	float testIntervalCount;
	public float roundTripTime;
	/// <summary>
	/// Frame time added while a reply is awaited, so the measurement is only as fine as one frame.
	/// </summary>
	public float roundTripCounter;
	public float heldRoundTripTime;
	public playerNetworkSetup networkSetupScript;
	public TextMesh debugText;

	/// <summary>
	/// Set just before a probe is sent and cleared by the first reply, which is how this client
	/// tells its own reply from those meant for others.
	/// </summary>
	bool waitingForMessage;

	private static int kCmdCmd_SendToServer;
	private static int kRpcRpc_SendHome;

	public roundTrip() {
		this.testInterval = 1;
	}
	
	public virtual void Start () {
	}
	
	public virtual void Update () {
		if ((Globals.UnetMultiplayer && (this.networkSetupScript.locallyControlled && !this.isServer))) {
			this.testIntervalCount += (1 * Time.deltaTime);
			// With testInterval 1 at 60 fps, the count passes 1 after about 61 frames, so the
			// probe goes out then and the count restarts at zero.
			if ((this.testIntervalCount > this.testInterval)) {
				this.testIntervalCount = 0;
				// The counter is not zeroed here, so a probe sent while an earlier one is still
				// unanswered adds to the same measurement.
				this.waitingForMessage = true;
				this.CallCmd_SendToServer();
			}
		}
		if (this.waitingForMessage) {
			this.roundTripCounter += (1 * Time.deltaTime);
		}
	}

	[Command]
	public virtual void Cmd_SendToServer() {
		// The server replies at once, so the time measured is mostly network travel plus frame
		// delays.
		this.CallRpc_SendHome();
	}

	[ClientRpc]
	public virtual void Rpc_SendHome() {
		// Every client gets the RPC; those not waiting ignore it.
		if (this.waitingForMessage) {
			this.waitingForMessage = false;
			this.roundTripTime = this.roundTripCounter;
			this.debugText.text = (string.Empty + this.roundTripTime);
			this.roundTripCounter = 0;
		}
	}
	
	private void UNetVersion() {
	}

	protected static void InvokeCmdCmd_SendToServer(NetworkBehaviour obj, NetworkReader reader) {
		if ((NetworkServer.active == false)) {
			Debug.LogError(("Command Cmd_SendToServer called on client."));
			return;
		}
		((roundTrip)(obj)).Cmd_SendToServer();
	}

	protected static void InvokeRpcRpc_SendHome(NetworkBehaviour obj, NetworkReader reader) {
		if ((NetworkClient.active == false)) {
			Debug.LogError(("RPC Rpc_SendHome called on server."));
			return;
		}
		((roundTrip)(obj)).Rpc_SendHome();
	}

	public void CallCmd_SendToServer() {
		if ((NetworkClient.active == false)) {
			Debug.LogError(("Command function Cmd_SendToServer called on server."));
			return;
		}
		// On a host the command runs locally, with no network trip.
		if (this.isServer) {
			this.Cmd_SendToServer();
			return;
		}
		// The message is two shorts, then the packed command id and this object's netId, sent on
		// channel 0.
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write(((short)(0)));
		networkWriter.Write(((short)(5)));
		networkWriter.WritePackedUInt32(((uint)(kCmdCmd_SendToServer)));
		networkWriter.Write(this.GetComponent<NetworkIdentity>().netId);
		this.SendCommandInternal(networkWriter, 0, "Cmd_SendToServer");
	}

	public void CallRpc_SendHome() {
		if ((NetworkServer.active == false)) {
			Debug.LogError(("RPC Function Rpc_SendHome called on client."));
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write(((short)(0)));
		networkWriter.Write(((short)(2)));
		networkWriter.WritePackedUInt32(((uint)(kRpcRpc_SendHome)));
		networkWriter.Write(this.GetComponent<NetworkIdentity>().netId);
		this.SendRPCInternal(networkWriter, 0, "Rpc_SendHome");
	}
	/// <summary>
	/// Must run before any message for this type arrives, so incoming ids can find their Invoke
	/// delegates.
	/// </summary>
	static roundTrip() {
		roundTrip.kCmdCmd_SendToServer = 1565263122;
		NetworkBehaviour.RegisterCommandDelegate(typeof(roundTrip), roundTrip.kCmdCmd_SendToServer, new NetworkBehaviour.CmdDelegate(roundTrip.InvokeCmdCmd_SendToServer));
		roundTrip.kRpcRpc_SendHome = 25919293;
		NetworkBehaviour.RegisterRpcDelegate(typeof(roundTrip), roundTrip.kRpcRpc_SendHome, new NetworkBehaviour.CmdDelegate(roundTrip.InvokeRpcRpc_SendHome));
		NetworkCRC.RegisterBehaviour("roundTrip", 0);
	}

	/// <summary>
	/// This behaviour syncs no state, so it writes nothing and reports that nothing was written.
	/// </summary>
	public override bool OnSerialize(NetworkWriter writer, bool forceAll) {
		bool wroteData = default(bool);
		return wroteData;
	}

	public override void OnDeserialize(NetworkReader reader, bool initialState) {
	}
}
