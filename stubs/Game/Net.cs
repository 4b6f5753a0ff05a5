// Stand-in for the game's network: ZNet (a single process that is its own server, or a server and its clients in
// separate processes over loopback TCP), its peers and player list, ZRoutedRpc (named calls routed to a peer, the
// server or everybody) and ZPackage (the byte buffer they carry). On the wire each frame is an int length and a
// ZPackage of method name, sender id, target id and the call's bytes; received frames wait in a queue that ZNet's
// Update empties on the main thread, during a frame.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;
using UnityEngine;

public class ZNetPeer
{
    public long m_uid;
    public bool m_server;
    internal Stream m_stream;
}

public class ZNet : MonoBehaviour
{
    public class PlayerInfo
    {
        public string m_name;
        public Vector3 m_position;
        public bool m_publicPosition;
    }

    // Frames of the network itself, not routed calls: a peer's first frame, its player, a peer gone.
    private const string Hello = "ZNet.Hello", PlayerMsg = "ZNet.Player", Leave = "ZNet.Leave";

    /// <summary>How the next ZNet starts (the host sets these): ListenPort >= 0 serves on that loopback port (0: a
    /// free one), ConnectPort > 0 joins the server there; otherwise a single process that is its own server.</summary>
    public static int ListenPort = -1, ConnectPort;
    public static string ServerHost = "127.0.0.1";

    public static ZNet instance;
    private static readonly List<PlayerInfo> s_otherPlayers = new List<PlayerInfo>();
    private static long s_nextUid = 1;

    /// <summary>True: single player or the server.</summary>
    public bool m_isServer = true;
    /// <summary>Connected peers: a server's clients, or a client's server; empty while this process is alone.</summary>
    public List<ZNetPeer> m_peers = new List<ZNetPeer>();
    private long m_uid;
    private TcpListener m_listener;
    private string m_announced;
    private readonly Dictionary<long, PlayerInfo> m_players = new Dictionary<long, PlayerInfo>();
    private readonly ConcurrentQueue<(ZNetPeer peer, (string method, long sender, long target, byte[] data) f)> m_received =
        new ConcurrentQueue<(ZNetPeer, (string, long, long, byte[]))>();

    /// <summary>Another player on the server who shares their position (the host adds them).</summary>
    public static void AddOtherPlayer(string name, Vector3 position)
        => s_otherPlayers.Add(new PlayerInfo { m_name = name, m_position = position, m_publicPosition = true });

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Awake()
    {
        instance = this;
        // Unique between the processes on this machine.
        m_uid = System.Diagnostics.Process.GetCurrentProcess().Id * 1000L + s_nextUid++;
        m_isServer = ConnectPort <= 0;
        new ZRoutedRpc(m_isServer);
        if (ConnectPort > 0) Connect();
        else if (ListenPort >= 0) Listen();
    }

    private void Listen()
    {
        var listener = m_listener = new TcpListener(IPAddress.Loopback, ListenPort);
        listener.Start();
        System.Console.Out.WriteLine("ZNet: server listening on port " + ((IPEndPoint)listener.LocalEndpoint).Port);
        Background(() =>
        {
            while (true)
            {
                var peer = new ZNetPeer { m_stream = listener.AcceptTcpClient().GetStream() };
                Background(() =>
                {
                    var hello = ReadFrame(peer.m_stream);
                    peer.m_uid = hello.sender;
                    Send(peer, Hello, m_uid, peer.m_uid, new byte[0]);
                    m_received.Enqueue((peer, hello));
                    Receive(peer);
                });
            }
        });
    }

    // A client connects (retrying for 5 s while the server starts), says hello and learns the server's id.
    private void Connect()
    {
        // The server listens on IPv4's loopback address.
        IPAddress ip = Array.Find(Dns.GetHostAddresses(ServerHost), a => IPAddress.IsLoopback(a) && a.AddressFamily == AddressFamily.InterNetwork)
            ?? throw new ArgumentException("ZNet: the server host must be a loopback address: " + ServerHost);
        DateTime end = DateTime.Now.AddSeconds(5);
        var server = new ZNetPeer { m_server = true };
        while (server.m_stream == null)
        {
            try
            {
                var c = new TcpClient { NoDelay = true };
                c.Connect(ip, ConnectPort);
                server.m_stream = c.GetStream();
            }
            catch (SocketException) when (DateTime.Now < end) { Thread.Sleep(200); }
            catch (SocketException) { System.Console.Out.WriteLine($"ZNet: no server at {ServerHost}:{ConnectPort}"); return; }
        }
        m_announced = Convert.ToBase64String(LocalPlayer());
        Send(server, Hello, m_uid, 0, LocalPlayer());
        server.m_uid = ReadFrame(server.m_stream).sender;
        m_peers.Add(server);
        System.Console.Out.WriteLine($"ZNet: connected to {ServerHost}:{ConnectPort} as peer {m_uid}, the server is peer {server.m_uid}");
        Background(() => Receive(server));
    }

