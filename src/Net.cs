/*
 * Keeps a world's location table, found-location keys and crossed-location marks in step between a
 * server and its clients over routed RPCs. A client's Request asks the server, which replies with
 * the location list split into chunks of up to 1500 entries, each with its own name table, and
 * then sends the full found and crossed sets. OnData rebuilds the list from the chunks in static
 * fields and hands the finished list to LocationStore. Found and crossed changes go from client to
 * server, and the server rebroadcasts to everyone only what its stores accepted. Tick drives
 * retries and the no-server-mod timeout, and Register must run once for each ZRoutedRpc instance,
 * which the Harmony patches do on Game start and ZNet Awake.
 */
using System.Collections.Generic;
using HarmonyLib;
using UnityEngine;

namespace WorldAtlas
{
    // Sends the server's location table to a requesting client as several routed
    // RPCs, plus a periodic check that retries while the server still holds no locations.
    internal static class AtlasNet
    {
        private const string RpcRequest = "WorldAtlas_Request";
        private const string RpcData = "WorldAtlas_Data";
        private const string RpcFound = "WorldAtlas_Found";
        private const string RpcFoundSync = "WorldAtlas_FoundSync";
        private const string RpcCross = "WorldAtlas_Cross";
        private const string RpcCrossSync = "WorldAtlas_CrossSync";
        /// <summary>
        /// Every package starts with this value, and any receiver that reads a different value
        /// drops the package.
        /// </summary>
        private const int Proto = 1;
        /// <summary>
        /// Maximum entries per data chunk, and also the limit OnData puts on a chunk's name count;
        /// that limit holds because a chunk cannot have more distinct names than entries.
        /// </summary>
        private const int ChunkSize = 1500;
        /// <summary>
        /// Seconds a client waits with no chunk received before it decides the server has no
        /// handler.
        /// </summary>
        private const float Timeout = 10f;

        /// <summary>
        /// Client-side rebuild buffer: null between transfers, and created on chunk 0 or when a
        /// chunk arrives with no buffer.
        /// </summary>
        private static List<KeyValuePair<string, Vector3>> _incoming;
        private static int _chunksGot;
        private static int _chunksTotal;
        /// <summary>
        /// Remembers which ZRoutedRpc got the handlers, so repeated Register calls on the same
        /// instance do nothing and a new instance after a reconnect gets them again.
        /// </summary>
        private static ZRoutedRpc _registeredOn;

        public static void Register()
        {
            if (ZRoutedRpc.instance == null || _registeredOn == ZRoutedRpc.instance) return;
            _registeredOn = ZRoutedRpc.instance;
            ZRoutedRpc.instance.Register<ZPackage>(RpcRequest, OnRequest);
            ZRoutedRpc.instance.Register<ZPackage>(RpcData, OnData);
            ZRoutedRpc.instance.Register<ZPackage>(RpcFound, OnFound);
            ZRoutedRpc.instance.Register<ZPackage>(RpcFoundSync, OnFoundSync);
            ZRoutedRpc.instance.Register<ZPackage>(RpcCross, OnCross);
            ZRoutedRpc.instance.Register<ZPackage>(RpcCrossSync, OnCrossSync);
        }

        /// <summary>
        /// Idle triggers the first request. While Loading, a server re-reads its zone system every
        /// 2 seconds, and a client with zero chunks after 10 seconds is marked NoServerMod.
        /// Example: a request at t=5 with nothing back flips the status once Time.time passes 15. A
        /// client that got even one chunk never times out here.
        /// </summary>
        public static void Tick()
        {
            if (ZNet.instance == null) return;
            if (LocationStore.Status == LocationStore.State.Idle) Request();

            if (LocationStore.Status == LocationStore.State.Loading && LocationStore.RequestTime >= 0f)
            {
                if (ZNet.instance.IsServer())
                {
                    // a server with no locations keeps retrying until zones load
                    if (Time.time - LocationStore.RequestTime > 2f) Request();
                }
                else if (Time.time - LocationStore.RequestTime > Timeout && _chunksGot == 0)
                {
                    LocationStore.Status = LocationStore.State.NoServerMod;
                }
            }
        }

