// Stand-in for the game's network: ZNet (this process is its own server for now), its peers and player list,
// ZRoutedRpc (named calls routed to a peer, the server or everybody) and ZPackage (the byte buffer they carry).
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;

public class ZNetPeer
{
    public long m_uid;
    public bool m_server;
}

public class ZNet : MonoBehaviour
{
    public class PlayerInfo
    {
        public string m_name;
        public Vector3 m_position;
        public bool m_publicPosition;
    }

    public static ZNet instance;
    private static readonly List<PlayerInfo> s_otherPlayers = new List<PlayerInfo>();
    private static long s_nextUid = 1;

    /// <summary>True: a single process that is its own server (single player or the server).</summary>
    public bool m_isServer = true;
    /// <summary>Connected peers; empty while this process is alone.</summary>
    public List<ZNetPeer> m_peers = new List<ZNetPeer>();
    private long m_uid;

    /// <summary>Another player on the server who shares their position (the host adds them).</summary>
    public static void AddOtherPlayer(string name, Vector3 position)
        => s_otherPlayers.Add(new PlayerInfo { m_name = name, m_position = position, m_publicPosition = true });

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Awake()
    {
        instance = this;
        m_uid = s_nextUid++;
        new ZRoutedRpc(m_isServer);
    }

    private void OnDestroy()
    {
        if (instance != this) return;
        instance = null;
        ZRoutedRpc.instance = null;
    }

    public bool IsServer() => m_isServer;
    public long GetUID() => m_uid;

    /// <summary>The peer that is the server; null on the server itself.</summary>
    public ZNetPeer GetServerPeer() => m_isServer ? null : m_peers.Find(p => p.m_server);

    /// <summary>Everyone in the world: the local player first, then the others.</summary>
    public List<PlayerInfo> GetPlayerList()
    {
        var list = new List<PlayerInfo>();
        Player me = Player.m_localPlayer;
        if (me != null) list.Add(new PlayerInfo { m_name = me.GetPlayerName(), m_position = me.transform.position, m_publicPosition = true });
        list.AddRange(s_otherPlayers);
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

    // The one place calls are delivered: to this process's own handler when it is a target. Other processes
    // would be reached from here too; in this single process there are none, so calls for them are dropped.
    private void Route(long sender, long target, string methodName, byte[] data)
    {
        if (target == Everybody || target == Self)
        {
            if (m_functions.TryGetValue(methodName, out var f)) f(sender, new ZPackage(data));
            else System.Console.Out.WriteLine("ZRoutedRpc: no handler for " + methodName);
        }
        else System.Console.Out.WriteLine($"ZRoutedRpc: no peer {target} for {methodName}");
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
