// Stand-in for Steam's servers (Steam not available): a loopback service for users, lobbies, lobby chat and search, P2P packets, stats, achievements and leaderboards.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;

namespace SteamService
{
    /// <summary>
    /// Serves the Steamworks stand-in's clients on 127.0.0.1. Frames are a 4-byte little-endian length and a
    /// UTF-8 JSON object: requests {"op", "rid", args} are answered {"rid", "r"}; events {"ev", "call", fields}
    /// are pushed. State lives in memory for the server's lifetime; every known user counts as everyone's friend.
    /// </summary>
    public sealed class Server : IDisposable
    {
        sealed class Conn { public TcpClient Tcp; public Stream Stream; public User User; }

        sealed class User
        {
            public ulong Id;
            public string Name;
            public Conn Conn;
            public Dictionary<string, double> Stats = new Dictionary<string, double>();
            public HashSet<string> Achievements = new HashSet<string>();
            public HashSet<ulong> Accepted = new HashSet<ulong>(), Requested = new HashSet<ulong>();
            public List<(ulong From, int Ch, byte[] Data)> Inbox = new List<(ulong, int, byte[])>();
            public List<ulong> Found = new List<ulong>();
            public Dictionary<ulong, List<Row>> Downloads = new Dictionary<ulong, List<Row>>();
        }

        sealed class Lobby
        {
            public ulong Id;
            public int Max;
            public List<ulong> Members = new List<ulong>();   // the first member is the owner
            public Dictionary<string, string> Data = new Dictionary<string, string>();
            public List<(ulong User, byte[] Msg)> Chat = new List<(ulong, byte[])>();
        }

        sealed class Board { public ulong Id; public bool Ascending; public Dictionary<ulong, (int Score, int[] Details)> Entries = new Dictionary<ulong, (int, int[])>(); }
        sealed class Row { public ulong User; public int Rank, Score; public int[] Details; }

        readonly TcpListener m_Listener;
        readonly object m_Gate = new object();
        readonly List<Conn> m_Conns = new List<Conn>();
        readonly Dictionary<ulong, User> m_Users = new Dictionary<ulong, User>();
        readonly Dictionary<ulong, Lobby> m_Lobbies = new Dictionary<ulong, Lobby>();
        readonly Dictionary<string, Board> m_Boards = new Dictionary<string, Board>();
        const int P2PTimeoutMs = 10000;
        ulong m_NextId = 1;
        volatile bool m_Stopped;

        public int Port { get; }

        Server(int port)
        {
            m_Listener = new TcpListener(IPAddress.Loopback, port);
            m_Listener.Start();
            Port = ((IPEndPoint)m_Listener.LocalEndpoint).Port;
            new Thread(AcceptLoop) { IsBackground = true, Name = "SteamService accept" }.Start();
        }

        /// <summary>Starts listening on 127.0.0.1:port (0 picks a free port, see Port); Dispose stops it.</summary>
        public static Server Start(int port) { return new Server(port); }

        public void Dispose()
        {
            m_Stopped = true;
            m_Listener.Stop();
            lock (m_Gate) foreach (Conn c in m_Conns.ToArray()) c.Tcp.Dispose();
        }

        void AcceptLoop()
        {
            while (!m_Stopped)
            {
                TcpClient tcp;
                try { tcp = m_Listener.AcceptTcpClient(); }
                catch (Exception) { return; }
                tcp.NoDelay = true;
                Conn c = new Conn { Tcp = tcp, Stream = tcp.GetStream() };
                lock (m_Gate) m_Conns.Add(c);
                new Thread(() => Serve(c)) { IsBackground = true, Name = "SteamService client" }.Start();
            }
        }