        /// <summary>
        /// On a server, Set is called only for a non-empty list, so an empty world stays Loading
        /// and Tick keeps retrying. On a client, the rebuild state is reset before sending, so
        /// chunks counted in an earlier transfer don't add up.
        /// </summary>
        public static void Request()
        {
            if (ZNet.instance == null) return;
            LocationStore.Status = LocationStore.State.Loading;
            LocationStore.RequestTime = Time.time;

            if (ZNet.instance.IsServer())
            {
                var locations = LocationStore.ReadFromZoneSystem();
                if (locations != null && locations.Count > 0) LocationStore.Set(locations);
                return;
            }

            if (ZRoutedRpc.instance == null) return;
            _incoming = null;
            _chunksGot = 0;
            _chunksTotal = 0;

            var pkg = new ZPackage();
            pkg.Write(Proto);
            var peer = ZNet.instance.GetServerPeer();
            // Sends straight to the server peer when it is known, and otherwise falls back to the
            // untargeted routed call.
            if (peer != null) ZRoutedRpc.instance.InvokeRoutedRPC(peer.m_uid, RpcRequest, pkg);
            else ZRoutedRpc.instance.InvokeRoutedRPC(RpcRequest, pkg);
        }

        /// <summary>
        /// Server only. Example: 3200 locations give total = ceil(3200/1500) = 3, with chunks
        /// covering 0-1499, 1500-2999 and 3000-3199 (200 entries). An empty list still yields one
        /// chunk with zero entries, so the client can finish its transfer.
        /// </summary>
        private static void OnRequest(long sender, ZPackage req)
        {
            if (ZNet.instance == null || !ZNet.instance.IsServer()) return;
            var locations = LocationStore.ReadFromZoneSystem();
            if (locations == null) locations = new List<KeyValuePair<string, Vector3>>();
            int total = Mathf.Max(1, Mathf.CeilToInt(locations.Count / (float)ChunkSize));

            for (int c = 0; c < total; c++)
            {
                int start = c * ChunkSize;
                int end = Mathf.Min(locations.Count, start + ChunkSize);

                // per-chunk name lookup
                var names = new List<string>();
                // Each name is written once per chunk, and entries point to it by position; a
                // chunk of 1500 entries sharing 12 names writes 12 strings plus 1500 indices.
                var index = new Dictionary<string, int>();
                for (int i = start; i < end; i++)
                    if (!index.ContainsKey(locations[i].Key))
                    {
                        index[locations[i].Key] = names.Count;
                        names.Add(locations[i].Key);
                    }

                var pkg = new ZPackage();
                pkg.Write(Proto);
                pkg.Write(c);
                pkg.Write(total);
                pkg.Write(names.Count);
                foreach (var n in names) pkg.Write(n);
                // Layout: proto, chunk index, total, name count, names, entry count, then a name
                // index and x, y, z for each entry. OnData reads them in exactly this order.
                pkg.Write(end - start);
                for (int i = start; i < end; i++)
                {
                    pkg.Write(index[locations[i].Key]);
                    pkg.Write(locations[i].Value.x);
                    pkg.Write(locations[i].Value.y);
                    pkg.Write(locations[i].Value.z);
                }
                ZRoutedRpc.instance.InvokeRoutedRPC(sender, RpcData, pkg);
            }
            Plugin.Log("Sent " + locations.Count + " locations in " + total + " part(s)");
            // After the location chunks, only the requester also gets the whole found set and a
            // full crossed sync.
            SendFoundTo(sender, FoundStore.All);
            SendCrossTo(sender, ToChanges(CrossStore.All), true);
        }

        /// <summary>
        /// Turns a set of crossed keys into change pairs all marked true, the shape PackCross and
        /// CrossStore.Apply take.
        /// </summary>
        private static List<KeyValuePair<string, bool>> ToChanges(IEnumerable<string> keys)
        {
            var list = new List<KeyValuePair<string, bool>>();
            foreach (var k in keys) list.Add(new KeyValuePair<string, bool>(k, true));
            return list;
        }

        // ---- mark crossed: shared via the server so everyone sees the same set ----
        public static void SendCrossed(List<KeyValuePair<string, bool>> changes)
        {
            // An empty list returns early. A server broadcasts the changes directly as partial
            // syncs, while a client sends them to the server, and OnCross decides what is
            // rebroadcast.
            if (ZNet.instance == null || ZRoutedRpc.instance == null || changes.Count == 0) return;
            if (ZNet.instance.IsServer()) { SendCrossTo(0, changes, false); return; }

            var pkg = PackCross(changes, false);
            var peer = ZNet.instance.GetServerPeer();
            if (peer != null) ZRoutedRpc.instance.InvokeRoutedRPC(peer.m_uid, RpcCross, pkg);
            else ZRoutedRpc.instance.InvokeRoutedRPC(RpcCross, pkg);
        }

