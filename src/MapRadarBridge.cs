/*
 * Reads another plugin's radar pins by reflection, exposes them per Minimap.PinData, and hides or
 * unhides them through that plugin's own static methods. Init runs once: it finds the plugin among
 * BepInEx's loaded plugins, caches field and method handles, and registers an atlas toggle for the
 * plugin's show-hidden setting. Available triggers Init lazily. Get rebuilds a pin-to-Info map at
 * most once per frame and looks up the pin object. ToggleHidden calls hide or unhide for each spot
 * key and then asks the tracker to refresh. A reflection failure during Init or a rebuild leaves
 * the bridge unavailable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using BepInEx.Bootstrap;
using BepInEx.Configuration;
using UnityEngine;

namespace WorldAtlas;

// Bridge to MapRadar: it keeps its own map pins as Minimap.PinData records.
// We read those records (icon, stars, count, display name, hidden state) so our
// map can show them, and hide / unhide them through MapRadar's own mechanism
// (ResourceMemory.Hide / Unhide).
// Reflection on purpose: MapRadar is optional and its private fields have no
// other stable access route.
internal static class MapRadarBridge
{
    /// <summary>
    /// Snapshot of one radar entry. New instances are made on each rebuild, so a reference kept
    /// across frames does not see later changes.
    /// </summary>
    public class Info
    {
        public Sprite Icon;
        public int Stars;
        public int Count;
        public string Display;
        public bool Hidden;
        public bool IsMob;
        public List<string> SpotKeys;
        /// <summary>
        /// Color.clear when the entry has no stars.
        /// </summary>
        public Color StarColor;
    }

    /// <summary>
    /// Set on the first Init attempt, whether or not it succeeds; _ok says whether the bridge can
    /// be used.
    /// </summary>
    static bool _init;

    static bool _ok;
    static IDictionary _pins;
    static FieldInfo _fPins;
    static FieldInfo _ePin, _eIcon, _eStars, _eCount, _eType, _eSpotKeys, _eHidden, _eKind;
    static FieldInfo _tDisplay;
    static MethodInfo _mHide, _mUnhide, _mMarkChanged, _mStarColor;
    static ConfigEntry<bool> _showHidden;
    /// <summary>
    /// Keyed by the pin objects the radar entries hold, so Get only matches pins taken from those
    /// entries.
    /// </summary>
    static readonly Dictionary<Minimap.PinData, Info> _byPin = new();

    /// <summary>
    /// Starts at -1 so the first Get always rebuilds.
    /// </summary>
    static int _builtFrame = -1;

    public static bool Available
    {
        get
        {
            Init();
            return _ok;
        }
    }

    public static void Init()
    {
        // The flag is set before the work, so a failed setup is not retried on later calls.
        if (_init) return;
        _init = true;
        try
        {
            Assembly asm = null;
            foreach (var kv in Chainloader.PluginInfos)
            {
                BepInEx.BaseUnityPlugin p = kv.Value?.Instance;
                // The plugin is found by full type name; entries with no instance are skipped.
                if (p != null && p.GetType().FullName == "MapRadar.MapRadarPlugin")
                {
                    asm = p.GetType().Assembly;
                    break;
                }
            }

            // Without the plugin, _ok stays false and the bridge stays silent.
            if (asm == null) return;
            var tracker = asm.GetType("MapRadar.RadarTracker");
            var entry = asm.GetType("MapRadar.RadarTracker+Entry");
            var memory = asm.GetType("MapRadar.ResourceMemory");
            var trackType = asm.GetType("MapRadar.TrackType");
            var settings = asm.GetType("MapRadar.ClientSettings");
            // Only the tracker and entry types are required. Other missing types leave their
            // handles null and the matching Info values at defaults.
            if (tracker == null || entry == null)
            {
                Plugin.LogError("MapRadar found, but its pin data is unknown — showing plain pins");
                return;
            }

            BindingFlags inst = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
            _fPins = tracker.GetField("Pins", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
            _ePin = entry.GetField("Pin", inst);
            _eIcon = entry.GetField("Icon", inst);
            _eStars = entry.GetField("Stars", inst);
            _eCount = entry.GetField("Count", inst);
            _eType = entry.GetField("Type", inst);
            _eSpotKeys = entry.GetField("SpotKeys", inst);
            _eHidden = entry.GetField("Hidden", inst);
            _eKind = entry.GetField("Kind", inst);
            _tDisplay = trackType?.GetField("Display", inst);
            _mHide = memory?.GetMethod("Hide", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static, null,
                new[] { typeof(string) }, null);
            _mUnhide = memory?.GetMethod("Unhide", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static, null,
                new[] { typeof(string) }, null);
            _mMarkChanged = tracker.GetMethod("MarkResourcesChanged",
                BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static, null, Type.EmptyTypes, null);
            _mStarColor = tracker.GetMethod("StarColor",
                BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static, null, new[] { typeof(int) }, null);
            _showHidden = settings?.GetField("ShowHiddenOnMap", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static)
                ?.GetValue(null) as ConfigEntry<bool>;
            // Only the Pins dictionary and each entry's Pin are needed; every other handle is
            // optional.
            _ok = _fPins != null && _ePin != null;
            if (!_ok) return;
            // MapRadar's own show-hidden setting, repeated among the atlas toggles so it can be
            // switched without going back to MapRadar.
            if (_showHidden != null)
                WorldAtlasAPI.AddToggle("mapradar_show_hidden", () => L.T("radar_show_hidden"),
                    () => _showHidden.Value, v => { _showHidden.Value = v; MarkChanged(); });
            Plugin.Log("MapRadar compatibility enabled");
        }
        catch (Exception e)
        {
            _ok = false;
            Plugin.LogError($"MapRadar bridge: {e.Message}");
        }
    }

    // The clicked pin is MapRadar's live Minimap.PinData object (same reference as
    // the vanilla map shows). One rebuild per frame, shared by all open maps.
    public static Info Get(Minimap.PinData pin)
    {
        // Reading Available also runs Init on first use.
        if (!Available || pin == null) return null;
        Rebuild();
        return _byPin.TryGetValue(pin, out Info info) ? info : null;
    }

    static void Rebuild()
    {
        if (_builtFrame == Time.frameCount) return;
        _builtFrame = Time.frameCount;
        // Cleared first, so a failed read leaves no stale entries behind.
        _byPin.Clear();
        try
        {
            _pins = _fPins.GetValue(null) as IDictionary;
            if (_pins == null) return;
            foreach (object entry in _pins.Values)
            {
                if (entry == null) continue;
                var pin = _ePin.GetValue(entry) as Minimap.PinData;
                if (pin == null) continue;
                // Absent fields give Stars 0, Count 1, Hidden false and IsMob false; an entry
                // counts as a mob when its Kind's numeric value is 0. A value of an unexpected
                // type throws and is caught below.
                var info = new Info
                {
                    Icon = _eIcon?.GetValue(entry) as Sprite,
                    Stars = _eStars != null ? (int)_eStars.GetValue(entry) : 0,
                    Count = _eCount != null ? (int)_eCount.GetValue(entry) : 1,
                    Hidden = _eHidden != null && (bool)_eHidden.GetValue(entry),
                    SpotKeys = _eSpotKeys?.GetValue(entry) as List<string>,
                    IsMob = _eKind != null && Convert.ToInt32(_eKind.GetValue(entry)) == 0,
                };
                var type = _eType?.GetValue(entry);
                info.Display = type != null ? _tDisplay?.GetValue(type) as string : null;
                // Falls back to the pin's own name when the track type gives no display name.
                if (string.IsNullOrEmpty(info.Display)) info.Display = pin.m_name;
                info.StarColor = StarColor(info.Stars);
                _byPin[pin] = info;
            }
        }
        catch (Exception e)
        {
            Plugin.LogError($"MapRadar bridge read: {e.Message}");
            // Init is not run again, so after a failed read the bridge stays unavailable for the
            // rest of the session.
            _ok = false;
        }
    }

    static Color StarColor(int stars)
    {
        // Zero or negative stars get no color.
        if (stars <= 0) return Color.clear;
        try
        {
            // The plugin's own color is preferred; if the call fails, the built-in colors below
            // are used.
            if (_mStarColor != null) return (Color)_mStarColor.Invoke(null, new object[] { stars });
        }
        catch
        {
        }

        // 1 star is yellow, 2 is orange, and 3 or more is red.
        switch (stars)
        {
            case 1: return new Color(1f, 0.85f, 0.2f);
            case 2: return new Color(1f, 0.55f, 0.1f);
            default: return new Color(0.9f, 0.2f, 0.15f);
        }
    }

    // Hide / unhide through MapRadar's ResourceMemory.Hide / Unhide on the
    // spot keys of this record. Returns whether it worked.
    public static bool ToggleHidden(Info info, out bool nowHidden)
    {
        nowHidden = false;
        // Mob records and records without spot keys cannot be hidden.
        if (info == null || info.IsMob || info.SpotKeys == null || info.SpotKeys.Count == 0) return false;
        // The direction comes from the snapshot: a hidden record is unhidden, otherwise hidden.
        MethodInfo m = info.Hidden ? _mUnhide : _mHide;
        if (m == null) return false;
        try
        {
            // Loops over a copy, so the loop is not broken if a called method changes SpotKeys.
            foreach (string key in new List<string>(info.SpotKeys)) m.Invoke(null, new object[] { key });
            MarkChanged();
            // The new state is inferred from the snapshot, not reread; the next rebuild shows the
            // actual value.
            nowHidden = !info.Hidden;
            return true;
        }
        catch (Exception e)
        {
            Plugin.LogError($"MapRadar hide: {e.Message}");
            return false;
        }
    }

    static void MarkChanged()
    {
        try
        {
            // Refresh errors are swallowed, so a hide that already ran still counts as done.
            _mMarkChanged?.Invoke(null, null);
        }
        catch
        {
        }
    }
}