        void Serve(Conn c)
        {
            try
            {
                byte[] head = new byte[4];
                while (true)
                {
                    c.Stream.ReadExactly(head, 0, 4);
                    int len = BitConverter.ToInt32(head, 0);
                    if (len < 0 || len > 64 << 20) throw new IOException("bad frame");
                    byte[] body = new byte[len];
                    c.Stream.ReadExactly(body, 0, len);
                    JsonObject m = JsonNode.Parse(body).AsObject();
                    lock (m_Gate)
                    {
                        JsonNode r = null;
                        try
                        {
                            if ((string)m["op"] == "Login" || c.User != null) r = Handle(c, (string)m["op"], m);
                        }
                        catch (Exception)
                        {
                            // A malformed request is answered with null; the connection stays.
                        }
                        Send(c, new JsonObject { ["rid"] = m["rid"]?.DeepClone(), ["r"] = r });
                    }
                }
            }
            catch (Exception)
            {
                lock (m_Gate) Drop(c);
            }
        }

        static void Send(Conn c, JsonObject msg)
        {
            if (c == null) return;
            byte[] body = JsonSerializer.SerializeToUtf8Bytes(msg);
            byte[] frame = new byte[body.Length + 4];
            BitConverter.GetBytes(body.Length).CopyTo(frame, 0);
            body.CopyTo(frame, 4);
            try { c.Stream.Write(frame, 0, frame.Length); }
            catch (Exception) { c.Tcp.Dispose(); }
        }

        static void Event(User u, string name, ulong call, JsonObject fields)
        {
            fields["ev"] = name;
            fields["call"] = call;
            Send(u?.Conn, fields);
        }

        /// <summary>A user that went away leaves its lobbies; its P2P peers get P2PSessionConnectFail_t.</summary>
        void Drop(Conn c)
        {
            c.Tcp.Dispose();
            m_Conns.Remove(c);
            User u = c.User;
            if (u == null || u.Conn != c) return;
            u.Conn = null;
            foreach (Lobby l in m_Lobbies.Values.Where(l => l.Members.Contains(u.Id)).ToList()) Leave(l, u.Id);
            foreach (User p in m_Users.Values.Where(p => p.Accepted.Remove(u.Id)))
            {
                ConnectFail(p, u.Id, 4);
            }
            u.Accepted.Clear();
            u.Requested.Clear();
            u.Inbox.Clear();
            u.Downloads.Clear();
        }

        /// <summary>
        /// A P2P session's failure, reported once, as Steam does: when the session's packets have gone unanswered for
        /// P2PTimeoutMs, not at the moment the other user went away.
        /// </summary>
        void ConnectFail(User u, ulong remote, int error)
        {
            System.Threading.Tasks.Task.Delay(P2PTimeoutMs).ContinueWith(t =>
            {
                lock (m_Gate) Event(u, "P2PSessionConnectFail_t", 0, new JsonObject { ["m_steamIDRemote"] = remote, ["m_eP2PSessionError"] = error });
            });
        }

        void Leave(Lobby l, ulong user)
        {
            l.Members.Remove(user);
            if (l.Members.Count == 0) m_Lobbies.Remove(l.Id);
        }

        User Known(JsonNode id) { return m_Users.TryGetValue((ulong)id, out User u) ? u : null; }
        Lobby FindLobby(JsonNode id) { return m_Lobbies.TryGetValue((ulong)id, out Lobby l) ? l : null; }
        static byte[] Bytes(JsonNode n) { return Convert.FromBase64String((string)n); }