    // Frames from one peer go to the queue until its connection ends.
    private void Receive(ZNetPeer peer)
    {
        try { while (true) m_received.Enqueue((peer, ReadFrame(peer.m_stream))); }
        finally { m_received.Enqueue((peer, (Leave, peer.m_uid, 0L, new byte[0]))); }
    }

    private static void Background(Action a) => new Thread(() => { try { a(); } catch (Exception) { } }) { IsBackground = true }.Start();

    private void Update()
    {
        // The local player is announced to the peers when it moves; alone, there is nobody to tell.
        byte[] me = null;
        if (m_peers.Count > 0)
        {
            me = LocalPlayer();
            string packed = Convert.ToBase64String(me);
            if (packed != m_announced)
            {
                m_announced = packed;
                foreach (ZNetPeer p in m_peers) Send(p, PlayerMsg, m_uid, 0, me);
            }
        }
        while (m_received.TryDequeue(out var r))
        {
            var (peer, f) = r;
            switch (f.method)
            {
                case Hello:
                    // A client joined the server: it learns who is here, and the others learn of it.
                    m_peers.Add(peer);
                    System.Console.Out.WriteLine($"ZNet: peer {peer.m_uid} joined");
                    Send(peer, PlayerMsg, m_uid, 0, me ?? LocalPlayer());
                    foreach (var kv in m_players) Send(peer, PlayerMsg, kv.Key, 0, Pack(kv.Value));
                    goto case PlayerMsg;
                case PlayerMsg:
                    var pkg = new ZPackage(f.data);
                    m_players[f.sender] = new PlayerInfo { m_name = pkg.ReadString(), m_position = new Vector3(pkg.ReadSingle(), pkg.ReadSingle(), pkg.ReadSingle()), m_publicPosition = true };
                    if (m_isServer) foreach (ZNetPeer p in m_peers) if (p != peer) Send(p, PlayerMsg, f.sender, 0, f.data);
                    break;
                case Leave:
                    m_players.Remove(f.sender);
                    if (f.sender == peer.m_uid && m_peers.Remove(peer)) System.Console.Out.WriteLine($"ZNet: peer {peer.m_uid} left");
                    if (m_isServer) foreach (ZNetPeer p in m_peers) Send(p, Leave, f.sender, 0, f.data);
                    break;
                default:
                    ZRoutedRpc.instance?.Route(f.sender, f.target, f.method, f.data, peer);
                    break;
            }
        }
    }

    private static byte[] Pack(PlayerInfo p)
    {
        var pkg = new ZPackage();
        pkg.Write(p.m_name);
        pkg.Write(p.m_position.x);
        pkg.Write(p.m_position.y);
        pkg.Write(p.m_position.z);
        return pkg.GetArray();
    }

    // The local player's name and position; a dedicated server has none and announces an empty name.
    private static byte[] LocalPlayer()
    {
        Player me = Player.m_localPlayer;
        return Pack(me != null ? new PlayerInfo { m_name = me.GetPlayerName(), m_position = me.transform.position } : new PlayerInfo { m_name = "" });
    }

    internal static void Send(ZNetPeer p, string method, long sender, long target, byte[] data)
    {
        lock (p)
            try { WriteFrame(p.m_stream, method, sender, target, data); }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException) { }   // its Leave is on the way
    }

    /// <summary>Writes one frame: an int length, then method name, sender, target and the call's bytes.</summary>
    public static void WriteFrame(Stream s, string method, long sender, long target, byte[] data)
    {
        var pkg = new ZPackage();
        pkg.Write(method);
        pkg.Write(sender);
        pkg.Write(target);
        pkg.Write(data);
        byte[] b = pkg.GetArray();
        s.Write(BitConverter.GetBytes(b.Length), 0, 4);
        s.Write(b, 0, b.Length);
    }

    /// <summary>Reads one frame; EndOfStreamException once the connection is closed.</summary>
    public static (string method, long sender, long target, byte[] data) ReadFrame(Stream s)
    {
        var r = new BinaryReader(s);   // reads only what is asked, so no bytes of the next frame are taken
        int n = r.ReadInt32();
        byte[] b = r.ReadBytes(n);
        if (b.Length < n) throw new EndOfStreamException();
        var pkg = new ZPackage(b);
        return (pkg.ReadString(), pkg.ReadLong(), pkg.ReadLong(), pkg.ReadByteArray());
    }

    private void OnDestroy()
    {
        m_listener?.Stop();
        foreach (ZNetPeer p in m_peers) p.m_stream.Close();
        if (instance != this) return;
        instance = null;
        ZRoutedRpc.instance = null;
    }

    public bool IsServer() => m_isServer;
    public long GetUID() => m_uid;

    /// <summary>The peer that is the server; null on the server itself.</summary>
    public ZNetPeer GetServerPeer() => m_isServer ? null : m_peers.Find(p => p.m_server);

    /// <summary>Everyone in the world: the local player first, then the others (the connected peers' players).</summary>
    public List<PlayerInfo> GetPlayerList()
    {
        var list = new List<PlayerInfo>();
        Player me = Player.m_localPlayer;
        if (me != null) list.Add(new PlayerInfo { m_name = me.GetPlayerName(), m_position = me.transform.position, m_publicPosition = true });
        list.AddRange(s_otherPlayers);
        foreach (PlayerInfo p in m_players.Values) if (p.m_name != "") list.Add(p);
        return list;
    }
}

