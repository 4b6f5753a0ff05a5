// Issue 5: server and clients as host processes on loopback (A3, A10, A11), the test process being one client;
// AtlasNet's error paths against a fake server.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

namespace WorldAtlas.Tests;

public class NetTests : IDisposable
{
    /// <summary>
    /// Each location line gives a prefab and x y z; finds and crosses are later keyed as "x_z", for
    /// example "900_700".
    /// </summary>
    const string Seed = "seed NetWorld 777\n", Locs = "loc Crypt2 900 34 700\nloc Crypt3 -1100 36 1250\nloc GDKing 1850 40 950\n";
    /// <summary>
    /// Each process folder is this prefix plus its start index, so the first process, the server,
    /// always uses _dir + "0".
    /// </summary>
    readonly string _dir = Path.Combine(Path.GetTempPath(), "wanet-" + Guid.NewGuid().ToString("N") + "-");
    readonly List<Proc> _procs = new List<Proc>();

    // A host process in its own folder; commands go to P.StandardInput.
    // A host process in its own folder; commands go to P.StandardInput.
    sealed class Proc
    {
        public Process P;
        public string Dir;
        /// <summary>
        /// Filled from the output thread; every read and write locks it.
        /// </summary>
        public readonly StringBuilder Out = new StringBuilder();

        // The pattern's first group once printed (up to 10 s).
        public string Match(string pattern)
        {
            Func<Match> m = () => { lock (Out) return Regex.Match(Out.ToString(), pattern); };
            // Polls every 50 ms, 200 times (10 s); on no match, group 1 is an empty string, which
            // then makes int.Parse in Server throw.
            for (int i = 0; i < 200 && !m().Success; i++) Thread.Sleep(50);
            return m().Groups[1].Value;
        }

        public bool Has(string store, string key)
        {
            string f = Path.Combine(Dir, "config", "WorldAtlas", store, MapRenderer.WorldFileId() + ".txt");
            // The key must equal a whole line of the store file named after the world.
            return File.Exists(f) && File.ReadAllLines(f).Contains(key);
        }
    }

