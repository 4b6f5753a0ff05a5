using System;
using System.Collections.Generic;

namespace WorldAtlas
{
    /// <summary>
    /// Public hooks for other mods: extra checkboxes in the atlas filter column, an event when the
    /// atlas opens or closes, a chain of handlers for right-clicks on foreign pins, and whether the
    /// MapRadar bridge is active.
    /// </summary>
    public static class WorldAtlasAPI
    {
        /// <summary>One extra checkbox in the atlas filter column.</summary>
        public sealed class ToggleItem
        {
            public string Id;
            public Func<string> Label;
            public Func<bool> Get;
            public Action<bool> Set;
        }

        private static readonly List<ToggleItem> _toggles = new List<ToggleItem>();

        /// <summary>The added toggles, in the order they were first added.</summary>
        public static IReadOnlyList<ToggleItem> Toggles => _toggles;

        /// <summary>Fires with true when the atlas window opens and false when it closes.</summary>
        public static event Action<bool> OpenChanged;

        /// <summary>
        /// Asked when a pin in the atlas that is neither the player's own nor a MapRadar pin is
        /// right-clicked. Return true when the click was handled, which stops the chain and keeps the
        /// new-pin dialog closed.
        /// </summary>
        public static event Func<Minimap.PinData, bool> PinRightClick;

        public static bool MapRadarInstalled => MapRadarBridge.Available;

        /// <summary>Adds a checkbox; adding an id again replaces the earlier one in place.</summary>
        public static void AddToggle(string id, Func<string> label, Func<bool> get, Action<bool> set)
        {
            var t = new ToggleItem {Id = id, Label = label, Get = get, Set = set};
            int i = _toggles.FindIndex(x => x.Id == id);
            if (i >= 0) _toggles[i] = t;
            else _toggles.Add(t);
        }

        internal static void RaiseOpenChanged(bool open)
        {
            if (OpenChanged == null) return;
            // Every listener runs even if an earlier one throws.
            foreach (Action<bool> h in OpenChanged.GetInvocationList())
                try
                {
                    h(open);
                }
                catch (Exception e)
                {
                    Plugin.LogError("OpenChanged: " + e.Message);
                }
        }

        internal static bool RaisePinRightClick(Minimap.PinData pin)
        {
            if (PinRightClick == null) return false;
            foreach (Func<Minimap.PinData, bool> h in PinRightClick.GetInvocationList())
                try
                {
                    if (h(pin)) return true;
                }
                catch (Exception e)
                {
                    Plugin.LogError("PinRightClick: " + e.Message);
                }

            return false;
        }
    }
}
