using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace WorldAtlas;

/// The set of found locations, per world. A location counts as found once the local
/// player comes within the configured radius of it; new finds are shared when sharing
/// is enabled, and finds received from others are merged in the same way.
///
/// The found set lives in config/WorldAtlas/found/<worldid>.txt, keyed by WorldFileId().
internal static class FoundStore
{
    private static readonly HashSet<string> _found = new();
    private static string _loadedFor;              // world file-id `_found` currently reflects
    private static float _nextScan;

    public static int Version;                     // bumped on any found-set change

    public static int Count => _found.Count;

    /// Wipes the in-memory set WITHOUT touching the file, so the next lookup reloads
    /// whatever is on disk. Used when nothing is logged in.
    public static void Clear()
    {
        _found.Clear();
        _loadedFor = null;
        Version++;
    }

    /// Whether the given key is in the found set.
    public static bool Has(string key) => key != null && _found.Contains(key);

    /// Stamps LocationStore locations with the found flag. Call whenever the found set
    /// or the location list changed.
    public static void ApplyTo(List<Loc> all)
    {
        EnsureLoaded();
        foreach (var l in all) l.Found = _found.Contains(l.FoundKey);
    }

    /// Merges incoming finds; returns only the genuinely new keys.
    public static List<string> AddMany(IEnumerable<string> keys)
    {
        EnsureLoaded();
        var fresh = new List<string>();
        foreach (var k in keys)
            if (!string.IsNullOrEmpty(k) && _found.Add(k)) fresh.Add(k);
        // Nothing new means no version bump, file write or pin refresh.
        if (fresh.Count == 0) return fresh;
        var affected = new HashSet<string>(fresh);
        foreach (var l in LocationStore.All)
            if (!l.Found && affected.Contains(l.FoundKey)) l.Found = true;
        Version++;
        Save();
        GamePins.ForceRefresh();
        return fresh;
    }

    /// Every found key.
    public static IEnumerable<string> All { get { EnsureLoaded(); return _found; } }

    /// Per-frame, throttled; reports the player standing near a not-yet-found location.
    public static void Tick()
    {
        // Scans at most once a second, and only after the location list is Ready.
        if (Time.time < _nextScan || LocationStore.Status != LocationStore.State.Ready) return;
        _nextScan = Time.time + 1f;
        var player = Player.m_localPlayer;
        if (player == null) return;
        var r = Plugin.FoundRadius.Value;
        // The squared radius avoids a square root per location; a radius of 50 gives 2500.
        var r2 = r * r;
        var pp = player.transform.position;

        List<string> nearby = null;
        foreach (var l in LocationStore.All)
        {
            if (l.Found) continue;                 // already found
            // Horizontal distance only; height is ignored.
            var dx = l.Pos.x - pp.x;
            var dz = l.Pos.z - pp.z;
            if (dx * dx + dz * dz > r2) continue;
            (nearby ??= new List<string>()).Add(l.FoundKey);
        }
        if (nearby == null) return;
        var added = AddMany(nearby);
        // Only keys that AddMany reports as new are broadcast.
        if (added.Count > 0 && Plugin.ShareFound.Value) AtlasNet.SendFound(added);
    }

    // ---- persistence (per world) -------------------------------------------------

    private static string FileFor(string worldId) => Path.Combine(
        BepInEx.Paths.ConfigPath, "WorldAtlas", "found", worldId + ".txt");

    /// Reloads the set from disk when the open world changes.
    private static void EnsureLoaded()
    {
        var id = MapRenderer.WorldFileId();
        // A null id means no world is open; the loaded set stays until one is.
        if (id == null || id == _loadedFor) return;
        _loadedFor = id;
        // Cleared first so a missing or unreadable file gives the new world an empty set.
        _found.Clear();
        try
        {
            var fp = FileFor(id);
            if (File.Exists(fp))
                foreach (var line in File.ReadAllLines(fp))
                {
                    var k = line.Trim();
                    // Blank lines are skipped and duplicate lines collapse into one key.
                    if (k.Length > 0) _found.Add(k);
                }
        }
        // A file that cannot be read is not marked loaded: Save leaves it alone, and the next
        // lookup reads it again.
        catch (Exception e) { Plugin.LogError("Found list read: " + e.Message); _loadedFor = null; }
        Version++;
    }

    private static void Save()
    {
        if (_loadedFor == null) return;
        try
        {
            var fp = FileFor(_loadedFor);
            Directory.CreateDirectory(Path.GetDirectoryName(fp));
            // Rewrites the whole set on each change; line order is whatever the HashSet yields.
            File.WriteAllLines(fp, _found);
        }
        catch (Exception e) { Plugin.LogError("Found list write: " + e.Message); }
    }
}