public class ZRoutedRpc
{
    public const long Everybody = 0;
    public static ZRoutedRpc instance;

    private readonly bool m_server;
    private readonly Dictionary<string, Action<long, ZPackage>> m_functions = new Dictionary<string, Action<long, ZPackage>>();

    public ZRoutedRpc(bool server)
    {
        m_server = server;
        instance = this;
    }

    public void Register<T>(string name, Action<long, T> f)
        => m_functions[name] = (sender, pkg) => f(sender, (T)ReadParam(pkg, typeof(T)));

    /// <summary>Calls the method on the server.</summary>
    public void InvokeRoutedRPC(string methodName, params object[] parameters)
    {
        long server = m_server ? Self : ZNet.instance?.GetServerPeer()?.m_uid ?? -1;
        InvokeRoutedRPC(server, methodName, parameters);
    }

    /// <summary>Calls the method on one peer (by uid) or on everybody (target 0).</summary>
    public void InvokeRoutedRPC(long targetPeerID, string methodName, params object[] parameters)
    {
        var pkg = new ZPackage();
        foreach (object p in parameters) WriteParam(pkg, p);
        Route(Self, targetPeerID, methodName, pkg.GetArray());
    }

    private static long Self => ZNet.instance != null ? ZNet.instance.GetUID() : 0;

    // The one place calls are delivered: to this process's own handler when it is a target, and on to the peers
    // the call is for. A client sends all of its own calls to the server; the server passes a call on to its
    // target client, or to every client but the one it came from; a client passes on nothing it received.
    internal void Route(long sender, long target, string methodName, byte[] data, ZNetPeer from = null)
    {
        if (target == Everybody || target == Self)
        {
            if (m_functions.TryGetValue(methodName, out var f)) f(sender, new ZPackage(data));
            else System.Console.Out.WriteLine("ZRoutedRpc: no handler for " + methodName);
        }
        ZNet net = ZNet.instance;
        if (target == Self || net == null || from != null && !m_server) return;
        bool sent = false;
        foreach (ZNetPeer p in net.m_peers)
            if (p != from && (target == Everybody || p.m_uid == target || !m_server))
            {
                ZNet.Send(p, methodName, sender, target, data);
                sent = true;
            }
        if (!sent && target != Everybody) System.Console.Out.WriteLine($"ZRoutedRpc: no peer {target} for {methodName}");
    }

    private static void WriteParam(ZPackage pkg, object p)
    {
        switch (p)
        {
            case ZPackage z: pkg.Write(z.GetArray()); break;
            case int i: pkg.Write(i); break;
            case long l: pkg.Write(l); break;
            case float f: pkg.Write(f); break;
            case bool b: pkg.Write(b); break;
            case string s: pkg.Write(s); break;
            case byte[] a: pkg.Write(a); break;
            default: throw new ArgumentException("ZRoutedRpc cannot send a " + (p?.GetType().Name ?? "null"));
        }
    }

    private static object ReadParam(ZPackage pkg, Type t)
    {
        if (t == typeof(ZPackage)) return new ZPackage(pkg.ReadByteArray());
        if (t == typeof(int)) return pkg.ReadInt();
        if (t == typeof(long)) return pkg.ReadLong();
        if (t == typeof(float)) return pkg.ReadSingle();
        if (t == typeof(bool)) return pkg.ReadBool();
        if (t == typeof(string)) return pkg.ReadString();
        if (t == typeof(byte[])) return pkg.ReadByteArray();
        throw new ArgumentException("ZRoutedRpc cannot receive a " + t.Name);
    }
}

/// <summary>A byte buffer written and read in the same order.</summary>
public class ZPackage
{
    private readonly MemoryStream m_stream;
    private readonly BinaryWriter m_writer;
    private readonly BinaryReader m_reader;

    public ZPackage() : this(new byte[0]) { }

    public ZPackage(byte[] data)
    {
        m_stream = new MemoryStream();
        m_stream.Write(data, 0, data.Length);
        m_stream.Position = 0;
        m_writer = new BinaryWriter(m_stream);
        m_reader = new BinaryReader(m_stream);
    }

    public void Write(int v) => m_writer.Write(v);
    public void Write(long v) => m_writer.Write(v);
    public void Write(float v) => m_writer.Write(v);
    public void Write(bool v) => m_writer.Write(v);
    public void Write(string v) => m_writer.Write(v ?? "");

    public void Write(byte[] v)
    {
        m_writer.Write(v.Length);
        m_writer.Write(v);
    }

    public int ReadInt() => m_reader.ReadInt32();
    public long ReadLong() => m_reader.ReadInt64();
    public float ReadSingle() => m_reader.ReadSingle();
    public bool ReadBool() => m_reader.ReadBoolean();
    public string ReadString() => m_reader.ReadString();
    public byte[] ReadByteArray() => m_reader.ReadBytes(m_reader.ReadInt32());

    public byte[] GetArray()
    {
        m_writer.Flush();
        return m_stream.ToArray();
    }
}
