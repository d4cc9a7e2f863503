/*
 * Abstract base for platform online back ends that an OnlineSystem owner drives. Subclasses supply
 * hosting, searching, joining, session travel and sign-in queries, while the base holds the state,
 * the current search properties and a connection flag. Each call to update reports a network drop
 * only on the change from connected to disconnected. Setting SearchProperties pushes the player
 * count and the rules text into Globals, and GetRankedRatingForSesson picks the rating for a
 * session.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

public abstract class OnlineManager : IDisposable
{
	/// <summary>
	/// The base class only tests for OMS_Inactive; subclasses move between the other states.
	/// </summary>
	public enum OnlineManagerState
	{
		OMS_Inactive,
		OMS_Starting,
		OMS_CheckPrivilege,
		OMS_SyncingStats,
		OMS_Active,
		OMS_Hosting,
		OMS_CancelHosting,
		OMS_Searching,
		OMS_CancelSearch,
		OMS_Joining,
		OMS_InLobby,
		OMS_WaitingOnPlayers,
		OMS_LeavingSession,
		OMS_CleaningUpSearch,
		OMS_ReformingLobby,
		OMS_ShuttingDown,
	};

	protected OnlineSystem m_owner;
	protected OnlineManagerState m_state;
	private SearchSessionProperties m_searchProperties;
	/// <summary>
	/// The setter goes through UpdateSearchSessionProperties so that Globals stay in step with the
	/// properties.
	/// </summary>
	public SearchSessionProperties SearchProperties 
	{ 
		get { return m_searchProperties; } 
		set { UpdateSearchSessionProperties(value); } 
	}
	/// <summary>
	/// Starts false, so the first update can never report a disconnection.
	/// </summary>
	protected bool m_isConnectedToNetwork = false;

	public OnlineManager()
	{
		bChatRestricted = false;
		bMediaRestricted = false;
	}

	public abstract void StartOnline();
	public abstract void ShutdownOnline();

	public abstract void StartHosting( SearchSessionProperties searchProperties );
	public abstract void StartSearching( SearchSessionProperties searchProperties );
	public abstract void UpdateSession( SearchSessionProperties searchProperties );
	public abstract void JoinPendingInvite();

	public abstract void CancelHosting();
	public abstract void CancelSearching();

	public abstract void LeaveSession();

	public abstract void StartInviting();
	public virtual void HostingComplete() { }
	
	public bool bChatRestricted { get; protected set; }
	public bool bMediaRestricted { get; protected set; }
	
	public virtual void CloseSession()
	{	
	}
	
	public abstract void TravelToSession( byte [] sessionInfoBin );
	public abstract void OnClientTravelConfirmed();
	public abstract void OnConfirmClientSessionTravelReceived();
	public abstract void OnClientTravelFailed();
	
	// Functions for non uNet sessions
	public abstract bool IsConnectedToNetwork();
	public abstract bool IsSignedIn();
	public abstract bool HasActiveSession();
	
	public abstract void ShowProfile( string onlineId );
	
	public abstract bool PrepareForJoin( VideoBallNetworkManager netMan );
	public abstract bool ShouldJoinNewHost( VideoBallNetworkManager netMan );
	
	public virtual void update()
	{
		if ( m_state != OnlineManagerState.OMS_Inactive )
		{
			bool isConnected = IsConnectedToNetwork();
			// Only a change from true to false raises the error. If the network stays down, later
			// frames do not repeat it.
			if ( m_isConnectedToNetwork && !isConnected )
			{
				HandleNetworkDisconnection();
			}
			
			m_isConnectedToNetwork = isConnected;
		}
	}
	
	public virtual void Dispose()
	{
		GC.SuppressFinalize( this );
	}
	
	public virtual void HandleNetworkDisconnection()
	{
		// A lost network sends the player straight back to the title screen.
		m_owner.HandleError( ErrorHandler.ErrorMessage.EM_DisconnectedFromNetwork, ErrorHandler.ErrorType.ET_ReturnToTitleScreenImmediate, string.Empty );
	}

	public virtual void HandleNotSignedIn( ErrorHandler.ErrorType errorHandleMethod )
	{
		m_owner.HandleError( ErrorHandler.ErrorMessage.EM_NotSignedIn, errorHandleMethod, string.Empty );
	}
	
	public virtual string GetPlatformUserName()
	{
		return string.Empty;
	}
	
	public virtual string GetPlatformId()
	{
		return string.Empty;
	}
	
	public OnlineManagerState GetState()
	{
		return m_state;
	}
	
	public void UpdateSearchSessionProperties( SearchSessionProperties props )
	{
		m_searchProperties = props;
		// A null value clears the properties but leaves the Globals values as they were.
		if ( m_searchProperties != null )
		{
			Globals.numberOfPlayers = m_searchProperties.NumPlayers;
			Globals.CurrentRules = m_searchProperties.GetRulesTextFromSearchProperties();
		}
	}
	
	public static int GetRankedRatingForSesson( SearchSessionProperties searchProperties, int overrideTeamSize = -1 )
	{
		// In team mode with players present, the result is the highest rating among them, with 0
		// as the floor.
		if ( searchProperties.TeamMode && VideoBallNetworkManager.Instance.GetNumPlayers() > 0 )
		{
			int hiSR = 0;
			
			for (int i=0; i<VideoBallNetworkManager.Instance.GetNumPlayers(); i++)
			{
				int playerSR = VideoBallNetworkManager.Instance.GetPlayerAt(i).GetOnlineRating();
				if ( playerSR > hiSR )
				{
					hiSR = playerSR;
				}
			}
			
			return hiSR;
		}
		else
		{
			if ( overrideTeamSize != -1 )
			{
				// An override ignores TeamMode and reads the mode 0 rating for the given size.
				return LeaderboardHub.GetOnlineRating( (int) 0, overrideTeamSize );
			}
			if ( searchProperties.TeamSizeSetting != SearchSessionProperties.TeamSize.TS_AnyOption )
			{
				// Team mode reads the mode 1 rating, and solo play reads mode 0.
				return LeaderboardHub.GetOnlineRating( searchProperties.TeamMode ? (int)1:(int)0, (int)searchProperties.TeamSizeSetting );
			}
			else
			{
				int highestSR = 0;
				// Any size takes the highest rating over sizes 0 to 2, with 0 as the floor;
				// ratings of 1200, 1350 and 0 give 1350.
				for ( int i = 0; i < 3; ++i )
				{
					int SR = LeaderboardHub.GetOnlineRating( searchProperties.TeamMode ? (int)1:(int)0, i );
					if ( SR > highestSR )
						highestSR = SR;
				}
				
				return highestSR;
			}
		}
	}
}