        /// <summary>
        /// A full sync goes out as one package whatever its size. Partial updates are split into
        /// packages of at most 2000 pairs, so 4500 changes become 2000, 2000 and 500. Target 0 is
        /// what the server uses here for rebroadcasts.
        /// </summary>
        private static void SendCrossTo(long target, List<KeyValuePair<string, bool>> changes, bool full)
        {
            if (full) { ZRoutedRpc.instance.InvokeRoutedRPC(target, RpcCrossSync, PackCross(changes, true)); return; }
            for (int i = 0; i < changes.Count; i += 2000)
                ZRoutedRpc.instance.InvokeRoutedRPC(target, RpcCrossSync,
                    PackCross(changes.GetRange(i, Mathf.Min(2000, changes.Count - i)), false));
        }

        /// <summary>
        /// Layout: proto, full flag, count, then a key and a crossed bool for each pair;
        /// UnpackCross reads the same order.
        /// </summary>
        private static ZPackage PackCross(List<KeyValuePair<string, bool>> changes, bool full)
        {
            var pkg = new ZPackage();
            pkg.Write(Proto);
            pkg.Write(full);
            pkg.Write(changes.Count);
            foreach (var c in changes)
            {
                pkg.Write(c.Key);
                pkg.Write(c.Value);
            }
            return pkg;
        }

        private static List<KeyValuePair<string, bool>> UnpackCross(ZPackage pkg, out bool full)
        {
            full = false;
            var list = new List<KeyValuePair<string, bool>>();
            // A protocol mismatch yields an empty list with full left false, so callers apply
            // nothing.
            if (pkg.ReadInt() != Proto) return list;
            full = pkg.ReadBool();
            int count = pkg.ReadInt();
            for (int i = 0; i < count; i++)
            {
                string key = pkg.ReadString();
                bool crossed = pkg.ReadBool();
                list.Add(new KeyValuePair<string, bool>(key, crossed));
            }
            return list;
        }

        /// <summary>
        /// Server only. Client changes are applied as non-full, and only the pairs that Apply
        /// returns are rebroadcast. Errors from a malformed package are logged rather than escaping
        /// the handler.
        /// </summary>
        private static void OnCross(long sender, ZPackage pkg)
        {
            if (ZNet.instance == null || !ZNet.instance.IsServer()) return;
            try
            {
                var applied = CrossStore.Apply(UnpackCross(pkg, out _), false);
                if (applied.Count > 0) SendCrossTo(0, applied, false);
            }
            catch (System.Exception e) { Plugin.LogError("Cross from client: " + e.Message); }
        }

        private static void OnCrossSync(long sender, ZPackage pkg)
        {
            // Clients only. The full flag reaches Apply only when Plugin.ShareCrossed.Value is
            // true; otherwise even a full sync is applied with false.
            if (ZNet.instance != null && ZNet.instance.IsServer()) return;
            try
            {
                var changes = UnpackCross(pkg, out bool full);
                CrossStore.Apply(changes, full && Plugin.ShareCrossed.Value);
            }
            catch (System.Exception e) { Plugin.LogError("Cross sync: " + e.Message); }
        }

        // ---- found locations: shared via the server so everyone stays in sync ----

        public static void SendFound(List<string> keys)
        {
            // Same routing as SendCrossed: a server broadcasts at once, and a client sends its
            // keys to the server for filtering in OnFound.
            if (ZNet.instance == null || ZRoutedRpc.instance == null || keys.Count == 0) return;
            if (ZNet.instance.IsServer()) { SendFoundTo(0, keys); return; }

            var pkg = Pack(keys);
            var peer = ZNet.instance.GetServerPeer();
            if (peer != null) ZRoutedRpc.instance.InvokeRoutedRPC(peer.m_uid, RpcFound, pkg);
            else ZRoutedRpc.instance.InvokeRoutedRPC(RpcFound, pkg);
        }

        /// <summary>
        /// Copies the keys into a list so any enumerable can be sliced into packages of at most
        /// 2000. An empty set sends nothing.
        /// </summary>
        private static void SendFoundTo(long target, IEnumerable<string> keys)
        {
            var list = new List<string>(keys);
            for (int i = 0; i < list.Count; i += 2000)
                ZRoutedRpc.instance.InvokeRoutedRPC(target, RpcFoundSync,
                    Pack(list.GetRange(i, Mathf.Min(2000, list.Count - i))));
        }

        /// <summary>
        /// Layout: proto, count, then the keys, the order Unpack reads.
        /// </summary>
        private static ZPackage Pack(List<string> keys)
        {
            var pkg = new ZPackage();
            pkg.Write(Proto);
            pkg.Write(keys.Count);
            foreach (var k in keys) pkg.Write(k);
            return pkg;
        }

