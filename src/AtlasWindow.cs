/*
 * Draws a full-screen, scaled atlas window. The left column holds a filterable, collapsible list
 * of location types, and the right side holds a pannable, zoomable world map showing known
 * locations, the player's own game pins, other mods' bridged pins and players. Each Draw lays out
 * the card and applies the first-open fit or a pending focus, then draws the left column, the map
 * and the status line. Mouse input is handled last, so the hover results found while drawing
 * (_hovered, _hoveredPin) drive click and right-click handling in the same event. The view is a
 * world centre (_cx, _cz) plus a zoom in pixels per world unit, and the converters, zoom and drag
 * code all share it. Open and Close set and clear an input block and raise the open-changed event,
 * while Escape removes one layer of state per press.
 */
using System;
using System.Collections.Generic;
using BepInEx.Configuration;
using ModHub;
using UnityEngine;

namespace WorldAtlas
{
    /// <summary>
    /// WorldAtlas window:
    ///   card | [title] | left column: info, search, type list, filters + nav buttons
    ///             | right: map panel with zoom buttons + legend + X/Z readout
    /// Everything scales with HubUI.
    /// </summary>
    internal class AtlasWindow
    {
        /// <summary>
        /// Owner key for ModHubAPI.SetInputBlock. Open sets the block and Close clears it under
        /// this same key, so the two calls must keep using it.
        /// </summary>
        private const string BlockOwner = "worldatlas";
        /// <summary>
        /// Width of the left column in scaled UI units. The pin dialog also uses it as its width.
        /// </summary>
        private const float LeftW = 340f;
        /// <summary>
        /// Height of a normal list or filter row. It is also the per-row step in the list height
        /// sum and in the bottom filter stack.
        /// </summary>
        private const float RowH = 28f;
        /// <summary>
        /// Height of a category header and of the larger buttons. It also sets the icon offset
        /// inside a type row.
        /// </summary>
        private const float CatH = 32f;

        public bool IsOpen { get; private set; }
        /// <summary>
        /// Zoom is in screen pixels per world unit. Draw replaces any negative value with FitZoom
        /// and recentres on the world origin. Example: a map with a 900-pixel short side gets 900 /
        /// (2 * WorldR).
        /// </summary>
        private float _zoom = -1f; // <0 = first open, fit automatically
        /// <summary>
        /// World X and Z shown at the centre of the map rect. ClampView keeps both within plus or
        /// minus WorldR.
        /// </summary>
        private float _cx, _cz;
        private bool _dragging;
        /// <summary>
        /// _dragStart tells a click from a drag using a 5-pixel threshold. _dragLast is the
        /// previous mouse position, so each MouseDrag pans only by the movement since the last
        /// event.
        /// </summary>
        private Vector2 _dragStart, _dragLast;
        private string _search = "";
        private Vector2 _listScroll;
        /// <summary>
        /// Location shown in the detail box. A click or JumpToNearest sets it, and Escape or the
        /// box's x button clears it.
        /// </summary>
        private Loc _selected;
        /// <summary>
        /// Both hover fields are cleared and recomputed on every DrawMap. A hovered pin clears
        /// _hovered, so pin actions take precedence over location actions.
        /// </summary>
        private Loc _hovered;
        private Minimap.PinData _hoveredPin;
        /// <summary>
        /// FocusOn stores the point because the map rect needed for FitZoom only exists during
        /// Draw. Draw applies it after the first-open fit, so a focus requested before the first
        /// open is not overwritten.
        /// </summary>
        private Vector3? _pendingFocus; // set by FocusOn, applied on the next Draw
        private bool _pinDialog;
        /// <summary>
        /// One-shot flag that makes DrawPinDialog move keyboard focus to the name field only on the
        /// first draw after the dialog opens.
        /// </summary>
        private bool _pinDialogFocus;
        /// <summary>
        /// World position the new pin will use. Its Y is replaced by the ground height when
        /// ZoneSystem reports one.
        /// </summary>
        private Vector3 _pinPos;
        private string _pinName = "";
        /// <summary>
        /// Index into PinTypes. The default 3 selects Icon3, the same type AddGamePin uses.
        /// </summary>
        private int _pinIcon = 3;
        private Rect _pinDialogRect;
        /// <summary>
        /// Filled lazily by DrawPinDialog, index for index with PinTypes. Entries stay null when no
        /// matching icon was found.
        /// </summary>
        private Sprite[] _pinSprites;
        /// <summary>
        /// The order of this array defines the icon indices in the pin dialog and in _pinIcon.
        /// </summary>
        private static readonly Minimap.PinType[] PinTypes = {Minimap.PinType.Icon0, Minimap.PinType.Icon1, Minimap.PinType.Icon2, Minimap.PinType.Icon3, Minimap.PinType.Icon4};

        private string _toast;
        /// <summary>
        /// Unscaled time after which DrawToast stops showing _toast.
        /// </summary>
        private float _toastUntil;
        /// <summary>
        /// Next unscaled time at which Draw refreshes explored flags. _fogDirty forces a refresh on
        /// the next Draw regardless of this time.
        /// </summary>
        private float _nextFog;
        private bool _fogDirty = true;

        /// <summary>
        /// Map label and status styles derived from HubUI styles. EnsureStyles creates them and
        /// rebuilds them when the HubUI font changes.
        /// </summary>
        private GUIStyle _mapLabel, _mapLabelShadow, _countStyle, _smallDim, _crossStyle;

        /// <summary>
        /// Badge sprites are cached statically for all windows. DrawLoc retries the lookup on every
        /// draw while a badge is still null.
        /// </summary>
        private static Sprite _foundMark;
        private static Sprite _crossMark;

        /// <summary>
        /// Opening resets hover and dialog state and marks the fog dirty, so explored flags are
        /// recomputed on the first frame. While the store reports NoServerMod, every open sends a
        /// fresh AtlasNet request.
        /// </summary>
        public void Open()
        {
            IsOpen = true;
            ModHubAPI.SetInputBlock(BlockOwner, true);
            _fogDirty = true;
            _hovered = null;
            _pinDialog = false;
            if (LocationStore.Status == LocationStore.State.NoServerMod) AtlasNet.Request();
            WorldAtlasAPI.RaiseOpenChanged(true);
        }

        /// <summary>
        /// Only stores the point. The next Draw centres on it and zooms in to at least six times
        /// the fit zoom.
        /// </summary>
        public void FocusOn(Vector3 p)
        {
            _pendingFocus = p;
        }

        public void Close()
        {
            // The guard makes Close idempotent, so the input block is released and the closed
            // event is raised only once per open.
            if (!IsOpen) return;
            IsOpen = false;
            _dragging = false;
            _pinDialog = false;
            // Drops keyboard focus so the search or pin-name field stops capturing keys after the
            // window is gone.
            GUIUtility.keyboardControl = 0;
            ModHubAPI.SetInputBlock(BlockOwner, false);
            WorldAtlasAPI.RaiseOpenChanged(false);
        }

        /// <summary>Escape peels off one layer: pin dialog -> text focus -> selection; false when nothing is left.</summary>
        public bool HandleEscape()
        {
            if (_pinDialog)
            {
                _pinDialog = false;
                GUIUtility.keyboardControl = 0;
                return true;
            }

            // A non-zero keyboardControl means a text field, either the search box or the pin
            // name, currently has focus, so Escape only unfocuses it.
            if (GUIUtility.keyboardControl != 0)
            {
                GUIUtility.keyboardControl = 0;
                return true;
            }

            if (_selected != null)
            {
                _selected = null;
                return true;
            }

            // Returning false tells the caller this window consumed nothing.
            return false;
        }