    Proc Start(string world, string args)
    {
        var p = new Proc { Dir = _dir + _procs.Count };
        Directory.CreateDirectory(p.Dir);
        File.WriteAllText(Path.Combine(p.Dir, "world.txt"), Seed + world);
        // The host runs under mono from the test's own output folder, with world and config paths
        // relative to the process folder.
        p.P = Process.Start(new ProcessStartInfo("mono", $"\"{Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Host.exe")}\" --world world.txt --config config {args}")
            { WorkingDirectory = p.Dir, UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true });
        p.P.OutputDataReceived += (_, e) => { lock (p.Out) p.Out.AppendLine(e.Data); };
        // Output is read asynchronously so the child never blocks on a full pipe.
        p.P.BeginOutputReadLine();
        _procs.Add(p);
        return p;
    }

    // _procs[0], a dedicated server (no local player).
    int Server(string world, string args = "") => int.Parse(Start(world, "--listen 0 " + args).Match(@"listening on port (\d+)"));
    Proc Bob(int port) => Start("player Bob 50 50\n", "--connect " + port);

    static TestHost Client(int port)
    {
        // ConnectPort is static and must be set before the TestHost is created so that the host
        // connects as a client.
        ZNet.ConnectPort = port;
        return new TestHost(Seed + "player Ann 0 0\n");
    }

    static void Until(TestHost t, Func<bool> done)
    {
        // Waits up to 80 × 100 ms of host time, then asserts, so a timeout fails with the
        // condition false.
        for (int i = 0; i < 80 && !done(); i++) t.Run("wait 100");
        Assert.True(done());
    }

    static bool Ready => LocationStore.Status == LocationStore.State.Ready;
    /// <summary>
    /// Compares x exactly, so only the position last announced matches.
    /// </summary>
    static bool SeesBob(float x) => ZNet.instance.GetPlayerList().Any(p => p.m_name == "Bob" && p.m_position.x == x);

    public void Dispose()
    {
        // Resets the static port so later hosts in the same process do not connect.
        ZNet.ConnectPort = 0;
        foreach (Proc p in _procs)
        {
            if (!p.P.HasExited) p.P.Kill();
            p.P.WaitForExit();
        }
    }

    [Fact]
    public void A3_ClientAssemblesSeveralChunks()
    {
        var sb = new StringBuilder();
        // 3200 locations on an 80 × 40 grid, 100 m apart, cycling three prefabs.
        for (int i = 0; i < 3200; i++) sb.Append($"loc {new[] { "Crypt2", "GDKing", "MyMod_Tower" }[i % 3]} {i % 80 * 100 - 4000} 30 {i / 80 * 100 - 2000}\n");
        using var t = Client(Server(sb.ToString()));
        Assert.False(ZNet.instance.IsServer());
        // The server's peer uid divided by 1000 equals the server process id.
        Assert.Equal(_procs[0].P.Id, ZNet.instance.GetServerPeer().m_uid / 1000);
        Until(t, () => Ready);
        // The server reports how many parts the 3200 locations were split into, and it must be 3.
        Assert.Equal("3", _procs[0].Match(@"Sent 3200 locations in (\d+) part"));
        Assert.Equal(3200, LocationStore.All.Count);
        Until(t, () => Minimap.instance.m_pins.Count == 3200);
        t.Run("key F9");
        // Indices with i % 3 == 0 run 0..3198, which is 1067 locations, and that count is shown in
        // the listing.
        Assert.True(t.Drawn("1067"));
    }

    [Fact]
    public void A3_NoServerModAfterTenSeconds()
    {
        using var t = Client(Server(Locs, "--no-plugin"));
        t.Run("frames 200");
        var before = LocationStore.Status;
        t.Run("frames 200");
        // Still Loading after the first 200 frames, NoServerMod after 200 more.
        Assert.Equal((LocationStore.State.Loading, LocationStore.State.NoServerMod), (before, LocationStore.Status));
        // The server without the plugin logs the request name it has no handler for.
        Assert.Equal("WorldAtlas_Request", _procs[0].Match(@"no handler for (\w+)"));
    }

    [Fact]
    public void A10_FoundReachesServerAndOtherClient()
    {
        int port = Server(Locs);
        Proc bob = Bob(port);
        // Waits until this client has its three locations before the test process connects.
        bob.Match("(Locations: 3)");
        using var t = Client(port);
        Until(t, () => Ready && SeesBob(50));
        // Walking onto the crypt at (900, 700) records a find that must reach the server and the
        // other client.
        t.Run("walk 900 700");
        Until(t, () => _procs[0].Has("found", "900_700") && bob.Has("found", "900_700"));
        // Players are announced as they move.
        bob.P.StandardInput.WriteLine("walk 300 400");
        Until(t, () => SeesBob(300));
        // ShareWithServer off: the find stays here.
        Plugin.ShareFound.Value = false;
        // The wait gives a shared find time to arrive, so the negative check below means
        // something.
        t.Run("walk -1100 1250", "wait 1000");
        Assert.True(FoundStore.Has("-1100_1250"));
        Assert.False(_procs[0].Has("found", "-1100_1250") || bob.Has("found", "-1100_1250"));
    }

    [Fact]
    public void A11_CrossReachesServerAndClientsAndALaterOne()
    {
        int port = Server(Locs);
        using var t = Client(port);
        Until(t, () => Ready);
        t.Run("walk 900 700");
        // A left click on the location's pin on the large map.
        void Cross(string xz)
        {
            // Reads the "pins" listing for the pin whose coordinates match, whatever the spacing,
            // and takes its on-screen point.
            var m = Regex.Match(t.Run("map large", "pins"), $@"\s{xz.Replace(" ", @"\s+")}\s+shown at (\d+ \d+)");
            t.Run($"click {m.Groups[1].Value}");
        }
        Cross("900 700");
        Assert.Contains("900_700", CrossStore.All);
        Until(t, () => _procs[0].Has("crossed", "900_700"));
        // A later client gets the whole set; a removal reaches it.
        Proc bob = Bob(port);
        Until(t, () => bob.Has("crossed", "900_700"));
        // Crossing the same pin again removes the cross, and the removal reaches the server and
        // the later client.
        Cross("900 700");
        Until(t, () => !_procs[0].Has("crossed", "900_700") && !bob.Has("crossed", "900_700"));
        // ShareWithServer off: the cross stays here, also after the server's set on a new connection.
        Plugin.ShareCrossed.Value = false;
        Cross("1850 950");
        t.Run("wait 1000");
        Assert.False(_procs[0].Has("crossed", "1850_950"));
        // A new connection starts with empty found and crossed sets.
        UnityEngine.Object.Destroy(ZNet.instance.gameObject);
        t.Run("frames 1");
        new GameObject("_GameMain").AddComponent<ZNet>();
        Assert.Equal((0, 0), (FoundStore.Count, CrossStore.Count));
        Until(t, () => Ready);
        t.Run("wait 500");
        // After reconnecting, only the local cross at 1850 950 remains, because the server's set
        // no longer holds 900_700.
        Assert.Equal(new[] { "1850_950" }, CrossStore.All);
    }

    [Fact]
    public void A10_A11_RestartedServerSendsTheSetsItsFilesHold()
    {
        // The server's and the client's config folders as an earlier session left them.
        void Save(string dir, string store, string key)
        {
            Directory.CreateDirectory(Path.Combine(dir, "config", "WorldAtlas", store));
            // The file name is the world id this seed yields, as WorldFileId uses in Proc.Has.
            File.WriteAllText(Path.Combine(dir, "config", "WorldAtlas", store, "NetWorld_777_1.txt"), key + "\n");
        }
        // _dir + "0" is the folder the next started process, the server, will use.
        Save(_dir + "0", "found", "-1100_1250");
        Save(_dir + "0", "crossed", "900_700");
        Save(_dir + "ann", "crossed", "900_700");
        ZNet.ConnectPort = Server(Locs);
        using var t = new TestHost(Seed + "player Ann 0 0\n", null, _dir + "ann");
        Until(t, () => Ready && FoundStore.Has("-1100_1250"));
        t.Run("wait 500");
        // The server's cross is merged without duplication: the client's set and file each hold
        // 900_700 once.
        Assert.Equal(new[] { "900_700" }, CrossStore.All);
        Assert.Equal(new[] { "900_700" }, File.ReadAllLines(Path.Combine(_dir + "ann", "config", "WorldAtlas", "crossed", "NetWorld_777_1.txt")));
    }

    [Fact]
    public void AtlasNet_IgnoresWrongProtocolAndBadNameIndex()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        Task<Stream> fake = Task.Run(() =>
        {
            Stream st = listener.AcceptTcpClient().GetStream();
            // Answers the client's first frame with a hello back to the sender it named, and
            // returns the stream for the test to drive.
            ZNet.WriteFrame(st, "ZNet.Hello", 5, ZNet.ReadFrame(st).sender, new byte[0]);
            return st;
        });
        using var t = Client(((IPEndPoint)listener.LocalEndpoint).Port);
        Stream s = fake.Result;
        var req = ZNet.ReadFrame(s);   // the client's first call
        // The request's argument is a byte array whose package begins with protocol 1.
        Assert.Equal(("WorldAtlas_Request", 1), (req.method, new ZPackage(new ZPackage(req.data).ReadByteArray()).ReadInt()));
        // A routed call from the fake server, its one ZPackage argument holding the values.
        void Send(string method, params object[] values)
        {
            var p = new ZPackage();
            foreach (object v in values)
                if (v is int i) p.Write(i); else if (v is float f) p.Write(f); else p.Write((string)v);
            var outer = new ZPackage();
            outer.Write(p.GetArray());
            ZNet.WriteFrame(s, method, 5, ZRoutedRpc.Everybody, outer.GetArray());
        }
        // Data: proto, index, total, names, count, then name index, x, y, z a location.
        Send("WorldAtlas_Data", 2, 0, 1, 1, "Crypt2", 1, 0, 900f, 30f, 700f);
        Send("WorldAtlas_FoundSync", 2, 1, "900_700");
        // Only the protocol 1 sync is taken: 1_1 is stored, 900_700 is not.
        Send("WorldAtlas_FoundSync", 1, 1, "1_1");
        t.Run("wait 500");
        Assert.Equal(LocationStore.State.Loading, LocationStore.Status);
        Assert.Equal((false, true), (FoundStore.Has("900_700"), FoundStore.Has("1_1")));
        // Three locations are sent, but name indices 1 and −1 fall outside the single name, so
        // only the crypt at (900, 30, 700) is kept.
        Send("WorldAtlas_Data", 1, 0, 1, 1, "Crypt2", 3, 0, 900f, 30f, 700f, 3, 1f, 1f, 1f, -1, 2f, 2f, 2f);
        Until(t, () => Ready);
        Assert.Equal(new Vector3(900, 30, 700), LocationStore.All.Single().Pos);
        listener.Stop();
    }
}