        private static List<string> Unpack(ZPackage pkg)
        {
            var list = new List<string>();
            if (pkg.ReadInt() != Proto) return list;
            int count = pkg.ReadInt();
            for (int i = 0; i < count; i++) list.Add(pkg.ReadString());
            return list;
        }

        /// <summary>
        /// Server only. Only keys that AddMany reports as newly added are rebroadcast, so repeats
        /// from clients are not echoed.
        /// </summary>
        private static void OnFound(long sender, ZPackage pkg)
        {
            if (ZNet.instance == null || !ZNet.instance.IsServer()) return;
            try
            {
                var added = FoundStore.AddMany(Unpack(pkg));
                if (added.Count > 0) SendFoundTo(0, added);
            }
            catch (System.Exception e) { Plugin.LogError("Found from client: " + e.Message); }
        }

        /// <summary>
        /// Unlike OnCrossSync this has no server check, and every key in a valid package is passed
        /// to AddMany.
        /// </summary>
        private static void OnFoundSync(long sender, ZPackage pkg)
        {
            try { FoundStore.AddMany(Unpack(pkg)); }
            catch (System.Exception e) { Plugin.LogError("Found sync: " + e.Message); }
        }

        /// <summary>
        /// Client only. Runs once per chunk and builds up _incoming until the chunk count reaches
        /// the total.
        /// </summary>
        private static void OnData(long sender, ZPackage pkg)
        {
            if (ZNet.instance == null || ZNet.instance.IsServer()) return;
            try
            {
                if (pkg.ReadInt() != Proto) return;
                int index = pkg.ReadInt();
                int total = pkg.ReadInt();
                // Chunk 0 starts a fresh buffer, as does any chunk arriving after a finished
                // transfer has set the buffer to null.
                if (index == 0 || _incoming == null)
                {
                    _incoming = new List<KeyValuePair<string, Vector3>>();
                    _chunksGot = 0;
                }
                _chunksTotal = total;
                int nameCount = pkg.ReadInt();
                // A name count outside 0..ChunkSize drops the chunk before it is counted.
                if (nameCount < 0 || nameCount > ChunkSize) return;
                var names = new string[nameCount];
                for (int i = 0; i < nameCount; i++) names[i] = pkg.ReadString();
                int count = pkg.ReadInt();
                for (int i = 0; i < count; i++)
                {
                    int nameIndex = pkg.ReadInt();
                    float x = pkg.ReadSingle(), y = pkg.ReadSingle(), z = pkg.ReadSingle();
                    // Entries whose index falls outside this chunk's name table are still read,
                    // which keeps the package aligned, but they are skipped.
                    if (nameIndex >= 0 && nameIndex < names.Length)
                        _incoming.Add(new KeyValuePair<string, Vector3>(names[nameIndex], new Vector3(x, y, z)));
                }
                _chunksGot++;
                // Completion is by count, not by which indices came: with a total of 3, any three
                // chunks finish the list, and the buffer is then released.
                if (_chunksGot >= _chunksTotal)
                {
                    LocationStore.Set(_incoming);
                    _incoming = null;
                }
            }
            catch (System.Exception e) { Plugin.LogError("Bad location data: " + e.Message); }
        }
    }

    /// <summary>
    /// Registers at game start as well; Register ignores a repeat on the same instance.
    /// </summary>
    [HarmonyPatch(typeof(Game), "Start")]
    static class GameStartPatch
    {
        static void Prefix() { AtlasNet.Register(); }
    }

    /// <summary>
    /// Runs on every ZNet Awake, so each connection starts with empty found and crossed sets that
    /// the server's sync then fills.
    /// </summary>
    [HarmonyPatch(typeof(ZNet), "Awake")]
    static class ZNetAwakeClearStoresPatch
    {
        // found markers are per world, and the shared list belongs to one server
        static void Postfix() { FoundStore.Clear(); CrossStore.Clear(); }
    }

    [HarmonyPatch(typeof(ZNet), "Awake")]
    static class ZNetAwakePatch
    {
        // fresh network stack for this connection: re-arm routed RPCs, drop stale data
        static void Postfix()
        {
            LocationStore.Clear();
            Icons.Clear();
            // Register returns without effect when ZRoutedRpc.instance is null or already has the
            // handlers, so calling it here and on Game start doesn't register twice.
            AtlasNet.Register();
        }
    }
}
