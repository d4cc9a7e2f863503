/*
 * Back end for local play in which each call finishes at once without any platform service. It
 * always reports that it is signed in and connected and never reports an active session, and its
 * empty update turns off the base disconnection check. Hosting and searching store the properties,
 * move straight to OMS_InLobby and send the matching event. The isHosting flag only changes the
 * user name suffix.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

public class OnlineManagerPC : OnlineManager
{
	bool isHosting = false;
	public OnlineManagerPC( OnlineSystem owner )
	{
		m_owner = owner;
	}

	public override void StartOnline()
	{
		m_state = OnlineManagerState.OMS_Active;
		
		m_owner.SendEventToListeners( "OnlineStarted" );
	}
	
	/// <summary>
	/// Empty, so the base disconnection check never runs here.
	/// </summary>
	public override void update()
	{
	}
	
	public override void ShutdownOnline()
	{
		m_state = OnlineManagerState.OMS_Inactive;
		
		m_owner.SendEventToListeners( "ShutdownCompleted" );
	}
	
	public override void StartHosting( SearchSessionProperties searchProperties )
	{
		// Hosting finishes at once; the properties go through the setter so Globals pick up the
		// player count and rules.
		SearchProperties = searchProperties;
		
		m_owner.SendEventToListeners( "HostingFinished" );
		m_state = OnlineManagerState.OMS_InLobby;
		isHosting = true;
	}

	public override void StartSearching( SearchSessionProperties searchProperties )
	{
		// Searching joins at once without any actual search and reports itself as finished
		// joining.
		SearchProperties = searchProperties;
		m_state = OnlineManagerState.OMS_InLobby;
		m_owner.SendEventToListeners( "FinishedJoining" );
		
		isHosting = false;
	}
	
	public override void UpdateSession( SearchSessionProperties searchProperties )
	{
	}

	public override void JoinPendingInvite()
	{
		throw new NotImplementedException();
	}
	
	public override void CancelHosting()
	{
	}
	
	public override void CancelSearching()
	{
	}

	public override void LeaveSession()
	{
	}
	
	public override void StartInviting()
	{
	}
	
	public override string GetPlatformUserName()
	{
		if ( isHosting )
			return System.Environment.UserName + "_Host";
		else
			return System.Environment.UserName + "_Client";
	}
	
	public override void TravelToSession( byte [] sessionInfoBin )
	{
	}
	
	public override void OnClientTravelConfirmed()
	{
	}

	public override void OnConfirmClientSessionTravelReceived()
	{
	}
	
	public override void OnClientTravelFailed()
	{
	}

	public override bool PrepareForJoin( VideoBallNetworkManager netMan )
	{
		// Points the network manager at a fixed address and always allows the join.
		netMan.networkAddress = "127.0.0.1";
		return true;
	}
	
	public override bool ShouldJoinNewHost( VideoBallNetworkManager netMan )
	{
		return true;
	}
	
	public override bool IsConnectedToNetwork()
	{
		return true;
	}
	
	public override bool IsSignedIn()
	{
		return true;
	}
	
	public override bool HasActiveSession()
	{
		return false;
	}
	
	public override void ShowProfile( string onlineId )
	{
	}
}
