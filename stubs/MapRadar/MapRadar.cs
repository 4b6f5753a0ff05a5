// Stand-in for the MapRadar mod (an optional mod that puts pins for found resources and mobs on the game's map): its
// plugin with the "show hidden on map" setting, the tracker's pin records, the memory of hidden resource spots and the
// star colours, as WorldAtlas's MapRadarBridge reads them by reflection. RadarTracker.AddSpot is the example host's way
// to report a spot, where the mod would find it in the world.
using System;
using System.Collections.Generic;
using System.Globalization;
using BepInEx;
using BepInEx.Configuration;
using UnityEngine;

namespace MapRadar
{
    [BepInPlugin(GUID, "MapRadar", "1.0.0")]
    public class MapRadarPlugin : BaseUnityPlugin
    {
        public const string GUID = "mapradar";

        private void Awake()
        {
            RadarTracker.Pins.Clear();
            ResourceMemory.Clear();
            ClientSettings.ShowHiddenOnMap = Config.Bind("Client", "ShowHiddenOnMap", false, "Keep the pins of hidden resource spots on the map");
        }

        // Spots reported before the map existed get their pins once it does.
        private void Update() => RadarTracker.MarkResourcesChanged();
    }

    public static class ClientSettings
    {
        public static ConfigEntry<bool> ShowHiddenOnMap;
    }

    /// <summary>What is tracked: Display is the name shown for it.</summary>
    public class TrackType
    {
        public string Display;
    }

    public enum TrackKind { Mob, Resource }

    /// <summary>Resource spots the player chose to hide, by spot key.</summary>
    public static class ResourceMemory
    {
        private static readonly HashSet<string> _hidden = new HashSet<string>();

        public static void Hide(string spotKey) => _hidden.Add(spotKey);
        public static void Unhide(string spotKey) => _hidden.Remove(spotKey);
        public static bool IsHidden(string spotKey) => _hidden.Contains(spotKey);
        internal static void Clear() => _hidden.Clear();
    }

    public static class RadarTracker
    {
        /// <summary>One tracked spot and its pin on the game's map (null while not on the map).</summary>
        public class Entry
        {
            public Minimap.PinData Pin;
            public Sprite Icon;
            public int Stars;
            public int Count;
            public TrackType Type;
            public List<string> SpotKeys;
            public bool Hidden;
            public TrackKind Kind;
            public Vector3 Pos;
        }

        /// <summary>The tracked spots by spot key.</summary>
        public static readonly Dictionary<string, Entry> Pins = new Dictionary<string, Entry>();

        /// <summary>Reports a spot: kind "resource" or "mob", the type's name, where, its stars and how many are there.</summary>
        public static void AddSpot(string kind, string type, Vector3 pos, int stars, int count)
        {
            TrackKind k = kind == "mob" ? TrackKind.Mob : kind == "resource" ? TrackKind.Resource
                : throw new ArgumentException("radar spot kind must be resource or mob, not " + kind);
            string key = string.Format(CultureInfo.InvariantCulture, "{0}:{1}@{2:0},{3:0}", kind, type, pos.x, pos.z);
            if (Pins.TryGetValue(key, out Entry old) && old.Pin != null) Minimap.instance?.RemovePin(old.Pin);
            Pins[key] = new Entry
            {
                Type = new TrackType { Display = type.Replace('_', ' ') }, Kind = k, Pos = pos, Stars = Math.Max(0, stars), Count = Math.Max(1, count),
                SpotKeys = k == TrackKind.Resource ? new List<string> { key } : new List<string>(),
                Icon = StubArt.Make("radar_" + type, k == TrackKind.Mob ? StubArt.Shape.Diamond : StubArt.Shape.Square, StubArt.ColorOf(type)),
            };
            MarkResourcesChanged();
        }

        /// <summary>
        /// Re-reads which spots are hidden: a hidden spot's pin leaves the map unless ShowHiddenOnMap is on, and comes back
        /// when it is unhidden or the setting is turned on.
        /// </summary>
        public static void MarkResourcesChanged()
        {
            bool showHidden = ClientSettings.ShowHiddenOnMap != null && ClientSettings.ShowHiddenOnMap.Value;
            Minimap map = Minimap.instance;
            foreach (Entry e in Pins.Values)
            {
                e.Hidden = e.SpotKeys.Count > 0 && e.SpotKeys.TrueForAll(ResourceMemory.IsHidden);
                bool shown = !e.Hidden || showHidden;
                if (shown && e.Pin == null && map != null)
                {
                    e.Pin = map.AddPin(e.Pos, Minimap.PinType.None, e.Type.Display, false, false);
                    e.Pin.m_icon = e.Icon;
                }
                else if (!shown && e.Pin != null)
                {
                    map?.RemovePin(e.Pin);
                    e.Pin = null;
                }
            }
        }

        /// <summary>The tint of a star level: blue, purple, then red from three stars on; white for none.</summary>
        public static Color StarColor(int stars) => stars <= 0 ? Color.white
            : stars == 1 ? new Color(0.35f, 0.7f, 1f) : stars == 2 ? new Color(0.7f, 0.4f, 1f) : new Color(1f, 0.25f, 0.35f);
    }
}