        public void Draw()
        {
            // BeginScaled returns the scaled resolution used for the card. The matching EndScaled
            // sits in finally, so it also runs after the early return on close or after an
            // exception.
            var res = HubUI.BeginScaled();
            try
            {
                EnsureStyles();
                // The card is inset 20 units on every side of the scaled screen.
                var card = new Rect(20f, 20f, res.x - 40f, res.y - 40f);
                HubUI.Window(card);
                if (HubUI.CloseButton(card))
                {
                    Close();
                    return;
                }

                var left = new Rect(card.x + 30f, card.y + 30f, LeftW, card.height - 60f);
                // The map starts 18 units right of the left column and 70 units below the card
                // top, leaving room for the title. Its height drops 70 at the top, 30 of bottom
                // margin and 34 for the status row. Example: a card 1000 high gives a map 866
                // high.
                var map = new Rect(left.xMax + 18f, card.y + 70f, card.xMax - 30f - (left.xMax + 18f), card.height - 70f - 30f - 34f);
                var titleBar = new Rect(map.x, card.y + 18f, map.width, 50f);
                var status = new Rect(map.x, map.yMax + 6f, map.width, RowH);
                GUI.Label(titleBar, L.T("title").ToUpperInvariant(), HubUI.TitleStyle);

                // Explored flags and fog are refreshed at most every three seconds, unless
                // something marked them dirty.
                if (Time.unscaledTime >= _nextFog || _fogDirty) RefreshFog();
                if (_zoom < 0f)
                {
                    _zoom = FitZoom(map);
                    _cx = _cz = 0f;
                }

                if (_pendingFocus.HasValue)
                {
                    _cx = _pendingFocus.Value.x;
                    _cz = _pendingFocus.Value.z;
                    // Focusing zooms in to at least six times the fit zoom, the same level at
                    // which map labels appear. It never zooms out if the view is already closer.
                    _zoom = Mathf.Max(_zoom, FitZoom(map) * 6f);
                    _pendingFocus = null;
                }

                DrawLeft(left);
                DrawMap(map);
                DrawStatus(status, map);
                // Input is handled after all drawing so the hover state from DrawMap is current.
                // Buttons drawn earlier get first chance at their events.
                HandleMapInput(map);
            }
            finally
            {
                HubUI.EndScaled();
            }
        }

        private void EnsureStyles()
        {
            // Styles are compared against HubUI.Font, so they are rebuilt whenever that font
            // differs from the one they were copied from.
            if (_mapLabel != null && _mapLabel.font == HubUI.Font) return; // pixel font ready
            _mapLabel = new GUIStyle(HubUI.LabelStyle) {fontSize = 13, alignment = TextAnchor.UpperCenter, wordWrap = false};
            _mapLabelShadow = new GUIStyle(_mapLabel);
            _mapLabelShadow.normal.textColor = new Color(0f, 0f, 0f, 0.85f);
            _countStyle = new GUIStyle(HubUI.LabelDimStyle) {alignment = TextAnchor.MiddleRight, wordWrap = false};
            _smallDim = new GUIStyle(HubUI.LabelDimStyle) {fontSize = 13, wordWrap = false};
            _crossStyle = new GUIStyle(HubUI.LabelStyle) {fontSize = 22, alignment = TextAnchor.MiddleCenter, wordWrap = false};
        }

        // ---- Left column ------------------------------------------------

        private void DrawLeft(Rect r)
        {
            // The top of the column is a fixed stack of text lines, search and buttons. The type
            // list then fills whatever height is left above the filter stack anchored to the
            // bottom.
            float y = r.y;
            HubUI.LabelDim(new Rect(r.x, y, r.width, 22f), L.F("seed", MapRenderer.SeedName));
            y += 24f;
            HubUI.LabelDim(new Rect(r.x, y, r.width, 22f), StatusText());
            y += RowH;

            var search = new Rect(r.x, y, r.width, 34f);
            _search = HubUI.TextField(search, _search);
            // The placeholder label is drawn only while the search is empty and no control has
            // keyboard focus, so it vanishes once typing starts.
            if (string.IsNullOrEmpty(_search) && GUIUtility.keyboardControl == 0)
                GUI.Label(new Rect(search.x + 12f, search.y, search.width, search.height), L.T("search"), HubUI.LabelDimStyle);
            y += 42f;

            float bw = (r.width - 10f) * 0.5f;
            // "All" unhides types and "None" hides them. SetAll touches only types with a non-zero
            // count that match the current search.
            if (HubUI.Button(new Rect(r.x, y, bw, CatH), L.T("all"))) SetAll(false);
            if (HubUI.Button(new Rect(r.x + bw + 10f, y, bw, CatH), L.T("none"))) SetAll(true);
            y += 38f;
            if (HubUI.Button(new Rect(r.x, y, bw, RowH), L.T("collapse_all"))) Plugin.SetAllCollapsed(true);
            if (HubUI.Button(new Rect(r.x + bw + 10f, y, bw, RowH), L.T("expand_all"))) Plugin.SetAllCollapsed(false);
            y += 36f;

            // Filters below the lists: fixed stack from the bottom (6 rows + custom toggles + 36 gap).
            int customCount = WorldAtlasAPI.Toggles.Count;
            // Example with no custom toggles: 6 * 28 + 44 = 212. The five config rows, the labels
            // row with its 36 step and the 34-high buttons use 210 of that, so the buttons end 2
            // units above the column bottom.
            float bottomNeed = (6 + customCount) * RowH + 8f + 36f;
            // The list takes the space between the current y and the filter stack, less an 8-unit
            // gap.
            var listRect = new Rect(r.x, y, r.width, r.yMax - bottomNeed - 8f - y);
            DrawTypeList(listRect);

            // Filters.
            float by = r.yMax - bottomNeed;
            Toggle(new Rect(r.x, by, r.width, 26f), Plugin.OnlyExplored, L.T("only_explored"));
            by += RowH;
            // Turning dimming on or off marks the fog dirty, so the next Draw rebuilds or stops
            // using the fog overlay.
            if (Toggle(new Rect(r.x, by, r.width, 26f), Plugin.DimUnexplored, L.T("dim_unexplored"))) _fogDirty = true;
            by += RowH;
            Toggle(new Rect(r.x, by, r.width, 26f), Plugin.ShowPlayers, L.T("players"));
            by += RowH;
            Toggle(new Rect(r.x, by, r.width, 26f), Plugin.ShowMyPins, L.T("my_pins"));
            by += RowH;
            Toggle(new Rect(r.x, by, r.width, 26f), Plugin.ShowModPins, ModPinsLabel());
            by += RowH;
            // Toggles registered by other mods. The getter and label go through SafeGet and
            // SafeLabel, the setter runs only when the value changed, and any exception it throws
            // is logged with the toggle's id instead of breaking the window.
            foreach (var t in WorldAtlasAPI.Toggles)
            {
                bool cur = SafeGet(t.Get);
                bool now = HubUI.Toggle(new Rect(r.x, by, r.width, 26f), cur, SafeLabel(t.Label));
                if (now != cur)
                    try
                    {
                        t.Set?.Invoke(now);
                    }
                    catch (Exception e)
                    {
                        Plugin.LogError("[" + t.Id + "] " + e.Message);
                    }

                by += RowH;
            }

            Toggle(new Rect(r.x, by, r.width, 26f), Plugin.ShowLabels, L.T("labels"));
            by += 36f;

            if (HubUI.Button(new Rect(r.x, by, bw, 34f), L.T("center_player"))) CenterOnPlayer();
            if (HubUI.Button(new Rect(r.x + bw + 10f, by, bw, 34f), L.T("settings"))) Plugin.OpenSettings();
        }

        /// <summary>Checkbox for a ConfigEntry; false when unchanged.</summary>
        private static bool Toggle(Rect r, ConfigEntry<bool> entry, string text)
        {
            bool now = HubUI.Toggle(r, entry.Value, text);
            if (now == entry.Value) return false;
            entry.Value = now;
            GamePins.ForceRefresh();
            return true;
        }

