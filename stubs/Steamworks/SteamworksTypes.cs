// Stand-in for the Steamworks.NET client API (Steam not available): ids, handles, callback structs and enums the project uses.
using System;

namespace Steamworks
{
    /// <summary>A 64-bit Steam id (user or lobby) with value equality; ToString is the decimal number.</summary>
    public struct CSteamID : IEquatable<CSteamID>
    {
        public static readonly CSteamID Nil = new CSteamID();
        public ulong m_SteamID;
        public CSteamID(ulong id) { m_SteamID = id; }
        /// <summary>
        /// This only checks for a non-zero number, where Steam's CSteamID.IsValid also checks the
        /// account type, universe and instance.
        /// </summary>
        public bool IsValid() { return m_SteamID != 0; }
        public static explicit operator CSteamID(ulong id) { return new CSteamID(id); }
        public static bool operator ==(CSteamID a, CSteamID b) { return a.m_SteamID == b.m_SteamID; }
        public static bool operator !=(CSteamID a, CSteamID b) { return a.m_SteamID != b.m_SteamID; }
        public bool Equals(CSteamID other) { return m_SteamID == other.m_SteamID; }
        public override bool Equals(object obj) { return obj is CSteamID other && Equals(other); }
        public override int GetHashCode() { return m_SteamID.GetHashCode(); }
        public override string ToString() { return m_SteamID.ToString(); }
    }

    /// <summary>Handle of an asynchronous call; its result reaches the CallResult it is Set on.</summary>
    public struct SteamAPICall_t
    {
        public ulong m_SteamAPICall;
        public SteamAPICall_t(ulong value) { m_SteamAPICall = value; }
    }

    public struct SteamLeaderboard_t { public ulong m_SteamLeaderboard; }
    public struct SteamLeaderboardEntries_t { public ulong m_SteamLeaderboardEntries; }

    /// <summary>
    /// These enums hold only a few of Steam's members, each with the number Steam uses for it.
    /// </summary>
    public enum EResult { k_EResultOK = 1 }
    public enum EP2PSend { k_EP2PSendUnreliable = 0, k_EP2PSendReliable = 2 }
    public enum ELobbyType { k_ELobbyTypePublic = 2 }
    public enum ELobbyComparison { k_ELobbyComparisonEqual = 0 }
    public enum EChatEntryType { k_EChatEntryTypeChatMsg = 1 }
    public enum EChatRoomEnterResponse { k_EChatRoomEnterResponseSuccess = 1, k_EChatRoomEnterResponseDoesntExist = 2, k_EChatRoomEnterResponseFull = 4 }
    public enum ELeaderboardDataRequest { k_ELeaderboardDataRequestGlobal = 0, k_ELeaderboardDataRequestGlobalAroundUser = 1, k_ELeaderboardDataRequestFriends = 2 }
    public enum ELeaderboardSortMethod { k_ELeaderboardSortMethodAscending = 1, k_ELeaderboardSortMethodDescending = 2 }
    public enum ELeaderboardDisplayType { k_ELeaderboardDisplayTypeNumeric = 1 }
    public enum ELeaderboardUploadScoreMethod { k_ELeaderboardUploadScoreMethodKeepBest = 1, k_ELeaderboardUploadScoreMethodForceUpdate = 2 }

    // Callback and call-result structs; the service sends their fields by name.
    public struct P2PSessionRequest_t { public CSteamID m_steamIDRemote; }
    /// <summary>m_eP2PSessionError: 3 = the peer is not logged on, 4 = the peer went away.</summary>
    public struct P2PSessionConnectFail_t { public CSteamID m_steamIDRemote; public byte m_eP2PSessionError; }
    public struct P2PSessionState_t { public byte m_bConnectionActive; public byte m_bConnecting; }
    public struct LobbyCreated_t { public EResult m_eResult; public ulong m_ulSteamIDLobby; }
    public struct LobbyEnter_t { public ulong m_ulSteamIDLobby; public uint m_EChatRoomEnterResponse; }
    public struct LobbyChatMsg_t { public ulong m_ulSteamIDLobby; public ulong m_ulSteamIDUser; public byte m_eChatEntryType; public uint m_iChatID; }
    public struct LobbyMatchList_t { public uint m_nLobbiesMatching; }
    public struct GameLobbyJoinRequested_t { public CSteamID m_steamIDLobby; public CSteamID m_steamIDFriend; }
    public struct LeaderboardFindResult_t { public SteamLeaderboard_t m_hSteamLeaderboard; public byte m_bLeaderboardFound; }
    public struct LeaderboardScoresDownloaded_t { public SteamLeaderboard_t m_hSteamLeaderboard; public SteamLeaderboardEntries_t m_hSteamLeaderboardEntries; public int m_cEntryCount; }
    public struct LeaderboardScoreUploaded_t { public byte m_bSuccess; public SteamLeaderboard_t m_hSteamLeaderboard; public int m_nScore; public byte m_bScoreChanged; public int m_nGlobalRankNew; public int m_nGlobalRankPrevious; }
    public struct LeaderboardEntry_t { public CSteamID m_steamIDUser; public int m_nGlobalRank; public int m_nScore; public int m_cDetails; }
}
