using System;
using UnityEngine.Networking;
using Steamworks;
using mooball.IO;

/// <summary>
/// Connection to one remote peer that routes UNET traffic over Steam P2P packets instead of a UNET
/// transport socket.
/// </summary>
class NetworkConnectionSteam : NetworkConnection
{
    private CSteamID m_ConnectedSteamID;

    int numChannels = 2;
    /// <summary>
    /// Buffer size handed to each ChannelBuffer as its packet size.
    /// </summary>
    int packetSize = 1400;

    //----------------------------
    // Initializes the interface for the given network connection ID.
    // https://developer.valvesoftware.com/wiki/Steam_06/2014/Networking_Update#Updates_to_matchmaking_system.2C_P2P.2C_client_server_packets
    public virtual void Initialize(int networkConnectionId, CSteamID connectedSteamID)
    {
        m_ConnectedSteamID = connectedSteamID;
        m_Writer = new NetworkWriter();
        connectionId = networkConnectionId;
        // hostId is fixed at 1 because no UNET transport host exists for these connections.
        hostId = 1;
        // Two channels are created, indexed 0 and 1; a channel id outside that range has no
        // ChannelBuffer.
        m_Channels = new ChannelBuffer[numChannels];
        for (int i = 0; i < numChannels; i++)
        {
            // ChannelBuffer uses the SendBytes method below.
            m_Channels[i] = new ChannelBuffer(this, packetSize, (byte)i, true);
        }
    }

    public override void Disconnect()
    {
        base.Disconnect();

        // The base disconnect runs first, then the Steam P2P session with this peer is closed.
        SteamNetworking.CloseP2PSessionWithUser(m_ConnectedSteamID);
    }

    public static short KeepAliveMessage = 50;

    // Arbitrary bytes of data are sent to the connection in question.
    public override bool SendBytes(byte[] bytes, int numBytes, int channelId)
    {
        // Each packet carries a 4-byte channel id header ahead of the payload, so the buffer is
        // numBytes + 4; NetworkServerSteam strips these same 4 bytes on receipt.
        byte[] bytesWithChannelId = new byte[numBytes + 4];
        // BitConverter uses the machine's byte order, so both peers must share endianness for the
        // receiver's ToInt32 to read the same channel id.
        byte[] channelIdBuffer = BitConverter.GetBytes(channelId);
        Array.Copy(channelIdBuffer, bytesWithChannelId, 4);
        Array.Copy(bytes, 0, bytesWithChannelId, 4, numBytes); // Non-header data from bytes
        // Only the default reliable channel maps to reliable delivery; every other channel id goes
        // out unreliable.
        if (channelId == Channels.DefaultReliable)
        {
            return SteamNetworking.SendP2PPacket(m_ConnectedSteamID, bytesWithChannelId, Convert.ToUInt32(bytesWithChannelId.Length), EP2PSend.k_EP2PSendReliable);
        }
        else
        {
            return SteamNetworking.SendP2PPacket(m_ConnectedSteamID, bytesWithChannelId, Convert.ToUInt32(bytesWithChannelId.Length), EP2PSend.k_EP2PSendUnreliable);
        }
    }

    public override void TransportRecieve(byte[] bytes, int numBytes, int channelId)
    {
        HandleBytes(bytes, numBytes, channelId);
        // NB: The above method (HandleBytes) eventually calls HandleReader in Networking.NetworkConnection,
        //     where all incoming bytes are handled. At this point, SteamNetworks has done its job.
    }

    public override bool Send(short msgType, MessageBase msg)
    {
        // Messages sent without a channel always use the reliable channel.
        return SendByChannel(msgType, msg, Channels.DefaultReliable); // New channels can be created in Networking.Channels; new SendByChannel method
    }

    public override bool SendWriter(NetworkWriter writer, int channelId)
    {
        // Transitions the execution to SendBytes().
        return SendBytes(writer.AsArraySegment().Array, writer.AsArraySegment().Count, channelId);
    }

	public CSteamID GetConnectionID()
	{
		return m_ConnectedSteamID;
	}
}
