// Stand-in for the Steam client's link to Steam's servers (Steam not available): one TCP connection to the loopback SteamService per user.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;

namespace Steamworks
{
    /// <summary>
    /// One logged-on user: frames are a 4-byte little-endian length and a UTF-8 JSON object. Requests carry
    /// "op" and "rid" (answered by {"rid", "r"}); events carry "ev" (struct name), "call" (0 for a callback)
    /// and the struct's fields. A reader thread queues events; SteamAPI.RunCallbacks dispatches them.
    /// Several clients may live in one process: SteamAPI.Current names the one the static API speaks for.
    /// </summary>
    public sealed class SteamClient : IDisposable
    {
        public const int DefaultPort = 27060;
        static long s_NextCall;
        public readonly ulong UserId;
        public readonly string PersonaName;
        readonly TcpClient m_Tcp;
        readonly NetworkStream m_Stream;
        readonly object m_WriteLock = new object();
        readonly ConcurrentQueue<JsonObject> m_Events = new ConcurrentQueue<JsonObject>();
        readonly ConcurrentDictionary<long, TaskCompletionSource<JsonNode>> m_Waiting = new ConcurrentDictionary<long, TaskCompletionSource<JsonNode>>();
        long m_NextRid;
        volatile bool m_Connected;
        internal readonly List<JsonObject> LobbyFilters = new List<JsonObject>();
        internal readonly Dictionary<string, double> Stats = new Dictionary<string, double>();
        internal readonly HashSet<string> Achievements = new HashSet<string>();

        SteamClient(ulong userId, string name, TcpClient tcp)
        {
            UserId = userId;
            PersonaName = name;
            m_Tcp = tcp;
            m_Stream = tcp.GetStream();
            m_Connected = true;
            new Thread(ReadLoop) { IsBackground = true, Name = "SteamClient " + userId }.Start();
        }

        public bool Connected { get { return m_Connected; } }

        /// <summary>Connects and logs the user on; null when the service cannot be reached.</summary>
        public static SteamClient Connect(ulong userId, string personaName, int port)
        {
            TcpClient tcp = new TcpClient { NoDelay = true };
            try
            {
                if (!tcp.ConnectAsync("127.0.0.1", port).Wait(3000)) throw new IOException("timeout");
            }
            catch (Exception)
            {
                tcp.Dispose();
                return null;
            }
            SteamClient c = new SteamClient(userId, personaName, tcp);
            if (c.Call("Login", new JsonObject { ["id"] = userId, ["name"] = personaName }) == null)
            {
                c.Dispose();
                return null;
            }
            return c;
        }

        /// <summary>Connects with the settings STEAM_SERVICE_PORT, STEAM_USER_ID and STEAM_PERSONA_NAME (defaults from the process id).</summary>
        public static SteamClient ConnectFromEnvironment()
        {
            int pid = Environment.ProcessId;
            string port = Environment.GetEnvironmentVariable("STEAM_SERVICE_PORT");
            string id = Environment.GetEnvironmentVariable("STEAM_USER_ID");
            string name = Environment.GetEnvironmentVariable("STEAM_PERSONA_NAME");
            return Connect(string.IsNullOrEmpty(id) ? 76561197960265728UL + (ulong)pid : ulong.Parse(id),
                string.IsNullOrEmpty(name) ? "Player" + pid : name, string.IsNullOrEmpty(port) ? DefaultPort : int.Parse(port));
        }

        /// <summary>Sends a request and waits for its answer ("r"); null when disconnected or unanswered.</summary>
        internal JsonNode Call(string op, JsonObject args = null)
        {
            if (!m_Connected) return null;
            long rid = Interlocked.Increment(ref m_NextRid);
            TaskCompletionSource<JsonNode> tcs = new TaskCompletionSource<JsonNode>(TaskCreationOptions.RunContinuationsAsynchronously);
            m_Waiting[rid] = tcs;
            args = args ?? new JsonObject();
            args["op"] = op;
            args["rid"] = rid;
            if (!Write(args) || !tcs.Task.Wait(10000))
            {
                m_Waiting.TryRemove(rid, out _);
                return null;
            }
            return tcs.Task.Result;
        }

        /// <summary>Starts an asynchronous operation whose result event carries the returned handle.</summary>
        internal SteamAPICall_t Async(string op, JsonObject args)
        {
            ulong call = (ulong)Interlocked.Increment(ref s_NextCall);
            args["call"] = call;
            return Call(op, args) == null ? new SteamAPICall_t(0) : new SteamAPICall_t(call);
        }

        bool Write(JsonObject msg)
        {
            byte[] body = JsonSerializer.SerializeToUtf8Bytes(msg);
            byte[] frame = new byte[body.Length + 4];
            BitConverter.GetBytes(body.Length).CopyTo(frame, 0);
            body.CopyTo(frame, 4);
            try
            {
                lock (m_WriteLock) m_Stream.Write(frame, 0, frame.Length);
                return true;
            }
            catch (Exception)
            {
                Close();
                return false;
            }
        }

        void ReadLoop()
        {
            try
            {
                byte[] head = new byte[4];
                while (true)
                {
                    m_Stream.ReadExactly(head, 0, 4);
                    int len = BitConverter.ToInt32(head, 0);
                    if (len < 0 || len > 64 << 20) throw new IOException("bad frame");
                    byte[] body = new byte[len];
                    m_Stream.ReadExactly(body, 0, len);
                    JsonObject msg = JsonNode.Parse(body).AsObject();
                    if (msg["ev"] != null) m_Events.Enqueue(msg);
                    else if (m_Waiting.TryRemove((long)msg["rid"], out TaskCompletionSource<JsonNode> tcs)) tcs.TrySetResult(msg["r"] ?? JsonValue.Create(false));
                }
            }
            catch (Exception)
            {
                Close();
            }
        }

        void Close()
        {
            m_Connected = false;
            m_Tcp.Dispose();
            foreach (long rid in m_Waiting.Keys)
            {
                if (m_Waiting.TryRemove(rid, out TaskCompletionSource<JsonNode> tcs)) tcs.TrySetResult(null);
            }
        }

        public void Dispose() { Close(); }

        /// <summary>Delivers every queued event to its CallResult (call != 0) or to the Callbacks of its type.</summary>
        internal void Dispatch()
        {
            while (m_Events.TryDequeue(out JsonObject ev))
            {
                Type type = typeof(SteamClient).Assembly.GetType("Steamworks." + (string)ev["ev"]);
                object data = ToStruct(type, ev);
                ulong call = (ulong)ev["call"];
                if (call != 0)
                {
                    if (SteamAPI.PendingCalls.Remove(call, out Action<object, bool> result)) result(data, false);
                }
                else if (SteamAPI.Callbacks.TryGetValue(type, out Action<object> callbacks))
                {
                    callbacks(data);
                }
            }
        }

        /// <summary>Fills a struct from the JSON fields of the same names; handle structs travel as their ulong.</summary>
        internal static object ToStruct(Type type, JsonObject o)
        {
            object s = Activator.CreateInstance(type);
            foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                JsonNode n = o[f.Name];
                if (n == null) continue;
                Type t = f.FieldType;
                f.SetValue(s, t.IsPrimitive || t.IsEnum ? n.Deserialize(t) : ToHandle(t, (ulong)n));
            }
            return s;
        }

        static object ToHandle(Type t, ulong value)
        {
            object h = Activator.CreateInstance(t);
            t.GetFields(BindingFlags.Public | BindingFlags.Instance)[0].SetValue(h, value);
            return h;
        }
    }
}