        private string StatusText()
        {
            // While the map renderer is busy, its progress overrides every location store state.
            if (MapRenderer.Busy) return L.F("status_generating", Mathf.RoundToInt(MapRenderer.Progress * 100f));
            switch (LocationStore.Status)
            {
                case LocationStore.State.Ready:
                    return L.F("status_count", LocationStore.All.Count) + "   ·   " + L.F("found_count", FoundStore.Count);
                case LocationStore.State.NoServerMod:
                    return L.T("status_noserver");
                default:
                    return L.T("status_loading");
            }
        }

        /// <summary>
        /// Collects the types of one category that have at least one location and match the search,
        /// sorted with Catalog.Compare.
        /// </summary>
        private List<LocType> TypesOf(string cat)
        {
            var list = new List<LocType>();
            foreach (var t in Catalog.Types.Values)
                if (t.Category == cat && t.Count > 0 && MatchesSearch(t)) list.Add(t);
            list.Sort(Catalog.Compare);
            return list;
        }

        private bool MatchesSearch(LocType t)
        {
            // An empty search matches every type. Otherwise the display name is compared
            // culture-aware and the sample prefab ordinally, both ignoring case.
            if (string.IsNullOrEmpty(_search)) return true;
            return t.Name.IndexOf(_search, StringComparison.CurrentCultureIgnoreCase) >= 0
                   || t.SamplePrefab.IndexOf(_search, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// Works in two passes. The first collects the non-empty categories and sums the scroll
        /// content height with the same rules the drawing pass uses: CatH + 4 per header plus RowH
        /// per row of an open category. Example: one collapsed category of 5 types and one open
        /// category of 3 gives 2 * 36 + 3 * 28 = 156.
        /// </summary>
        private void DrawTypeList(Rect r)
        {
            // Counted height of all types in all categories.
            var cats = new List<KeyValuePair<string, List<LocType>>>();
            float content = 0f;
            foreach (string cat in Catalog.Categories)
            {
                var items = TypesOf(cat);
                if (items.Count == 0)
                {
                    continue; // empty category hidden
                }

                cats.Add(new KeyValuePair<string, List<LocType>>(cat, items));
                content += CatH + 4f;
                // A non-empty search forces every category open, so matches are never hidden
                // inside a collapsed group.
                if (!Plugin.IsCollapsed(cat) || !string.IsNullOrEmpty(_search)) content += items.Count * RowH;
            }

            if (cats.Count == 0)
            {
                // The "nothing here" text is shown only once the store is Ready. Before that the
                // row stays blank.
                HubUI.LabelDim(new Rect(r.x, r.y, r.width, RowH), LocationStore.Status == LocationStore.State.Ready ? L.T("nothing_here") : "");
                return;
            }

            // The content is 16 units narrower than the area to leave room for the vertical
            // scrollbar.
            var view = new Rect(0f, 0f, r.width - 16f, content);
            _listScroll = GUI.BeginScrollView(r, _listScroll, view, false, false, GUIStyle.none, GUI.skin.verticalScrollbar);
            float y = 0f;
            foreach (var kv in cats)
            {
                string cat = kv.Key;
                var items = kv.Value;
                bool open = !Plugin.IsCollapsed(cat) || !string.IsNullOrEmpty(_search);
                int total = 0;
                // The category checkbox shows checked only when none of its listed types is
                // hidden. Clicking it sets every listed type in the category to the new state.
                bool allVisible = true;
                foreach (var it in items)
                {
                    total += it.Count;
                    if (Plugin.IsTypeHidden(it.Key)) allVisible = false;
                }

                var head = new Rect(0f, y, view.width, CatH);
                HubUI.Slot(head, head.Contains(Event.current.mousePosition), false);
                // Category color dot next to the toggle, like a map legend.
                HubUI.Dot(new Vector2(head.x + 44f, head.center.y), 12f, Catalog.CategoryColor(cat));
                bool nowVisible = HubUI.Toggle(new Rect(head.x + 8f, head.y, 24f, head.height), allVisible, "");
                if (nowVisible != allVisible)
                {
                    var keys = new List<string>();
                    foreach (var it in items) keys.Add(it.Key);
                    Plugin.SetTypesHidden(keys, !nowVisible);
                    GamePins.ForceRefresh();
                }

                var lbl = new Rect(head.x + 56f, head.y, head.width - 56f - 70f, head.height);
                GUI.Label(lbl, "<b>" + Catalog.CategoryName(cat) + "</b>", HubUI.LabelStyle);
                GUI.Label(new Rect(head.xMax - 76f, head.y, 46f, head.height), total.ToString(), _countStyle);
                GUI.Label(new Rect(head.xMax - 26f, head.y, 20f, head.height), open ? "▾" : "▸", HubUI.LabelStyle);
                // An invisible button over the label, count and arrow toggles collapse. The
                // checkbox to its left is drawn before it and stays separately clickable.
                if (GUI.Button(new Rect(lbl.x, head.y, head.xMax - lbl.x, head.height), GUIContent.none, GUIStyle.none))
                {
                    Plugin.ToggleCollapsed(cat);
                }

                y += CatH + 4f;
                if (!open) continue;
                foreach (var t in items)
                {
                    // Type rows are indented 16 units under their header.
                    var row = new Rect(16f, y, view.width - 16f, RowH);
                    bool vis = !Plugin.IsTypeHidden(t.Key);
                    bool nowVis = HubUI.Toggle(new Rect(row.x, row.y, 24f, row.height), vis, "");
                    if (nowVis != vis)
                    {
                        Plugin.SetTypeHidden(t.Key, !nowVis);
                        GamePins.ForceRefresh();
                    }

                    // The icon sits CatH to the right of the row start, just past the 24-wide
                    // checkbox.
                    var iconRect = new Rect(row.x + CatH, row.y + 3f, 22f, 22f);
                    var spr = Plugin.UseIcons.Value ? Icons.Get(t) : null;
                    if (spr != null) Icons.Draw(iconRect, t);
                    else HubUI.Dot(iconRect.center, 12f, Catalog.CategoryColor(t.Category));
                    var nameRect = new Rect(iconRect.xMax + 8f, row.y, row.width - (iconRect.xMax + 8f - row.x) - 50f, row.height);
                    bool hover = new Rect(nameRect.x, row.y, row.xMax - nameRect.x, row.height).Contains(Event.current.mousePosition);
                    // The name turns gold while the cursor is over the name area, and hidden types
                    // are drawn with the dim style.
                    GUI.Label(nameRect, hover ? "<color=#E8C36A>" + t.Name + "</color>" : t.Name, HubUI.NoWrap(vis ? HubUI.LabelStyle : HubUI.LabelDimStyle));
                    int found = MapPanel.FoundOf(t);
                    // When any location of the type is found, the count reads found/total with the
                    // found part in green. Otherwise only the total is shown.
                    GUI.Label(new Rect(row.xMax - 72f, row.y, 66f, row.height),
                        found > 0 ? string.Format("<color=#7CD67C>{0}</color>/{1}", found, t.Count) : t.Count.ToString(), _countStyle);
                    // A click on the name area jumps to the nearest location of this type.
                    if (GUI.Button(new Rect(nameRect.x, row.y, row.xMax - nameRect.x, row.height), GUIContent.none, GUIStyle.none))
                    {
                        JumpToNearest(t);
                    }

                    y += RowH;
                }
            }

            GUI.EndScrollView();
        }

        private void SetAll(bool hidden)
        {
            var keys = new List<string>();
            // Only types that are currently listed, meaning a non-zero count and a search match,
            // are changed.
            foreach (var t in Catalog.Types.Values) if (t.Count > 0 && MatchesSearch(t)) keys.Add(t.Key);
            Plugin.SetTypesHidden(keys, hidden);
            GamePins.ForceRefresh();
        }

        // ---- Map rendering ------------------------------------------------

        private static float FitZoom(Rect map)
        {
            // Returns the zoom at which the world diameter 2 * WorldR exactly fits the shorter
            // side of the map. ZoomAround limits zoom to 0.7 to 80 times this value.
            return Mathf.Min(map.width, map.height) / (2f * MapRenderer.WorldR); // whole world (21000 m) in view
        }

        /// <summary>World -> local map coordinates (north up).</summary>
        private Vector2 W2L(Rect map, Vector3 p)
        {
            // X grows to the right. World Z is subtracted because screen Y grows downward.
            // Example: zoom 0.5 with a point 100 east and 50 north of the centre lands at (w/2 +
            // 50, h/2 - 25).
            return new Vector2(map.width * 0.5f + (p.x - _cx) * _zoom, map.height * 0.5f - (p.z - _cz) * _zoom);
        }

        /// <summary>Screen coordinates over the map -> world.</summary>
        private Vector3 S2W(Rect map, Vector2 s)
        {
            // Inverse of W2L, but it takes full-screen coordinates by using map.center, so callers
            // pass the raw mouse position.
            return new Vector3(_cx + (s.x - map.center.x) / _zoom, 0f, _cz - (s.y - map.center.y) / _zoom);
        }

        /// <summary>
        /// A location is drawn only when it passes every filter: type not hidden, explored if
        /// required, not found or crossed when those are hidden, and matching the search.
        /// </summary>
        private bool LocVisible(Loc l)
        {
            if (Plugin.IsTypeHidden(l.Type.Key)) return false;
            if (Plugin.OnlyExplored.Value && !l.Explored) return false;
            if (Plugin.HideFound.Value && l.Found) return false;
            if (Plugin.HideCrossed.Value && l.Crossed) return false;
            if (!string.IsNullOrEmpty(_search) && !MatchesSearch(l.Type)) return false;
            return true;
        }

        private void DrawMap(Rect map)
        {
            var e = Event.current;
            var mouse = e.mousePosition;
            bool mouseIn = map.Contains(mouse);
            var prev = GUI.color;
            // The whole map rect is first filled with the renderer's outside colour, so areas
            // beyond the world texture are not left transparent.
            GUI.color = MapRenderer.OutsideColor;
            GUI.DrawTexture(map, Texture2D.whiteTexture);
            GUI.color = prev;

            // Inside the group, coordinates are local to the map and drawing is clipped to its
            // rect. EndGroup runs in finally so the group is always closed.
            GUI.BeginGroup(map);
            try
            {
                float size = 2f * MapRenderer.WorldR * _zoom;
                // The world texture covers the square from -WorldR to WorldR on both axes. It is
                // placed with the same formula as W2L, with the top edge at world Z = +WorldR.
                var mapRect = new Rect(
                    map.width * 0.5f + (-MapRenderer.WorldR - _cx) * _zoom,
                    map.height * 0.5f - (MapRenderer.WorldR - _cz) * _zoom,
                    size, size);
                if (MapRenderer.Ready && MapRenderer.Map != null) GUI.DrawTexture(mapRect, MapRenderer.Map);
                else GUI.Label(new Rect(0f, map.height * 0.5f - 20f, map.width, 40f), L.F("status_generating", Mathf.RoundToInt(MapRenderer.Progress * 100f)), HubUI.TileLabelStyle);
                // The fog texture is drawn over the same rect, so it lines up pixel for pixel with
                // the map.
                if (Plugin.DimUnexplored.Value && MapRenderer.Fog != null) GUI.DrawTexture(mapRect, MapRenderer.Fog);

                var localMouse = mouse - map.position;
                _hovered = null;
                _hoveredPin = null;
                float bestDist = float.MaxValue;
                float iconSize = Plugin.IconSize.Value;
                float fitZoom = FitZoom(map);
                // Labels appear only at six times the fit zoom or closer and when the option is
                // on.
                bool drawLabels = Plugin.ShowLabels.Value && _zoom >= fitZoom * 6f;
                // The culling rect reaches one icon size past every edge, so markers cut by the
                // border are still drawn.
                var viewRect = new Rect(-iconSize, -iconSize, map.width + iconSize * 2f, map.height + iconSize * 2f);

                // Priority: bosses/traders on top of camps/iron.
                var visible = new List<KeyValuePair<Loc, Vector2>>();
                foreach (var l in LocationStore.All)
                {
                    if (!LocVisible(l)) continue;
                    var sp = W2L(map, l.Pos);
                    if (!viewRect.Contains(sp)) continue;
                    visible.Add(new KeyValuePair<Loc, Vector2>(l, sp));
                    // Hover is tested only while not dragging, or while a drag is still under 5
                    // pixels. The hit radius is 0.6 * iconSize + 4, and the closest hit wins.
                    // Example: iconSize 24 gives a radius of 18.4, or 338.56 squared.
                    if (mouseIn && (!_dragging || (_dragStart - mouse).sqrMagnitude < 25f))
                    {
                        float d = (sp - localMouse).sqrMagnitude;
                        float hr = iconSize * 0.6f + 4f;
                        if (d < hr * hr && d < bestDist)
                        {
                            bestDist = d;
                            _hovered = l;
                        }
                    }
                }

                // Sorted by Catalog.Rank in descending order. Entries later in the list, with
                // lower rank, are painted over earlier ones.
                visible.Sort((a, b) => Catalog.Rank(b.Key.Type).CompareTo(Catalog.Rank(a.Key.Type)));
                foreach (var kv in visible) DrawLoc(kv.Key, kv.Value, iconSize, kv.Key == _hovered || kv.Key == _selected);

                // Marker labels only up close and when not too many are in view.
                if (drawLabels && visible.Count <= 400)
                {
                    foreach (var kv in visible)
                        DrawMapLabel(kv.Value + new Vector2(0f, iconSize * 0.5f + 2f), kv.Key.Type.Name);
                }

                // Your own pins from the game + other mods' bridged pins.
                DrawUserPins(map, drawLabels, localMouse, mouseIn && (!_dragging || (_dragStart - mouse).sqrMagnitude < 25f));

                if (Plugin.ShowPlayers.Value) DrawPlayers(map);
            }
            finally
            {
                GUI.EndGroup();
            }

            DrawZoomButtons(map);
            DrawLegend(map);

            // Only one overlay is shown at a time. The detail box beats the location tooltip,
            // which beats the pin tooltip.
            if (_selected != null) DrawSelected(map);
            else if (_hovered != null && mouseIn) DrawTooltip(map, _hovered, mouse);
            else if (_hoveredPin != null && mouseIn) DrawPinTooltip(map, _hoveredPin, mouse);
            // The pin dialog and the toast are drawn last, so they sit on top of everything else.
            if (_pinDialog) DrawPinDialog(map);
            DrawToast(map);
        }

        private static int Priority(string cat)
        {
            switch (cat)
            {
                case "bosses": return 6;
                case "traders": return 5;
                case "special": return 4;
                case "dungeons": return 3;
                case "camps": return 2;
                case "resources": return 1;
                default: return 0;
            }
        }

        /// <summary>
        /// The body is drawn first, then the badges. The found badge is 0.55 of the marker size at
        /// its upper right. The cross badge is the marker size plus 6, centred over the marker.
        /// </summary>
        private void DrawLoc(Loc l, Vector2 p, float size, bool highlight)
        {
            DrawLocBody(l, p, size, highlight);
            // Found / crossed badges on top of the marker.
            if (Plugin.MarkFound.Value && l.Found)
            {
                if (_foundMark == null) _foundMark = Icons.Badge("_found");
                float b = size * 0.55f;
                if (_foundMark != null) HubUI.DrawSprite(new Rect(p.x + size * 0.15f, p.y - size * 0.7f, b, b), _foundMark);
            }

            if (l.Crossed)
            {
                if (_crossMark == null) _crossMark = Icons.Badge("_cross");
                float cs = size + 6f;
                if (_crossMark != null) HubUI.DrawSprite(new Rect(p.x - cs * 0.5f, p.y - cs * 0.5f, cs, cs), _crossMark);
            }
        }

        /// <summary>
        /// Picks one of three looks. With badges on, the type's icon is shown alone, enlarged. With
        /// an icon but badges off, a category-coloured ring surrounds a dark core with the icon
        /// inside. With no icon, a plain dot is drawn. Example for size 24: the plain dot uses
        /// 14.88 when icons are enabled but missing for this type and 10.8 when icons are off, each
        /// with a dark outline 3 larger.
        /// </summary>
        private void DrawLocBody(Loc l, Vector2 p, float size, bool highlight)
        {
            var color = Catalog.CategoryColor(l.Type.Category);
            if (highlight) HubUI.Dot(p, size + 10f, HubUI.GoldBright);
            Sprite spr = Plugin.UseIcons.Value ? Icons.Get(l.Type) : null;
            if (spr != null && Icons.BadgesOn)
            {
                float ir = size + 6f; // the real game icon, big enough to recognise
                Icons.Draw(new Rect(p.x - ir * 0.5f, p.y - ir * 0.5f, ir, ir), l.Type);
            }
            else if (spr != null)
            {
                HubUI.Dot(p, size + 4f, color); // category ring + game icon core
                HubUI.Dot(p, size, new Color(0.08f, 0.07f, 0.06f, 0.92f));
                float ir = size * 0.78f;
                HubUI.DrawSprite(new Rect(p.x - ir * 0.5f, p.y - ir * 0.5f, ir, ir), spr);
            }
            else
            {
                float r = Plugin.UseIcons.Value ? size * 0.62f : size * 0.45f; // no icon: plain dot
                HubUI.Dot(p, r + 3f, new Color(0f, 0f, 0f, 0.8f));
                HubUI.Dot(p, r, color);
            }
        }

        private void DrawMapLabel(Vector2 topCenter, string text)
        {
            // The 200-wide label box is centred on the point. The shadow copy goes 1 unit down and
            // right and is drawn first, so the main text covers it.
            var lr = new Rect(topCenter.x - 100f, topCenter.y, 200f, 18f);
            GUI.Label(new Rect(lr.x + 1f, lr.y + 1f, lr.width, lr.height), text, _mapLabelShadow);
            GUI.Label(lr, text, _mapLabel);
        }

        // ---- In-game pins (your own) and other mods' pins via bridge ------

        private static System.Reflection.FieldInfo _pinsField;

        /// <summary>
        /// Returns null when there is no Minimap instance or the field or list cannot be read, and
        /// DrawUserPins then skips all pins.
        /// </summary>
        private List<Minimap.PinData> GamePinList()
        {
            var mm = Minimap.instance;
            if (mm == null) return null;
            if (_pinsField == null) _pinsField = HarmonyLib.AccessTools.Field(typeof(Minimap), "m_pins");
            return _pinsField?.GetValue(mm) as List<Minimap.PinData>;
        }

        /// <summary>
        /// A pin counts as the player's own when it is saved and the radar bridge has no info for
        /// it. Only such pins can be checked or removed here.
        /// </summary>
        private static bool IsOwnPin(Minimap.PinData p) => p.m_save && MapRadarBridge.Get(p) == null;

        /// <summary>
        /// Draws game pins that are not this mod's own markers, skipping player and ping types. Own
        /// pins and foreign pins are gated by separate toggles. Bridged radar pins get their own
        /// drawing, and the rest get their icon or a gold dot.
        /// </summary>
        private void DrawUserPins(Rect map, bool labels, Vector2 localMouse, bool mouseIn)
        {
            var pins = GamePinList();
            if (pins == null) return;
            bool showOwn = Plugin.ShowMyPins.Value;
            bool showOthers = Plugin.ShowModPins.Value;
            if (!showOwn && !showOthers) return;
            var viewRect = new Rect(-20f, -20f, map.width + 40f, map.height + 40f);
            // The hover threshold starts at the radius squared, so only pins closer than 14 pixels
            // qualify, and the nearest one wins.
            float bestDist = 196f; // 14px hover radius
            foreach (var pin in pins)
            {
                if (pin == null || GamePins.IsOurs(pin)) continue;
                if (pin.m_type == Minimap.PinType.Player || pin.m_type == Minimap.PinType.Ping) continue; // players and pings are dynamic and don't belong on the map
                bool isOwn = IsOwnPin(pin);
                if (isOwn ? !showOwn : !showOthers) continue;
                var sp = W2L(map, pin.m_pos);
                if (!viewRect.Contains(sp)) continue;
                var radar = isOwn ? null : MapRadarBridge.Get(pin);
                if (radar != null)
                {
                    DrawRadarPin(sp, radar);
                }
                else
                {
                    float isz = isOwn ? 22f : 18f; // own pins drawn bigger
                    if (pin.m_icon != null) HubUI.DrawSprite(new Rect(sp.x - isz * 0.5f, sp.y - isz * 0.5f, isz, isz), pin.m_icon);
                    else HubUI.Dot(sp, isz * 0.5f, HubUI.Gold);
                    // Checked pins get a red X over them.
                    if (pin.m_checked)
                        GUI.Label(new Rect(sp.x - 12f, sp.y - 14f, 24f, 28f), "<color=#D83A30><b>X</b></color>", _crossStyle);
                    if (labels && !string.IsNullOrEmpty(pin.m_name))
                        DrawMapLabel(sp + new Vector2(0f, isz * 0.5f + 1f), pin.m_name);
                }

                if (mouseIn)
                {
                    float d = (sp - localMouse).sqrMagnitude; // nearest pin wins
                    if (d < bestDist)
                    {
                        bestDist = d;
                        _hoveredPin = pin;
                    }
                }
            }

            // A hovered pin clears the location hover, so clicks and right-clicks act on the pin.
            if (_hoveredPin != null) _hovered = null;
        }

        private void DrawRadarPin(Vector2 p, MapRadarBridge.Info info)
        {
            // Size grows 1.2 per stacked entry beyond the first, capped at +8, giving 20 to 28.
            // Example: Count 4 gives 23.6, and Count 8 gives 28.
            float s = 20f + Mathf.Min(8f, Mathf.Max(0, info.Count - 1) * 1.2f);
            var prev = GUI.color;
            // Hidden radar pins are drawn at 40% alpha. GUI.color is restored at the end so later
            // drawing is unaffected.
            if (info.Hidden) GUI.color = new Color(1f, 1f, 1f, 0.4f);
            if (info.Icon != null) HubUI.DrawSprite(new Rect(p.x - s * 0.5f, p.y - s * 0.5f, s, s), info.Icon);
            else HubUI.Dot(p, 10f, HubUI.Gold);
            if (info.Stars > 0)
            {
                var sr = new Vector2(p.x + s * 0.38f, p.y - s * 0.38f);
                HubUI.Dot(sr, 10f, Color.black);
                HubUI.Dot(sr, 7f, info.StarColor);
            }

            if (info.Count > 1) GUI.Label(new Rect(p.x, p.y + s * 0.10f, s, 16f), "x" + info.Count, _mapLabel);
            GUI.color = prev;
        }

        private static string RadarName(MapRadarBridge.Info info)
        {
            // Example: Display "Boar", Stars 2, Count 3 gives "Boar [2*] x3". A null Display
            // becomes an empty start.
            string s = info.Display ?? "";
            if (info.Stars > 0) s += string.Format(" [{0}*]", info.Stars);
            if (info.Count > 1) s += string.Format(" x{0}", info.Count);
            return s;
        }

        private void DrawPlayers(Rect map)
        {
            // Other players come from the ZNet list and are shown only when they share their
            // position. The local player is left out of that list by name and drawn afterwards,
            // larger and in gold.
            var lp = Player.m_localPlayer;
            string me = lp != null ? lp.GetPlayerName() : null;
            if (ZNet.instance != null)
            {
                foreach (var pi in ZNet.instance.GetPlayerList())
                {
                    if (!pi.m_publicPosition || pi.m_name == me) continue;
                    var sp = W2L(map, pi.m_position);
                    HubUI.Dot(sp, 16f, Color.white);
                    HubUI.Dot(sp, 12f, new Color32(80, 150, 240, 255));
                    DrawMapLabel(sp + new Vector2(0f, 9f), pi.m_name);
                }
            }

            if (lp != null)
            {
                var sp = W2L(map, lp.transform.position);
                HubUI.Dot(sp, 20f, Color.white);
                HubUI.Dot(sp, 15f, HubUI.GoldBright);
                DrawMapLabel(sp + new Vector2(0f, 11f), L.T("you"));
            }
        }

        private void DrawZoomButtons(Rect map)
        {
            var plus = new Rect(map.x + 10f, map.y + 10f, 34f, 34f);
            var minus = new Rect(map.x + 10f, map.y + 50f, 34f, 34f);
            // Same things as the mouse wheel, for people without one.
            if (HubUI.Button(plus, "+")) ZoomAround(map, map.center, 1.5f);
            if (HubUI.Button(minus, "-")) ZoomAround(map, map.center, 1f / 1.5f);
        }

        /// <summary>
        /// Shared by DrawLegend and HandleMapInput, so the drawn box and the input-blocking area
        /// always match.
        /// </summary>
        private Rect LegendRect(Rect map)
        {
            // Biomes + shallows, exactly the colors the renderer uses.
            float h = MapRenderer.LegendBiomes.Length * 20 + 20 + 16;
            return new Rect(map.x + 10f, map.yMax - h - 10f, 190f, h);
        }

        private void DrawLegend(Rect map)
        {
            var box = LegendRect(map);
            HubUI.Slot(box, false, false);
            float y = box.y + 8f;
            foreach (var b in MapRenderer.LegendBiomes)
            {
                var prev = GUI.color;
                GUI.color = MapRenderer.BiomeColor(b);
                GUI.DrawTexture(new Rect(box.x + 12f, y + 4f, 14f, 12f), Texture2D.whiteTexture);
                GUI.color = prev;
                GUI.Label(new Rect(box.x + 34f, y, box.width - 40f, 20f), L.T("biome_" + b), _smallDim);
                y += 20f;
            }

            var prev2 = GUI.color;
            GUI.color = MapRenderer.ShallowColor;
            GUI.DrawTexture(new Rect(box.x + 12f, y + 4f, 14f, 12f), Texture2D.whiteTexture);
            GUI.color = prev2;
            GUI.Label(new Rect(box.x + 34f, y, box.width - 40f, 20f), L.T("biome_Shallows"), _smallDim);
        }

        /// <summary>
        /// Also used by HandleMapInput to keep clicks on the detail box from reaching the map.
        /// </summary>
        private Rect SelectedRect(Rect map)
        {
            return new Rect(map.xMax - 330f, map.y + 10f, 320f, 170f);
        }

        private void DrawSelected(Rect map)
        {
            var box = SelectedRect(map);
            HubUI.Slot(box, false, true);
            var l = _selected;
            float y = box.y + 10f;
            HubUI.Header(new Rect(box.x + 14f, y, box.width - 50f, RowH), l.Type.Name);
            // The close button clears the selection and returns at once, so the rest of the box is
            // not drawn from a cleared field.
            if (GUI.Button(new Rect(box.xMax - 36f, y, 26f, 26f), "x", HubUI.ButtonStyle))
            {
                _selected = null;
                return;
            }

            y += 30f;
            HubUI.LabelDim(new Rect(box.x + 14f, y, box.width - 28f, 22f), Catalog.CategoryName(l.Type.Category));
            y += 22f;
            HubUI.Label(new Rect(box.x + 14f, y, box.width - 28f, 22f), string.Format("X: {0:0}   Z: {1:0}", l.Pos.x, l.Pos.z));
            y += 24f;
            if (Player.m_localPlayer != null)
            {
                // Distance ignores height because both points are flattened.
                float dist = Vector3.Distance(Flat(Player.m_localPlayer.transform.position), Flat(l.Pos));
                HubUI.LabelDim(new Rect(box.x + 14f, y, box.width - 28f, 22f), L.F("distance", Mathf.RoundToInt(dist)));
            }

            y += 30f;
            float bw = (box.width - 38f) * 0.5f;
            if (HubUI.Button(new Rect(box.x + 14f, y, bw, CatH), L.T("put_pin")))
                AddGamePin(l.Pos, l.Type.Name);
            // Recentres on the location without changing zoom or clamping.
            if (HubUI.Button(new Rect(box.x + 24f + bw, y, bw, CatH), L.T("center")))
            {
                _cx = l.Pos.x;
                _cz = l.Pos.z;
            }
        }

        private void DrawTooltip(Rect map, Loc l, Vector2 mouse)
        {
            string sub = string.Format("X: {0:0}   Z: {1:0}", l.Pos.x, l.Pos.z);
            if (Player.m_localPlayer != null)
            {
                float dist = Vector3.Distance(Flat(Player.m_localPlayer.transform.position), Flat(l.Pos));
                sub += "   ·   " + L.F("distance", Mathf.RoundToInt(dist));
            }

            // The tooltip is at least 220 wide, or the wider of the name and the coordinate line
            // plus 28 for padding.
            float w = Mathf.Max(220f, Mathf.Max(HubUI.HeaderStyle.CalcSize(new GUIContent(l.Type.Name)).x, _smallDim.CalcSize(new GUIContent(sub)).x) + 28f);
            var box = new Rect(mouse.x + 18f, mouse.y + 14f, w, 58f);
            // When the box would overflow the right or bottom edge of the map, it flips to the
            // other side of the cursor.
            if (box.xMax > map.xMax) box.x = mouse.x - 18f - box.width;
            if (box.yMax > map.yMax) box.y = mouse.y - 14f - box.height;
            HubUI.Slot(box, false, false);
            GUI.Label(new Rect(box.x + 14f, box.y + 6f, box.width - 20f, 26f), l.Type.Name, HubUI.HeaderStyle);
            GUI.Label(new Rect(box.x + 14f, box.y + 32f, box.width - 20f, 20f), sub, _smallDim);
        }

        private void DrawToast(Rect map)
        {
            // A toast shows for 2.5 seconds after Toast is called. Its width fits the text plus
            // 40, capped at the map width less 40.
            if (string.IsNullOrEmpty(_toast) || Time.unscaledTime > _toastUntil) return;
            float w = Mathf.Min(map.width - 40f, HubUI.LabelStyle.CalcSize(new GUIContent(_toast)).x + 40f);
            var r = new Rect(map.center.x - w * 0.5f, map.yMax - 60f, w, 40f);
            HubUI.Slot(r, false, true);
            GUI.Label(r, _toast, HubUI.TileLabelStyle);
        }

        private void DrawStatus(Rect r, Rect map)
        {
            string text = L.T("map_hint_new");
            var mouse = Event.current.mousePosition;
            // With the cursor over the map, the hint text is replaced by the world coordinates
            // under it.
            if (map.Contains(mouse))
            {
                var world = S2W(map, mouse);
                string biome = "";
                // The biome is looked up only when a world generator exists and the point lies
                // within WorldR of the origin.
                if (WorldGenerator.instance != null && new Vector2(world.x, world.z).magnitude < MapRenderer.WorldR)
                    biome = "   ·   " + L.T("biome_" + WorldGenerator.instance.GetBiome(world.x, world.z, 0.02f, false));
                text = string.Format("X: {0:0}   Z: {1:0}{2}", world.x, world.z, biome);
            }

            GUI.Label(r, text, _smallDim);
        }

        // ---- Input --------------------------------------------------------

        private void HandleMapInput(Rect map)
        {
            var e = Event.current;
            // Layout events are ignored, so state changes only on real input events.
            if (e.type == EventType.Layout) return;
            var mouse = e.mousePosition;
            bool overMap = map.Contains(mouse);
            // Over the floating controls (zoom chips, legend, detail box) nothing leaks through.
            bool chrome = (overMap && LegendRect(map).Contains(mouse)) || (_pinDialog && _pinDialogRect.Contains(mouse))
                          || (_selected != null && SelectedRect(map).Contains(mouse)) || new Rect(map.x + 10f, map.y + 10f, 34f, 74f).Contains(mouse);
            bool mapAllowed = overMap && !chrome;
            switch (e.type)
            {
                case EventType.ScrollWheel:
                    if (!mapAllowed) break;
                    // A positive scroll delta, wheel down, zooms out by 0.8. The other direction
                    // zooms in by 1.25 around the cursor.
                    ZoomAround(map, mouse, e.delta.y > 0f ? 0.8f : 1.25f);
                    e.Use();
                    break;
                case EventType.MouseDown:
                    if (mapAllowed && e.button == 0)
                    {
                        _dragging = true;
                        _dragLast = _dragStart = mouse;
                        GUIUtility.keyboardControl = 0; // clicking the map takes focus off search/pin fields
                        e.Use();
                    }
                    else if (mapAllowed && e.button == 1)
                    {
                        OnRightClick(map, mouse);
                        e.Use();
                    }

                    break;
                case EventType.MouseDrag:
                    // The drag continues even after the cursor leaves the map, until the left
                    // button is released.
                    if (!_dragging) break;
                    var delta = mouse - _dragLast;
                    _dragLast = mouse;
                    // The view moves against the mouse so the map follows the cursor. Example: a
                    // 100-pixel drag to the right at zoom 0.5 moves the centre 200 units west.
                    _cx -= delta.x / _zoom;
                    _cz += delta.y / _zoom;
                    ClampView(map);
                    e.Use();
                    break;
                case EventType.MouseUp:
                    if (e.button != 0 || !_dragging) break;
                    _dragging = false;
                    // On a click, an open pin dialog is closed first. Otherwise an own pin toggles
                    // its checked mark. Otherwise the hovered location becomes the selection, and
                    // clicking empty map clears it.
                    if ((mouse - _dragStart).sqrMagnitude < 25f) // click without a drag (under 5px)
                    {
                        if (_pinDialog) _pinDialog = false;
                        else if (_hoveredPin != null && IsOwnPin(_hoveredPin)) _hoveredPin.m_checked = !_hoveredPin.m_checked;
                        else _selected = _hovered;
                    }

                    e.Use();
                    break;
            }
        }

        /// <summary>
        /// Keeps the world point under screenPoint fixed while zooming. Example: if that point was
        /// 300 units east of the centre at zoom 0.1 (30 pixels), then at zoom 0.2 the same 30
        /// pixels span 150 units, so the centre moves 150 east.
        /// </summary>
        private void ZoomAround(Rect map, Vector2 screenPoint, float factor)
        {
            var before = S2W(map, screenPoint);
            float fit = FitZoom(map);
            // Zoom is limited to between 0.7 and 80 times the fit zoom.
            _zoom = Mathf.Clamp(_zoom * factor, fit * 0.7f, fit * 80f);
            var after = S2W(map, screenPoint);
            _cx += before.x - after.x;
            _cz += before.z - after.z;
            ClampView(map);
        }

        /// <summary>
        /// Clamps only the centre to plus or minus WorldR, so at most half the view can show area
        /// beyond the world edge.
        /// </summary>
        private void ClampView(Rect map)
        {
            float limit = MapRenderer.WorldR;
            _cx = Mathf.Clamp(_cx, -limit, limit);
            _cz = Mathf.Clamp(_cz, -limit, limit);
        }

        private void CenterOnPlayer()
        {
            var lp = Player.m_localPlayer;
            if (lp == null) return;
            _cx = lp.transform.position.x;
            _cz = lp.transform.position.z;
            // Zooms in to at least 0.12 pixels per unit, keeping any closer zoom.
            _zoom = Mathf.Max(_zoom, 0.12f);
        }

        /// <summary>
        /// Finds the location of this type nearest to the player by horizontal distance, measuring
        /// from the origin when there is no player. It honours only the explored-only filter. It
        /// unhides the type if needed, selects the location, centres on it, zooms in to at least
        /// 0.08 and toasts the distance.
        /// </summary>
        private void JumpToNearest(LocType t)
        {
            var me = Player.m_localPlayer != null ? Player.m_localPlayer.transform.position : Vector3.zero;
            Loc best = null;
            float bestDist = float.MaxValue;
            foreach (var l in LocationStore.All)
            {
                if (l.Type != t) continue;
                if (Plugin.OnlyExplored.Value && !l.Explored) continue;
                float d = (Flat(l.Pos) - Flat(me)).sqrMagnitude;
                if (d < bestDist)
                {
                    bestDist = d;
                    best = l;
                }
            }

            if (best == null)
            {
                Toast(L.T("nothing_here"));
                return;
            }

            if (Plugin.IsTypeHidden(t.Key))
            {
                Plugin.SetTypeHidden(t.Key, false);
                GamePins.ForceRefresh();
            }

            _selected = best;
            _cx = best.Pos.x;
            _cz = best.Pos.z;
            _zoom = Mathf.Max(_zoom, 0.08f);
            // bestDist is squared, so the square root gives the distance in world units for the
            // toast.
            Toast(L.F("nearest", L.F("distance", Mathf.RoundToInt(Mathf.Sqrt(bestDist)))));
        }

        private void AddGamePin(Vector3 pos, string name)
        {
            var mm = Minimap.instance;
            if (mm == null) return;
            // The pin Y is set to the ground height when ZoneSystem can report it.
            if (ZoneSystem.instance != null && ZoneSystem.instance.GetGroundHeight(pos, out float h)) pos.y = h;
            mm.AddPin(pos, Minimap.PinType.Icon3, name ?? "", true, false);
            // When the name is empty, the toast shows the rounded X, Z coordinates instead.
            Toast(L.F("pin_added", string.IsNullOrEmpty(name) ? string.Format("{0:0}, {1:0}", pos.x, pos.z) : name));
        }

        /// <summary>Right-click: remove own pin, toggle a radar pin, else the pin dialog.</summary>
        private void OnRightClick(Rect map, Vector2 m)
        {
            // A hovered pin is handled first. An own pin is removed. A radar pin has its hidden
            // state toggled. Any other pin is offered to the API, and a true return consumes the
            // click.
            if (_hoveredPin != null)
            {
                if (IsOwnPin(_hoveredPin))
                {
                    Minimap.instance?.RemovePin(_hoveredPin);
                    Toast(L.T("pin_removed"));
                    _hoveredPin = null;
                    return;
                }

                var radar = MapRadarBridge.Get(_hoveredPin);
                if (radar != null)
                {
                    if (MapRadarBridge.ToggleHidden(radar, out bool nowHidden))
                        Toast(L.T(nowHidden ? "radar_hidden" : "radar_unhidden"));
                    return;
                }

                if (WorldAtlasAPI.RaisePinRightClick(_hoveredPin)) return;
            }

            if (!Plugin.RightClickPin.Value) return;
            // The dialog is placed on the hovered location, taking its type name as the default
            // name, or else on the world point under the cursor with an empty name.
            var pos = _hovered != null ? _hovered.Pos : S2W(map, m);
            OpenPinDialog(map, m, pos, _hovered != null ? _hovered.Type.Name : "");
        }

        private void OpenPinDialog(Rect map, Vector2 screen, Vector3 pos, string name)
        {
            _pinDialog = true;
            _pinDialogFocus = true;
            _pinPos = pos;
            _pinName = name ?? "";
            // Opens 12 units below and right of the cursor, and flips to the other side when it
            // would overflow the map.
            _pinDialogRect = new Rect(screen.x + 12f, screen.y + 12f, LeftW, 170f);
            if (_pinDialogRect.xMax > map.xMax) _pinDialogRect.x = screen.x - 12f - _pinDialogRect.width;
            if (_pinDialogRect.yMax > map.yMax) _pinDialogRect.y = screen.y - 12f - _pinDialogRect.height;
        }

        private void DrawPinDialog(Rect map)
        {
            var ev = Event.current;
            // Enter is checked before the text field is drawn, so the key confirms the pin and is
            // consumed before the field sees it.
            if (ev.type == EventType.KeyDown && (ev.keyCode == KeyCode.Return || ev.keyCode == KeyCode.KeypadEnter))
            {
                ConfirmPin();
                ev.Use();
                return;
            }

            var r = _pinDialogRect;
            HubUI.Slot(r, false, true);
            HubUI.Header(new Rect(r.x + 14f, r.y + 8f, r.width - 28f, RowH), L.T("new_pin"));
            // Naming the next control lets GUI.FocusControl target the text field on the first
            // frame.
            GUI.SetNextControlName("wa_pin_name");
            _pinName = HubUI.TextField(new Rect(r.x + 14f, r.y + 42f, r.width - 28f, CatH), _pinName);
            if (_pinDialogFocus)
            {
                GUI.FocusControl("wa_pin_name");
                _pinDialogFocus = false;
            }

            // Game pin icons to choose from.
            if (_pinSprites == null) _pinSprites = LoadPinSprites();
            float px = r.x + 14f;
            for (int i = 0; i < PinTypes.Length; i++)
            {
                // Icon cells are 40 units wide, placed every 46 units. A cell whose sprite is null
                // shows its index number instead.
                var cell = new Rect(px + i * 46, r.y + 84f, 40f, 40f);
                bool cur = _pinIcon == i;
                HubUI.Slot(cell, cell.Contains(ev.mousePosition), cur);
                if (_pinSprites[i] != null) HubUI.DrawSprite(new Rect(cell.x + 6f, cell.y + 6f, 28f, 28f), _pinSprites[i]);
                else GUI.Label(cell, i.ToString(), HubUI.TileLabelStyle);
                if (GUI.Button(cell, GUIContent.none, GUIStyle.none)) _pinIcon = i;
            }

            if (HubUI.Button(new Rect(r.xMax - 104f, r.y + 84f, 90f, 40f), L.T("ok"))) ConfirmPin();
            HubUI.LabelDim(new Rect(r.x + 14f, r.y + 130f, r.width - 28f, 30f), string.Format("X: {0:0}   Z: {1:0}", _pinPos.x, _pinPos.z));
        }

        /// <summary>
        /// Closes the dialog and drops focus before anything else, so both happen even when there
        /// is no Minimap and no pin is added.
        /// </summary>
        private void ConfirmPin()
        {
            _pinDialog = false;
            GUIUtility.keyboardControl = 0;
            var mm = Minimap.instance;
            if (mm == null) return;
            var pos = _pinPos;
            if (ZoneSystem.instance != null && ZoneSystem.instance.GetGroundHeight(pos, out float h)) pos.y = h;
            // The selected index is clamped into the PinTypes range before the pin type is picked.
            mm.AddPin(pos, PinTypes[Mathf.Clamp(_pinIcon, 0, PinTypes.Length - 1)], _pinName ?? "", true, false);
            Toast(L.F("pin_added", string.IsNullOrEmpty(_pinName) ? string.Format("{0:0}, {1:0}", pos.x, pos.z) : _pinName));
        }

        /// <summary>Icon sprites per pin type, read off the Minimap icon list by type name.</summary>
        private static Sprite[] LoadPinSprites()
        {
            var arr = new Sprite[PinTypes.Length];
            var mm = Minimap.instance;
            if (mm == null) return arr;
            try
            {
                var list = HarmonyLib.AccessTools.Field(typeof(Minimap), "m_icons")?.GetValue(mm) as System.Collections.IList;
                if (list != null)
                    foreach (var ic in list)
                    {
                        if (ic == null) continue;
                        var t = ic.GetType();
                        object name = HarmonyLib.AccessTools.Field(t, "m_name")?.GetValue(ic);
                        var sprite = HarmonyLib.AccessTools.Field(t, "m_icon")?.GetValue(ic) as Sprite;
                        if (name == null || sprite == null) continue;
                        int idx = Array.IndexOf(PinTypes, (Minimap.PinType) name);
                        if (idx >= 0) arr[idx] = sprite;
                    }
            }
            catch (Exception e)
            {
                Plugin.LogError("Pin icons: " + e.Message);
            }

            return arr;
        }

        private void DrawPinTooltip(Rect map, Minimap.PinData pin, Vector2 mouse)
        {
            // Radar pins are shown by RadarName. Non-mob radar pins also get a right-click show or
            // hide hint. Other pins use their own name, and an empty result draws nothing.
            var radar = IsOwnPin(pin) ? null : MapRadarBridge.Get(pin);
            string text = radar != null ? RadarName(radar) : pin.m_name;
            if (radar != null && !radar.IsMob) text += radar.Hidden ? "   ·   " + L.T("radar_rmb_show") : "   ·   " + L.T("radar_rmb_hide");
            if (string.IsNullOrEmpty(text)) return;
            var size = HubUI.LabelStyle.CalcSize(new GUIContent(text));
            var box = new Rect(mouse.x + 18f, mouse.y + 14f, Mathf.Max(160f, size.x + 28f), 34f);
            if (box.xMax > map.xMax) box.x = mouse.x - 18f - box.width;
            if (box.yMax > map.yMax) box.y = mouse.y - 14f - box.height;
            HubUI.Slot(box, false, false);
            GUI.Label(new Rect(box.x + 14f, box.y, box.width - 20f, box.height), text, HubUI.NoWrap(HubUI.LabelStyle));
        }

        // ---- Helpers ------------------------------------------------------

        private static string ModPinsLabel() => WorldAtlasAPI.MapRadarInstalled ? L.T("radar_pins") : L.T("mod_pins");

        /// <summary>A foreign mod's getter must not kill the UI.</summary>
        private static bool SafeGet(Func<bool> f)
        {
            try
            {
                // A null getter or one that throws reads as false.
                return f != null && f();
            }
            catch
            {
                return false;
            }
        }

        private static string SafeLabel(Func<string> f)
        {
            try
            {
                // A null delegate, a null result or an exception all give an empty label.
                return f?.Invoke() ?? "";
            }
            catch
            {
                return "";
            }
        }

        private void Toast(string msg)
        {
            _toast = msg;
            // The toast uses unscaled time, so it still expires while the game is paused or
            // slowed.
            _toastUntil = Time.unscaledTime + 2.5f;
        }

        private void RefreshFog()
        {
            // Clears the dirty flag and schedules the next periodic refresh three seconds ahead.
            _fogDirty = false;
            _nextFog = Time.unscaledTime + 3f;
            // Recomputes the explored flag of every location from the renderer. The fog texture is
            // rebuilt only while dimming is enabled.
            foreach (var l in LocationStore.All) l.Explored = MapRenderer.IsExplored(l.Pos);
            if (Plugin.DimUnexplored.Value) MapRenderer.RebuildFog();
        }

        /// <summary>
        /// Zeroes Y so distances between points are measured on the ground plane only.
        /// </summary>
        private static Vector3 Flat(Vector3 v) => new Vector3(v.x, 0f, v.z);
    }
}
