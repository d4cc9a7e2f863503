// Stand-in for the Steamworks.NET client API (Steam not available): SteamAPI, user, friends, matchmaking, P2P networking, stats, leaderboards, Callback and CallResult.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace Steamworks
{
    public static class SteamAPI
    {
        /// <summary>The user the static API speaks for; tests may open a second SteamClient and switch this.</summary>
        public static SteamClient Current;
        internal static readonly Dictionary<ulong, Action<object, bool>> PendingCalls = new Dictionary<ulong, Action<object, bool>>();
        internal static readonly Dictionary<Type, Action<object>> Callbacks = new Dictionary<Type, Action<object>>();

        /// <summary>Connects to the SteamService (settings in SteamClient.ConnectFromEnvironment); false if it cannot be reached.</summary>
        public static bool Init()
        {
            if (Current == null || !Current.Connected) Current = SteamClient.ConnectFromEnvironment();
            return Current != null;
        }

        public static void RunCallbacks()
        {
            if (Current != null) Current.Dispatch();
        }

        public static void Shutdown()
        {
            if (Current != null) Current.Dispose();
            Current = null;
        }

        internal static JsonNode Call(string op, JsonObject args = null)
        {
            return Current == null ? null : Current.Call(op, args);
        }

        internal static SteamAPICall_t Async(string op, JsonObject args)
        {
            return Current == null ? new SteamAPICall_t(0) : Current.Async(op, args);
        }

        internal static bool Ok(JsonNode r) { return r != null && (bool)r; }
    }

    /// <summary>A registration for one callback struct type, raised by SteamAPI.RunCallbacks until Unregister.</summary>
    public sealed class Callback<T> where T : struct
    {
        public delegate void DispatchDelegate(T param);
        static readonly List<Callback<T>> s_Registered = new List<Callback<T>>();
        DispatchDelegate m_Func;

        static Callback()
        {
            SteamAPI.Callbacks[typeof(T)] = data =>
            {
                foreach (Callback<T> c in s_Registered.ToArray()) c.m_Func((T)data);
            };
        }

        public static Callback<T> Create(DispatchDelegate func)
        {
            Callback<T> c = new Callback<T> { m_Func = func };
            s_Registered.Add(c);
            return c;
        }

        public void Unregister() { s_Registered.Remove(this); }
    }

    /// <summary>Receives the result of one asynchronous call at a time; Set replaces a pending call.</summary>
    public sealed class CallResult<T> where T : struct
    {
        public delegate void APIDispatchDelegate(T param, bool bIOFailure);
        APIDispatchDelegate m_Func;
        ulong m_Call;

        public static CallResult<T> Create(APIDispatchDelegate func = null) { return new CallResult<T> { m_Func = func }; }

        public void Set(SteamAPICall_t hAPICall, APIDispatchDelegate func = null)
        {
            Cancel();
            if (func != null) m_Func = func;
            m_Call = hAPICall.m_SteamAPICall;
            if (m_Call == 0) return;
            SteamAPI.PendingCalls[m_Call] = (data, io) =>
            {
                m_Call = 0;
                if (m_Func != null) m_Func((T)data, io);
            };
        }

        public void Cancel()
        {
            if (m_Call != 0) SteamAPI.PendingCalls.Remove(m_Call);
            m_Call = 0;
        }
    }

    public static class SteamUser
    {
        public static CSteamID GetSteamID() { return SteamAPI.Current == null ? CSteamID.Nil : new CSteamID(SteamAPI.Current.UserId); }
        public static bool BLoggedOn() { return SteamAPI.Current != null && SteamAPI.Current.Connected; }
    }

    public static class SteamFriends
    {
        /// <summary>The last overlay page opened ("LobbyInvite", "steamid:&lt;id&gt;"); there is no overlay to show it.</summary>
        public static string LastOverlay;

        public static string GetPersonaName() { return SteamAPI.Current == null ? "" : SteamAPI.Current.PersonaName; }

        /// <summary>Every user the service has seen counts as a friend.</summary>
        public static string GetFriendPersonaName(CSteamID steamIDFriend)
        {
            JsonNode r = SteamAPI.Call("Name", new JsonObject { ["user"] = steamIDFriend.m_SteamID });
            return r == null ? "" : (string)r;
        }

        public static void ActivateGameOverlay(string pchDialog) { LastOverlay = pchDialog; }
        public static void ActivateGameOverlayToUser(string pchDialog, CSteamID steamID) { LastOverlay = pchDialog + ":" + steamID; }
    }

    public static class SteamMatchmaking
    {
        public static SteamAPICall_t CreateLobby(ELobbyType eLobbyType, int cMaxMembers)
        {
            // The lobby type is not sent, so every lobby is created the same way. In Steam it sets
            // who can find and join the lobby: public, friends-only, private or invisible.
            return SteamAPI.Async("CreateLobby", new JsonObject { ["max"] = cMaxMembers });
        }

        public static SteamAPICall_t JoinLobby(CSteamID steamIDLobby)
        {
            return SteamAPI.Async("JoinLobby", new JsonObject { ["lobby"] = steamIDLobby.m_SteamID });
        }

        public static void LeaveLobby(CSteamID steamIDLobby) { SteamAPI.Call("LeaveLobby", new JsonObject { ["lobby"] = steamIDLobby.m_SteamID }); }

        /// <summary>Invites a user: the service raises GameLobbyJoinRequested_t on the invitee (as if accepted in the overlay).</summary>
        public static bool InviteUserToLobby(CSteamID steamIDLobby, CSteamID steamIDInvitee)
        {
            return SteamAPI.Ok(SteamAPI.Call("Invite", new JsonObject { ["lobby"] = steamIDLobby.m_SteamID, ["user"] = steamIDInvitee.m_SteamID }));
        }

        public static void AddRequestLobbyListStringFilter(string pchKeyToMatch, string pchValueToMatch, ELobbyComparison eComparisonType)
        {
            // The comparison type is dropped, so each string filter goes out only as a key and a
            // value. Steam applies the given comparison, such as equal, not equal, less than or
            // greater than.
            if (SteamAPI.Current != null) SteamAPI.Current.LobbyFilters.Add(new JsonObject { ["k"] = pchKeyToMatch, ["v"] = pchValueToMatch });
        }

        public static void AddRequestLobbyListNearValueFilter(string pchKeyToMatch, int nValueToBeCloseTo)
        {
            if (SteamAPI.Current != null) SteamAPI.Current.LobbyFilters.Add(new JsonObject { ["k"] = pchKeyToMatch, ["near"] = nValueToBeCloseTo });
        }

        /// <summary>Searches open lobbies with the filters added since the last request (then clears them).</summary>
        public static SteamAPICall_t RequestLobbyList()
        {
            if (SteamAPI.Current == null) return new SteamAPICall_t(0);
            JsonArray filters = new JsonArray(SteamAPI.Current.LobbyFilters.ToArray<JsonNode>());
            SteamAPI.Current.LobbyFilters.Clear();
            return SteamAPI.Async("LobbyList", new JsonObject { ["filters"] = filters });
        }

        public static CSteamID GetLobbyByIndex(int iLobby) { return Id(SteamAPI.Call("LobbyByIndex", new JsonObject { ["i"] = iLobby })); }

        public static string GetLobbyData(CSteamID steamIDLobby, string pchKey)
        {
            JsonNode r = SteamAPI.Call("GetLobbyData", new JsonObject { ["lobby"] = steamIDLobby.m_SteamID, ["k"] = pchKey });
            return r == null ? "" : (string)r;
        }

        /// <summary>Only the lobby's owner may set data.</summary>
        public static bool SetLobbyData(CSteamID steamIDLobby, string pchKey, string pchValue)
        {
            return SteamAPI.Ok(SteamAPI.Call("SetLobbyData", new JsonObject { ["lobby"] = steamIDLobby.m_SteamID, ["k"] = pchKey, ["v"] = pchValue }));
        }

        public static int GetNumLobbyMembers(CSteamID steamIDLobby)
        {
            JsonNode r = SteamAPI.Call("NumMembers", new JsonObject { ["lobby"] = steamIDLobby.m_SteamID });
            return r == null ? 0 : (int)r;
        }

        public static CSteamID GetLobbyMemberByIndex(CSteamID steamIDLobby, int iMember)
        {
            return Id(SteamAPI.Call("MemberByIndex", new JsonObject { ["lobby"] = steamIDLobby.m_SteamID, ["i"] = iMember }));
        }

        /// <summary>Every member, the sender included, gets LobbyChatMsg_t.</summary>
        public static bool SendLobbyChatMsg(CSteamID steamIDLobby, byte[] pvMsgBody, int cubMsgBody)
        {
            return SteamAPI.Ok(SteamAPI.Call("Chat", new JsonObject { ["lobby"] = steamIDLobby.m_SteamID, ["data"] = Convert.ToBase64String(pvMsgBody, 0, cubMsgBody) }));
        }

        public static int GetLobbyChatEntry(CSteamID steamIDLobby, int iChatID, out CSteamID pSteamIDUser, byte[] pvData, int cubData, out EChatEntryType peChatEntryType)
        {
            JsonObject r = SteamAPI.Call("ChatEntry", new JsonObject { ["lobby"] = steamIDLobby.m_SteamID, ["i"] = iChatID }) as JsonObject;
            pSteamIDUser = r == null ? CSteamID.Nil : Id(r["user"]);
            // Every entry is reported as a chat message whatever it holds, where Steam gives the
            // entry's real type.
            peChatEntryType = EChatEntryType.k_EChatEntryTypeChatMsg;
            if (r == null) return 0;
            byte[] data = Convert.FromBase64String((string)r["data"]);
            int n = Math.Min(data.Length, Math.Min(cubData, pvData.Length));
            Array.Copy(data, pvData, n);
            return n;
        }

        internal static CSteamID Id(JsonNode r) { return r == null || r is not JsonValue v || !v.TryGetValue(out ulong id) ? CSteamID.Nil : new CSteamID(id); }
    }

    /// <summary>
    /// Packets from a peer become readable once this user accepted the session (sending to a peer accepts it);
    /// the first packet from a peer not accepted raises P2PSessionRequest_t. All sends are delivered in order.
    /// </summary>
    public static class SteamNetworking
    {
        public static bool SendP2PPacket(CSteamID steamIDRemote, byte[] pubData, uint cubData, EP2PSend eP2PSendType, int nChannel = 0)
        {
            // The send type is not passed on, so unreliable sends arrive in order just like
            // reliable ones. In Steam an unreliable packet may be lost or arrive out of order.
            return SteamAPI.Ok(SteamAPI.Call("P2PSend", new JsonObject { ["to"] = steamIDRemote.m_SteamID, ["ch"] = nChannel, ["data"] = Convert.ToBase64String(pubData, 0, (int)cubData) }));
        }

        public static bool IsP2PPacketAvailable(out uint pcubMsgSize, int nChannel = 0)
        {
            JsonNode r = SteamAPI.Call("P2PAvail", new JsonObject { ["ch"] = nChannel });
            int size = r == null ? -1 : (int)r;
            pcubMsgSize = size < 0 ? 0 : (uint)size;
            return size >= 0;
        }

        public static bool ReadP2PPacket(byte[] pubDest, uint cubDest, out uint pcubMsgSize, out CSteamID psteamIDRemote, int nChannel = 0)
        {
            JsonObject r = SteamAPI.Call("P2PRead", new JsonObject { ["ch"] = nChannel }) as JsonObject;
            pcubMsgSize = 0;
            psteamIDRemote = r == null ? CSteamID.Nil : SteamMatchmaking.Id(r["from"]);
            if (r == null) return false;
            byte[] data = Convert.FromBase64String((string)r["data"]);
            pcubMsgSize = (uint)Math.Min(data.Length, Math.Min(cubDest, pubDest.Length));
            Array.Copy(data, pubDest, pcubMsgSize);
            return true;
        }

        public static bool AcceptP2PSessionWithUser(CSteamID steamIDRemote) { return SteamAPI.Ok(SteamAPI.Call("P2PAccept", new JsonObject { ["peer"] = steamIDRemote.m_SteamID })); }

        /// <summary>Forgets the peer's session and drops its unread packets.</summary>
        public static bool CloseP2PSessionWithUser(CSteamID steamIDRemote) { return SteamAPI.Ok(SteamAPI.Call("P2PClose", new JsonObject { ["peer"] = steamIDRemote.m_SteamID })); }

        /// <summary>Active when both users accepted the session; false when no session exists.</summary>
        public static bool GetP2PSessionState(CSteamID steamIDRemote, out P2PSessionState_t pConnectionState)
        {
            JsonObject r = SteamAPI.Call("P2PState", new JsonObject { ["peer"] = steamIDRemote.m_SteamID }) as JsonObject;
            pConnectionState = r == null ? new P2PSessionState_t() : (P2PSessionState_t)SteamClient.ToStruct(typeof(P2PSessionState_t), r);
            return r != null;
        }
    }

    /// <summary>Stats and achievements are set in a local copy that StoreStats sends and RequestCurrentStats reloads.</summary>
    public static class SteamUserStats
    {
        public static bool RequestCurrentStats()
        {
            SteamClient c = SteamAPI.Current;
            // The stats load at once and no UserStatsReceived_t is raised. In Steam this call only
            // starts a request, and its result arrives through that callback.
            JsonObject r = SteamAPI.Call("GetStats") as JsonObject;
            if (r == null) return false;
            c.Stats.Clear();
            foreach (KeyValuePair<string, JsonNode> kv in r["stats"].AsObject()) c.Stats[kv.Key] = (double)kv.Value;
            c.Achievements.Clear();
            foreach (JsonNode a in r["ach"].AsArray()) c.Achievements.Add((string)a);
            return true;
        }

        public static bool SetStat(string pchName, int nData) { return Set(pchName, nData); }
        public static bool SetStat(string pchName, float fData) { return Set(pchName, fData); }

        static bool Set(string name, double value)
        {
            if (SteamAPI.Current == null) return false;
            // Any name is accepted and stored as a double, whichever overload set it. Steam
            // returns false for a stat the app does not define or one set with the wrong type.
            SteamAPI.Current.Stats[name] = value;
            return true;
        }

        public static bool GetStat(string pchName, out int pData)
        {
            bool found = Get(pchName, out double v);
            pData = (int)v;
            return found;
        }

        public static bool GetStat(string pchName, out float pData)
        {
            bool found = Get(pchName, out double v);
            pData = (float)v;
            return found;
        }

        static bool Get(string name, out double value)
        {
            value = 0;
            return SteamAPI.Current != null && SteamAPI.Current.Stats.TryGetValue(name, out value);
        }

        public static bool SetAchievement(string pchName)
        {
            if (SteamAPI.Current == null) return false;
            // Any name is accepted, where Steam returns false for an achievement the app does not
            // define.
            SteamAPI.Current.Achievements.Add(pchName);
            return true;
        }

        public static bool GetAchievement(string pchName, out bool pbAchieved)
        {
            pbAchieved = SteamAPI.Current != null && SteamAPI.Current.Achievements.Contains(pchName);
            return SteamAPI.Current != null;
        }

        public static bool StoreStats()
        {
            // The values are sent at once and no UserStatsStored_t is raised. In Steam the upload
            // finishes later and reports through that callback.
            SteamClient c = SteamAPI.Current;
            if (c == null) return false;
            JsonObject stats = new JsonObject();
            foreach (KeyValuePair<string, double> kv in c.Stats) stats[kv.Key] = kv.Value;
            return SteamAPI.Ok(SteamAPI.Call("StoreStats", new JsonObject { ["stats"] = stats, ["ach"] = new JsonArray(c.Achievements.Select(a => (JsonNode)a).ToArray()) }));
        }

        public static SteamAPICall_t FindOrCreateLeaderboard(string pchLeaderboardName, ELeaderboardSortMethod eLeaderboardSortMethod, ELeaderboardDisplayType eLeaderboardDisplayType)
        {
            // The display type is not sent, where Steam uses it when it creates the board.
            return SteamAPI.Async("FindBoard", new JsonObject { ["name"] = pchLeaderboardName, ["sort"] = (int)eLeaderboardSortMethod });
        }

        /// <summary>Global: ranks nStart..nEnd; GlobalAroundUser: offsets from the user's rank; Friends: every entry.</summary>
        public static SteamAPICall_t DownloadLeaderboardEntries(SteamLeaderboard_t hSteamLeaderboard, ELeaderboardDataRequest eLeaderboardDataRequest, int nRangeStart, int nRangeEnd)
        {
            return SteamAPI.Async("Download", new JsonObject { ["board"] = hSteamLeaderboard.m_SteamLeaderboard, ["req"] = (int)eLeaderboardDataRequest, ["start"] = nRangeStart, ["end"] = nRangeEnd });
        }

        public static bool GetDownloadedLeaderboardEntry(SteamLeaderboardEntries_t hSteamLeaderboardEntries, int index, out LeaderboardEntry_t pLeaderboardEntry, int[] pDetails, int cDetailsMax)
        {
            JsonObject r = SteamAPI.Call("Entry", new JsonObject { ["h"] = hSteamLeaderboardEntries.m_SteamLeaderboardEntries, ["i"] = index }) as JsonObject;
            pLeaderboardEntry = r == null ? new LeaderboardEntry_t() : (LeaderboardEntry_t)SteamClient.ToStruct(typeof(LeaderboardEntry_t), r);
            if (r == null) return false;
            JsonArray details = r["details"].AsArray();
            for (int i = 0; pDetails != null && i < Math.Min(Math.Min(cDetailsMax, pDetails.Length), details.Count); i++) pDetails[i] = (int)details[i];
            return true;
        }

        public static SteamAPICall_t UploadLeaderboardScore(SteamLeaderboard_t hSteamLeaderboard, ELeaderboardUploadScoreMethod eLeaderboardUploadScoreMethod, int nScore, int[] pScoreDetails, int cScoreDetailsCount)
        {
            JsonArray details = new JsonArray((pScoreDetails ?? new int[0]).Take(cScoreDetailsCount).Select(d => (JsonNode)d).ToArray());
            return SteamAPI.Async("Upload", new JsonObject { ["board"] = hSteamLeaderboard.m_SteamLeaderboard, ["method"] = (int)eLeaderboardUploadScoreMethod, ["score"] = nScore, ["details"] = details });
        }

        public static int GetLeaderboardEntryCount(SteamLeaderboard_t hSteamLeaderboard)
        {
            JsonNode r = SteamAPI.Call("EntryCount", new JsonObject { ["board"] = hSteamLeaderboard.m_SteamLeaderboard });
            return r == null ? 0 : (int)r;
        }
    }
}
