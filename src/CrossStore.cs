using System;
using System.Collections.Generic;
using System.IO;

namespace WorldAtlas;

/// The set of locations the player has crossed off, per world - a local to-do list for
/// tracking a pack, kept to one `config/WorldAtlas/crossed/<worldid>.txt` of location
/// keys (the same key space as Found). Unlike Found it is never pruned automatically -
/// crossing things off over time is the whole point.
///
/// The crossed set is applied onto LocationStore.All as a `Crossed` flag, so the pin
/// layers and minimap need no knowledge of this class to draw it - mirroring FoundStore.
internal static class CrossStore
{
    private static readonly HashSet<string> _crossed = new();
    private static string _loadedFor;

    /// Bumped on every change; map views compare it to skip rebuilding every frame.
    public static int Version;

    public static int Count => _crossed.Count;

    /// Every currently-crossed key.
    public static IEnumerable<string> All { get { EnsureLoaded(); return _crossed; } }

    /// Wipes the in-memory set WITHOUT touching the file, so the next lookup reloads
    /// whatever is on disk. Used when nothing is logged in, where there is no world to
    /// filter by - mirroring FoundStore.Clear.
    public static void Clear()
    {
        _crossed.Clear();
        _loadedFor = null;
        Version++;
    }

    /// Stamps LocationStore locations with the crossed flag. Call whenever the set or the
    /// location list changed, mirroring FoundStore.ApplyTo.
    public static void ApplyTo(List<Loc> all)
    {
        EnsureLoaded();
        foreach (var l in all)
            l.Crossed = _crossed.Contains(l.FoundKey);
    }

    /// Merges incoming changes - a full snapshot when `full`, which replaces the whole set;
    /// otherwise each change adds or removes a single key. Returns the changes that took effect.
    public static List<KeyValuePair<string, bool>> Apply(
        List<KeyValuePair<string, bool>> changes, bool full)
    {
        EnsureLoaded();
        var effective = new List<KeyValuePair<string, bool>>();

        if (full)
        {
            var snapshot = new HashSet<string>();
            foreach (var ch in changes)
                if (ch.Value && !string.IsNullOrEmpty(ch.Key)) snapshot.Add(ch.Key);

            // An unchanged snapshot returns an empty list, so nothing is saved, versioned or
            // rebroadcast.
            if (snapshot.SetEquals(_crossed)) return effective;

            _crossed.Clear();
            foreach (var k in snapshot) _crossed.Add(k);
            // A full snapshot reports every incoming entry as effective, not only the keys that
            // differ.
            effective.AddRange(changes);
        }
        else
        {
            foreach (var ch in changes)
            {
                if (string.IsNullOrEmpty(ch.Key)) continue;
                // Add and Remove return false when the key was already in that state, so repeated
                // or duplicate changes are not reported.
                var changed = ch.Value ? _crossed.Add(ch.Key) : _crossed.Remove(ch.Key);
                if (changed) effective.Add(ch);
            }
            if (effective.Count == 0) return effective;
        }

        // Restamps every location, not just the changed ones, so removals clear the flag as well.
        foreach (var l in LocationStore.All)
            l.Crossed = _crossed.Contains(l.FoundKey);
        Version++;
        Save();
        // The game pins only need refreshing when crossed locations are hidden there.
        if (Plugin.HideCrossed.Value) GamePins.ForceRefresh();
        return effective;
    }

    /// Flips crossed state for one location, broadcasting the change when sharing
    /// crossed-off locations is enabled.
    public static void Toggle(Loc loc)
    {
        if (loc == null || string.IsNullOrEmpty(loc.FoundKey)) return;
        // The target state is the inverse of the stamped flag, so it relies on that flag being
        // current.
        var changes = new List<KeyValuePair<string, bool>>{ new(loc.FoundKey, !loc.Crossed) };
        var effective = Apply(changes, full: false);
        if (effective.Count > 0 && Plugin.ShareCrossed.Value) AtlasNet.SendCrossed(effective);
    }

    private static string FileFor(string worldId) => Path.Combine(
        BepInEx.Paths.ConfigPath, "WorldAtlas", "crossed", worldId + ".txt");

    private static void EnsureLoaded()
    {
        var id = MapRenderer.WorldFileId();
        // A null id means no world is open; the current set is kept until one is.
        if (id == null || id == _loadedFor) return;
        _loadedFor = id;
        // Cleared before reading so a missing or unreadable file leaves an empty set for the new
        // world.
        _crossed.Clear();
        try
        {
            var fp = FileFor(id);
            if (File.Exists(fp))
                foreach (var line in File.ReadAllLines(fp))
                {
                    var k = line.Trim();
                    if (k.Length > 0) _crossed.Add(k);
                }
        }
        // A file that cannot be read is not marked loaded: Save leaves it alone, and the next
        // lookup reads it again.
        catch (Exception e) { Plugin.LogError("Crossed list read: " + e.Message); _loadedFor = null; }
        Version++;
    }

    private static void Save()
    {
        // Before any world has loaded there is no file to write to.
        if (_loadedFor == null) return;
        try
        {
            var fp = FileFor(_loadedFor);
            Directory.CreateDirectory(Path.GetDirectoryName(fp));
            File.WriteAllLines(fp, _crossed);
        }
        catch (Exception e) { Plugin.LogError("Crossed list write: " + e.Message); }
    }
}