        JsonNode Handle(Conn c, string op, JsonObject m)
        {
            User me = c.User;
            ulong call = m["call"] == null ? 0 : (ulong)m["call"];
            Lobby lobby = m["lobby"] == null ? null : FindLobby(m["lobby"]);
            bool member = lobby != null && lobby.Members.Contains(me.Id);
            switch (op)
            {
            case "Login":
            {
                ulong id = (ulong)m["id"];
                // Any id the client sends logs on as given, with no authentication as on Steam; an
                // unknown id becomes a new user with empty stats.
                if (!m_Users.TryGetValue(id, out User u)) m_Users[id] = u = new User { Id = id };
                if (u.Conn != null && u.Conn != c) Drop(u.Conn);
                u.Name = (string)m["name"];
                u.Conn = c;
                c.User = u;
                return true;
            }
            case "Name":
                return Known(m["user"])?.Name ?? "[unknown]";
            case "CreateLobby":
            {
                Lobby l = new Lobby { Id = 109775240000000000UL + m_NextId++, Max = Math.Max(1, (int)m["max"]) };
                l.Members.Add(me.Id);
                m_Lobbies[l.Id] = l;
                Event(me, "LobbyCreated_t", call, new JsonObject { ["m_eResult"] = 1, ["m_ulSteamIDLobby"] = l.Id });
                return true;
            }
            case "JoinLobby":
            {
                int response = lobby == null ? 2 : member || lobby.Members.Count < lobby.Max ? 1 : 4;
                if (response == 1 && !member) lobby.Members.Add(me.Id);
                Event(me, "LobbyEnter_t", call, new JsonObject { ["m_ulSteamIDLobby"] = (ulong)m["lobby"], ["m_EChatRoomEnterResponse"] = response });
                return true;
            }
            case "LeaveLobby":
                if (member) Leave(lobby, me.Id);
                return member;
            case "Invite":
            {
                User to = Known(m["user"]);
                if (!member || to?.Conn == null) return false;
                Event(to, "GameLobbyJoinRequested_t", 0, new JsonObject { ["m_steamIDLobby"] = lobby.Id, ["m_steamIDFriend"] = me.Id });
                return true;
            }
            case "LobbyList":
            {
                // String filters must match exactly; near-value filters sort by distance, in the order added.
                JsonObject[] filters = m["filters"].AsArray().Select(f => f.AsObject()).ToArray();
                // Lobbies are filtered only by free slots and exact string values here; Steam's
                // lobby search also applies a distance filter by default, keeping to nearby
                // regions, and this server has no such filter.
                IEnumerable<Lobby> found = m_Lobbies.Values.Where(l => l.Members.Count < l.Max
                    && filters.Where(f => f["v"] != null).All(f => l.Data.TryGetValue((string)f["k"], out string v) && v == (string)f["v"]));
                IOrderedEnumerable<Lobby> sorted = found.OrderBy(l => 0);
                foreach (JsonObject f in filters.Where(f => f["near"] != null))
                {
                    string key = (string)f["k"];
                    long target = (long)f["near"];
                    sorted = sorted.ThenBy(l => l.Data.TryGetValue(key, out string v) && long.TryParse(v, out long n) ? Math.Abs(n - target) : long.MaxValue);
                }
                me.Found = sorted.Take(50).Select(l => l.Id).ToList();
                Event(me, "LobbyMatchList_t", call, new JsonObject { ["m_nLobbiesMatching"] = me.Found.Count });
                return true;
            }
            case "LobbyByIndex":
            {
                int i = (int)m["i"];
                return i >= 0 && i < me.Found.Count ? me.Found[i] : 0UL;
            }
            case "GetLobbyData":
                return lobby != null && lobby.Data.TryGetValue((string)m["k"], out string value) ? value : "";
            case "SetLobbyData":
                if (lobby == null || lobby.Members[0] != me.Id) return false;
                lobby.Data[(string)m["k"]] = (string)m["v"];
                return true;
            case "NumMembers":
                return member ? lobby.Members.Count : 0;
            case "MemberByIndex":
            {
                int i = (int)m["i"];
                return member && i >= 0 && i < lobby.Members.Count ? lobby.Members[i] : 0UL;
            }
            case "Chat":
                if (!member) return false;
                lobby.Chat.Add((me.Id, Bytes(m["data"])));
                foreach (ulong id in lobby.Members)
                {
                    Event(m_Users[id], "LobbyChatMsg_t", 0, new JsonObject { ["m_ulSteamIDLobby"] = lobby.Id, ["m_ulSteamIDUser"] = me.Id, ["m_eChatEntryType"] = 1, ["m_iChatID"] = lobby.Chat.Count - 1 });
                }
                return true;
            case "ChatEntry":
            {
                int i = (int)m["i"];
                if (!member || i < 0 || i >= lobby.Chat.Count) return null;
                return new JsonObject { ["user"] = lobby.Chat[i].User, ["data"] = Convert.ToBase64String(lobby.Chat[i].Msg) };
            }
            case "P2PSend":
            {
                User to = Known(m["to"]);
                ulong toId = (ulong)m["to"];
                bool opened = me.Accepted.Add(toId);
                if (to?.Conn == null)
                {
                    if (opened) ConnectFail(me, toId, 3);
                    return true;
                }
                to.Inbox.Add((me.Id, (int)m["ch"], Bytes(m["data"])));
                if (!to.Accepted.Contains(me.Id) && to.Requested.Add(me.Id))
                {
                    Event(to, "P2PSessionRequest_t", 0, new JsonObject { ["m_steamIDRemote"] = me.Id });
                }
                return true;
            }
            case "P2PAvail":
            case "P2PRead":
            {
                int ch = (int)m["ch"];
                int i = me.Inbox.FindIndex(p => p.Ch == ch && me.Accepted.Contains(p.From));
                if (i < 0) return op == "P2PAvail" ? -1 : null;
                var packet = me.Inbox[i];
                if (op == "P2PAvail") return packet.Data.Length;
                me.Inbox.RemoveAt(i);
                return new JsonObject { ["from"] = packet.From, ["data"] = Convert.ToBase64String(packet.Data) };
            }
            case "P2PAccept":
            {
                ulong peer = (ulong)m["peer"];
                me.Requested.Remove(peer);
                me.Accepted.Add(peer);
                return true;
            }
            case "P2PClose":
            {
                ulong peer = (ulong)m["peer"];
                me.Requested.Remove(peer);
                me.Inbox.RemoveAll(p => p.From == peer);
                return me.Accepted.Remove(peer);
            }
            case "P2PState":
            {
                User peer = Known(m["peer"]);
                bool mine = peer != null && me.Accepted.Contains(peer.Id), theirs = peer?.Conn != null && peer.Accepted.Contains(me.Id);
                if (!mine && !theirs) return null;
                return new JsonObject { ["m_bConnectionActive"] = mine && theirs ? 1 : 0, ["m_bConnecting"] = mine && theirs ? 0 : 1 };
            }
            case "GetStats":
                return new JsonObject
                {
                    ["stats"] = new JsonObject(me.Stats.Select(kv => new KeyValuePair<string, JsonNode>(kv.Key, kv.Value))),
                    ["ach"] = new JsonArray(me.Achievements.Select(a => (JsonNode)a).ToArray())
                };
            case "StoreStats":
                foreach (KeyValuePair<string, JsonNode> kv in m["stats"].AsObject()) me.Stats[kv.Key] = (double)kv.Value;
                foreach (JsonNode a in m["ach"].AsArray()) me.Achievements.Add((string)a);
                return true;
            case "FindBoard":
            {
                string name = (string)m["name"];
                // A missing board is created here on its first lookup, with the requested sort
                // order, and the result always reports it as found, whereas Steam's
                // FindLeaderboard reports a missing board as not found and only
                // FindOrCreateLeaderboard creates one.
                if (!m_Boards.TryGetValue(name, out Board b)) m_Boards[name] = b = new Board { Id = m_NextId++, Ascending = (int)m["sort"] == 1 };
                Event(me, "LeaderboardFindResult_t", call, new JsonObject { ["m_hSteamLeaderboard"] = b.Id, ["m_bLeaderboardFound"] = 1 });
                return true;
            }
            case "Upload":
            {
                Board b = m_Boards.Values.FirstOrDefault(x => x.Id == (ulong)m["board"]);
                int score = (int)m["score"];
                JsonObject result = new JsonObject { ["m_bSuccess"] = b != null ? 1 : 0, ["m_hSteamLeaderboard"] = (ulong)m["board"], ["m_nScore"] = score };
                if (b != null)
                {
                    int previous = Ranked(b).FirstOrDefault(r => r.User == me.Id)?.Rank ?? 0;
                    bool had = b.Entries.TryGetValue(me.Id, out var old);
                    bool better = !had || (b.Ascending ? score < old.Score : score > old.Score);
                    bool change = (int)m["method"] == 2 || better;
                    if (change) b.Entries[me.Id] = (score, m["details"].AsArray().Select(d => (int)d).ToArray());
                    result["m_bScoreChanged"] = change ? 1 : 0;
                    result["m_nGlobalRankNew"] = Ranked(b).First(r => r.User == me.Id).Rank;
                    result["m_nGlobalRankPrevious"] = previous;
                }
                Event(me, "LeaderboardScoreUploaded_t", call, result);
                return true;
            }
            case "Download":
            {
                Board b = m_Boards.Values.FirstOrDefault(x => x.Id == (ulong)m["board"]);
                List<Row> all = b == null ? new List<Row>() : Ranked(b);
                int req = (int)m["req"], start = (int)m["start"], end = (int)m["end"];
                if (req == 1)
                {
                    // Around the user: offsets from its rank, shifted to stay inside the board; nothing without an entry.
                    int rank = all.FirstOrDefault(r => r.User == me.Id)?.Rank ?? 0;
                    start = rank == 0 ? 1 : rank + start;
                    end = rank == 0 ? 0 : rank + end;
                    if (start < 1) { end += 1 - start; start = 1; }
                }
                else if (req == 2)
                {
                    start = 1;
                    end = all.Count;
                }
                List<Row> rows = all.Where(r => r.Rank >= Math.Max(1, start) && r.Rank <= end).ToList();
                ulong h = m_NextId++;
                me.Downloads[h] = rows;
                Event(me, "LeaderboardScoresDownloaded_t", call, new JsonObject { ["m_hSteamLeaderboard"] = (ulong)m["board"], ["m_hSteamLeaderboardEntries"] = h, ["m_cEntryCount"] = rows.Count });
                return true;
            }
            case "Entry":
            {
                int i = (int)m["i"];
                if (!me.Downloads.TryGetValue((ulong)m["h"], out List<Row> rows) || i < 0 || i >= rows.Count) return null;
                Row r = rows[i];
                return new JsonObject
                {
                    ["m_steamIDUser"] = r.User, ["m_nGlobalRank"] = r.Rank, ["m_nScore"] = r.Score, ["m_cDetails"] = r.Details.Length,
                    ["details"] = new JsonArray(r.Details.Select(d => (JsonNode)d).ToArray())
                };
            }
            case "EntryCount":
                return m_Boards.Values.FirstOrDefault(x => x.Id == (ulong)m["board"])?.Entries.Count ?? 0;
            }
            return null;
        }

        /// <summary>The board's entries best first (ties by user id), ranked from 1.</summary>
        static List<Row> Ranked(Board b)
        {
            var ordered = b.Ascending ? b.Entries.OrderBy(e => e.Value.Score) : b.Entries.OrderByDescending(e => e.Value.Score);
            return ordered.ThenBy(e => e.Key).Select((e, i) => new Row { User = e.Key, Rank = i + 1, Score = e.Value.Score, Details = e.Value.Details }).ToList();
        }
    }

    static class Program
    {
        /// <summary>Runs the service on STEAM_SERVICE_PORT (default 27060) until the process is stopped.</summary>
        static void Main()
        {
            string setting = Environment.GetEnvironmentVariable("STEAM_SERVICE_PORT");
            Server server = Server.Start(string.IsNullOrEmpty(setting) ? 27060 : int.Parse(setting));
            Console.WriteLine("SteamService listening on 127.0.0.1:" + server.Port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
