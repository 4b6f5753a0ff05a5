/*
 * Draws the location checklist over the map in a scaled virtual coordinate space. The overlay is
 * either a collapsed tab, or a panel with a status line, a search field, bulk buttons and a
 * scrollable list of categories and types. Draw runs on every GUI pass and ends with a tooltip for
 * the nearest pin under the cursor. Each pass records the panel's screen rectangle and search
 * focus, which MouseOver and Typing report between passes; Hidden clears them. Whether a type is
 * shown depends on two layers kept in Plugin: the set of shown categories, and per-type hidden
 * flags. A type is on only if its category is shown and it is not hidden. Every change to either
 * layer, and every change to the search text, calls GamePins.ForceRefresh.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using HarmonyLib;
using ModHub;
using UnityEngine;

namespace WorldAtlas
{
    /// <summary>Scrollable location checklist on the map screen, and the panel's IMGUI box.</summary>
    internal static class MapPanel
    {
        /// <summary>
        /// These sizes are in virtual units; scale converts them to screen pixels.
        /// </summary>
        private const float PanelW = 300f, RowH = 26f, CatH = 30f;
        private const string SearchControl = "wa_map_search";

        public static string Search = "";
        /// <summary>
        /// Holds the search text from the previous Draw so a change can be detected after the text
        /// field has updated Search.
        /// </summary>
        private static string _lastSearch = "";

        public static bool MouseOver
        {
            get
            {
                if (!_visible) return false;
                Vector2 mouse = Input.mousePosition;
                // Input.mousePosition counts from the bottom of the screen, while GUI rectangles
                // count from the top. With Screen.height 1080 and mouse.y 1000, the test point's y
                // is 80.
                return _screenRect.Contains(new Vector2(mouse.x, Screen.height - mouse.y));
            }
        }

        public static bool Typing => _visible && _hasFocus;

        /// <summary>
        /// An empty search matches everything. The display name is compared case-insensitively with
        /// current-culture rules, and the sample prefab name is compared case-insensitively with
        /// ordinal rules.
        /// </summary>
        public static bool MatchesSearch(LocType t) => string.IsNullOrEmpty(Search)
            || t.Name.IndexOf(Search, StringComparison.CurrentCultureIgnoreCase) >= 0
            || t.SamplePrefab.IndexOf(Search, StringComparison.OrdinalIgnoreCase) >= 0;

        public static void Hidden()
        {
            if (_visible && _hasFocus) GUIUtility.keyboardControl = 0;   // don't carry a focused search box into gameplay
            _visible = false;
            _hasFocus = false;
        }

        public static void Draw()
        {
            Vector2 screen = HubUI.BeginScaled();
            // For example, Screen.height 1440 with a virtual height of 1080 gives a scale of about
            // 1.333.
            float scale = Screen.height / screen.y;   // virtual → screen points
            // The finally block keeps BeginScaled and EndScaled paired even if drawing throws.
            try
            {
                EnsureStyles();
                if (Plugin.MapPanelCollapsed.Value) DrawCollapsed(scale);
                else DrawPanel(screen, scale);
                DrawHoverTooltip(scale);
            }
            finally
            {
                HubUI.EndScaled();
            }
            // The check runs after drawing because HubUI.TextField is what changed Search during
            // this pass.
            if (Search != _lastSearch)      // the search field lives here, so react here
            {
                _lastSearch = Search;
                GamePins.ForceRefresh();
            }
        }

        // ---------- styles ----------

        private static GUIStyle _countStyle, _smallDim, _tipTitle, _row, _rowOff, _cat, _catOff;

        private static void EnsureStyles()
        {
            // Styles are rebuilt only on the first call or when HubUI.Font changes, since they are
            // cloned from HubUI's base styles.
            if (_countStyle != null && _countStyle.font == HubUI.Font) return;
            _countStyle = new GUIStyle(HubUI.LabelDimStyle) { alignment = TextAnchor.MiddleRight, wordWrap = false, fontSize = 14 };
            _smallDim = new GUIStyle(HubUI.LabelDimStyle) { fontSize = 13, wordWrap = false };
            _tipTitle = new GUIStyle(HubUI.HeaderStyle) { fontSize = 18, wordWrap = false };
            _row = new GUIStyle(HubUI.LabelStyle) { fontSize = 16, fontStyle = FontStyle.Normal, wordWrap = false, richText = true, alignment = TextAnchor.MiddleLeft };
            _row.normal.textColor = new Color32(240, 230, 205, 255);
            _rowOff = new GUIStyle(_row); _rowOff.normal.textColor = new Color32(165, 152, 128, 255);
            _cat = new GUIStyle(_row) { fontSize = 17, fontStyle = FontStyle.Bold }; _cat.normal.textColor = HubUI.GoldBright;
            _catOff = new GUIStyle(_cat); _catOff.normal.textColor = new Color32(150, 130, 95, 255);
            _countStyle.normal.textColor = new Color32(185, 172, 145, 255); _countStyle.fontStyle = FontStyle.Normal;
            _smallDim.fontStyle = FontStyle.Normal; _smallDim.normal.textColor = new Color32(200, 188, 160, 255);
        }

        private static void SetScreenRect(Rect virtualRect, float scale)
        {
            // Stores the rectangle in screen pixels for MouseOver and marks the overlay visible
            // for this frame.
            _screenRect = new Rect(virtualRect.x * scale, virtualRect.y * scale, virtualRect.width * scale, virtualRect.height * scale);
            _visible = true;
        }

        // ---------- panel ----------

        private static void DrawCollapsed(float scale)
        {
            // The tab sits at the same origin as the full panel.
            Rect tab = new Rect(20, 90, 150, 40);
            SetScreenRect(tab, scale);
            // The collapsed tab has no search field, so focus is cleared.
            _hasFocus = false;
            if (HubUI.Button(tab, L.T("panel_title") + "  ▸")) Plugin.MapPanelCollapsed.Value = false;
        }

        private static void DrawPanel(Vector2 screen, float scale)
        {
            const float panelX = 20f, panelY = 90f;
            // The panel is capped at 760 virtual units tall. A virtual height of 1080 gives
            // min(900, 760) = 760, and a height of 800 gives 620.
            float panelH = Mathf.Min(screen.y - 180f, 760f);
            Rect panel = new Rect(panelX, panelY, PanelW, panelH);
            SetScreenRect(panel, scale);

            Color was = GUI.color;
            // The white texture is tinted to a dark, mostly opaque fill, then GUI.color is
            // restored so later controls are not tinted.
            GUI.color = new Color(0.07f, 0.065f, 0.06f, 0.93f);
            GUI.DrawTexture(panel, Texture2D.whiteTexture);
            GUI.color = was;
            GUI.Box(panel, GUIContent.none, HubUI.InnerFrameStyle);

            Rect inner = new Rect(panel.x + 14, panel.y + 10, panel.width - 28, panel.height - 20);
            float y = inner.y;

            HubUI.Header(new Rect(inner.x, y, inner.width - 84, CatH), L.T("panel_title"));
            // Because of the else-if chain, a pass in which the gear or collapse button is clicked
            // draws nothing below the header.
            if (HubUI.Button(new Rect(inner.xMax - 78, y, 36, CatH), "⚙"))
            {
                GUIUtility.keyboardControl = 0;     // don't strand a focused search box behind the modal
                Plugin.CloseVanillaMap();
                Plugin.OpenSettings();
            }
            else if (HubUI.Button(new Rect(inner.xMax - 36, y, 36, CatH), "◂"))
            {
                Plugin.MapPanelCollapsed.Value = true;
                GUIUtility.keyboardControl = 0;
            }
            else
            {
                y += CatH + 2;
                GUI.Label(new Rect(inner.x, y, inner.width, 20f), StatusText(), _smallDim);
                y += 24f;

                Rect searchRect = new Rect(inner.x, y, inner.width, CatH);
                // The search field gets a name so the next line can tell whether it holds keyboard
                // focus.
                GUI.SetNextControlName(SearchControl);
                Search = HubUI.TextField(searchRect, Search);
                _hasFocus = GUI.GetNameOfFocusedControl() == SearchControl;
                // The placeholder text appears only when the field is empty and unfocused.
                if (string.IsNullOrEmpty(Search) && !_hasFocus)
                    GUI.Label(new Rect(searchRect.x + 10, searchRect.y, searchRect.width, searchRect.height), L.T("search"), HubUI.LabelDimStyle);
                y += CatH + 6;

                // The inner width is 300 − 28 = 272, so each half-width button is (272 − 8) / 2 =
                // 132 wide.
                float half = (inner.width - 8) * 0.5f;
                if (HubUI.Button(new Rect(inner.x, y, half, 28f), L.T("all"))) SetAll(true);
                if (HubUI.Button(new Rect(inner.x + half + 8, y, half, 28f), L.T("none"))) SetAll(false);
                y += 32f;
                if (HubUI.Button(new Rect(inner.x, y, half, RowH), L.T("collapse_all"))) Plugin.SetAllCollapsed(true);
                if (HubUI.Button(new Rect(inner.x + half + 8, y, half, RowH), L.T("expand_all"))) Plugin.SetAllCollapsed(false);
                y += RowH + 6f;

                DrawList(new Rect(inner.x, y, inner.width, inner.yMax - y));
            }
        }

        // ---------- list ----------

        private static Vector2 _scroll;
        private static Rect _screenRect;
        private static bool _visible;
        private static bool _hasFocus;
        private static readonly Dictionary<LocType, int> _foundByType = new Dictionary<LocType, int>();
        /// <summary>
        /// Both start at -1 so the first call to FoundOf always builds the cache.
        /// </summary>
        private static int _foundVer = -1, _locVer = -1;

        /// <summary>
        /// Counts found locations per type in one pass over LocationStore.All. The pass repeats
        /// only when FoundStore.Version or LocationStore.Version differs from the cached pair.
        /// Types with no found locations return 0.
        /// </summary>
        internal static int FoundOf(LocType t)
        {
            if (_foundVer != FoundStore.Version || _locVer != LocationStore.Version)
            {
                _foundVer = FoundStore.Version; _locVer = LocationStore.Version;
                _foundByType.Clear();
                foreach (Loc l in LocationStore.All) if (l.Found)
                {
                    _foundByType.TryGetValue(l.Type, out int n);
                    _foundByType[l.Type] = n + 1;
                }
            }
            return _foundByType.TryGetValue(t, out int found) ? found : 0;
        }

        private static void ToggleEntry(Rect r, BepInEx.Configuration.ConfigEntry<bool> e, string text)
        {
            // The config value is written, and pins refreshed, only when the toggle actually
            // changes.
            bool val = HubUI.Toggle(r, e.Value, text);
            if (val == e.Value) return;
            e.Value = val;
            GamePins.ForceRefresh();
        }

        private static string StatusText()
        {
            switch (LocationStore.Status)
            {
                case LocationStore.State.Ready:
                    // The crossed count is appended only when CrossStore.Count is above zero.
                    return L.F("status_count", LocationStore.All.Count) + "   ·   " + L.F("found_count", FoundStore.Count) + (CrossStore.Count > 0 ? "   ·   " + L.F("crossed_count", CrossStore.Count) : "");
                case LocationStore.State.NoServerMod:
                    return L.T("status_noserver");
                default:
                    return L.T("status_loading");
            }
        }

        private static bool CatOn(string cat) => Plugin.GameMapCategorySet().Contains(cat);

        private static void SetCat(string cat, bool on)
        {
            // Edits a copy of the current shown set, then hands the whole set to
            // Plugin.SetShownCategories.
            HashSet<string> s = new HashSet<string>(Plugin.GameMapCategorySet());
            if (on) s.Add(cat); else s.Remove(cat);
            Plugin.SetShownCategories(s);
        }

        private static List<LocType> TypesOf(string cat)
        {
            List<LocType> list = new List<LocType>();
            // Lists only types that have at least one instance and match the search, ordered by
            // Catalog.Compare.
            foreach (LocType t in Catalog.Types.Values) if (t.Category == cat && t.Count > 0 && MatchesSearch(t)) list.Add(t);
            list.Sort(Catalog.Compare);
            return list;
        }

        private static void SetAll(bool on)
        {
            List<string> keys = new List<string>();
            // Keys are gathered only from types that match the search, so turning everything on
            // leaves the hidden flags of filtered-out types unchanged.
            foreach (LocType t in Catalog.Types.Values) if (t.Count > 0 && MatchesSearch(t)) keys.Add(t.Key);
            if (on)
            {
                Plugin.SetShownCategories(new HashSet<string>(Catalog.Categories));
                Plugin.SetTypesHidden(keys, false);            // "all" means every visible thing, not every when-shown thing
            }
            else Plugin.SetShownCategories(new HashSet<string>());
            GamePins.ForceRefresh();
        }

        private static void DrawList(Rect r)
        {
            // The first pass measures the content height. Each category header adds CatH + 3, and
            // an expanded category adds RowH per type; searching forces every category open. For
            // example, two categories with one of them expanded to five types give 2 × 33 + 5 × 26
            // = 196.
            bool searching = !string.IsNullOrEmpty(Search);
            List<KeyValuePair<string, List<LocType>>> cats = new List<KeyValuePair<string, List<LocType>>>();
            float contentH = 0;
            foreach (string c in Catalog.Categories)
            {
                List<LocType> types = TypesOf(c);
                if (types.Count == 0) continue;
                cats.Add(new KeyValuePair<string, List<LocType>>(c, types));
                contentH += CatH + 3f;
                if (searching || !Plugin.IsCollapsed(c)) contentH += types.Count * RowH;
            }
            if (cats.Count == 0)
            {
                // The "nothing here" text appears only once locations are Ready; while loading,
                // the label is blank.
                GUI.Label(new Rect(r.x, r.y, r.width, 24f), LocationStore.Status == LocationStore.State.Ready ? L.T("nothing_here") : "", _smallDim);
                return;
            }

            // The content is 14 units narrower than the view to leave room for the vertical
            // scrollbar.
            Rect content = new Rect(0, 0, r.width - 14, contentH);
            _scroll = GUI.BeginScrollView(r, _scroll, content, false, false, GUIStyle.none, GUI.skin.verticalScrollbar);
            float cy = 0;
            // The mouse position is read inside the scroll view, so it is in content coordinates
            // and matches the row rectangles used for hover highlighting.
            Vector2 mouse = Event.current.mousePosition;

            foreach (KeyValuePair<string, List<LocType>> cp in cats)
            {
                string cat = cp.Key;
                bool on = CatOn(cat);
                bool expanded = searching || !Plugin.IsCollapsed(cat);

                int total = 0;
                bool allVisible = true;
                // total sums the instances across the listed types. allVisible fails if any listed
                // type is hidden.
                foreach (LocType t in cp.Value) { total += t.Count; if (Plugin.IsTypeHidden(t.Key)) allVisible = false; }

                Rect cr = new Rect(0, cy, content.width, CatH);
                HubUI.Slot(cr, cr.Contains(mouse), false);
                // The category box shows as checked only if the category is shown and none of its
                // listed types is hidden.
                bool catCheck = on && allVisible;
                bool newCheck = HubUI.Toggle(new Rect(cr.x + 6, cr.y, 24, cr.height), catCheck, "");
                if (newCheck != catCheck)
                {
                    // Checking the box shows the category and unhides its listed types. Unchecking
                    // it only removes the category from the shown set and keeps per-type flags.
                    if (newCheck) { SetCat(cat, true); List<string> keys = new List<string>(); foreach (LocType t in cp.Value) keys.Add(t.Key); Plugin.SetTypesHidden(keys, false); }
                    else SetCat(cat, false);
                    GamePins.ForceRefresh();
                }
                HubUI.Dot(new Vector2(cr.x + 40, cr.center.y), 10f, Catalog.CategoryColor(cat));
                Rect nameR = new Rect(cr.x + 50, cr.y, cr.width - 50 - 64, cr.height);
                GUI.Label(nameR, Catalog.CategoryName(cat), on ? _cat : _catOff);
                GUI.Label(new Rect(cr.xMax - 70, cr.y, 44, cr.height), total.ToString(), _countStyle);
                GUI.Label(new Rect(cr.xMax - 22, cr.y, 18, cr.height), expanded ? "▾" : "▸", HubUI.LabelStyle);
                // An invisible button covering the name and the area to its right toggles
                // collapse. It is skipped while searching, because search forces every category
                // open.
                if (!searching && GUI.Button(new Rect(nameR.x, cr.y, cr.xMax - nameR.x, cr.height), GUIContent.none, GUIStyle.none))
                    Plugin.ToggleCollapsed(cat);
                cy += CatH + 3f;

                if (!expanded) continue;

                foreach (LocType lt in cp.Value)
                {
                    Rect row = new Rect(14, cy, content.width - 14, RowH);
                    // A type counts as on only if its category is also on.
                    bool typeOn = on && !Plugin.IsTypeHidden(lt.Key);
                    bool nowTypeOn = HubUI.Toggle(new Rect(row.x, row.y, 22, row.height), typeOn, "");
                    if (nowTypeOn != typeOn)
                    {
                        if (nowTypeOn)
                        {
                            if (!on)                        // the one you just switched on is all that's on
                            {
                                List<string> keys = new List<string>();
                                // Only the listed siblings are hidden, so types that the search
                                // filters out keep whatever flags they already had.
                                foreach (LocType other in cp.Value) if (other != lt) keys.Add(other.Key);
                                Plugin.SetTypesHidden(keys, true);
                                SetCat(cat, true);
                            }
                            Plugin.SetTypeHidden(lt.Key, false);
                        }
                        else Plugin.SetTypeHidden(lt.Key, true);
                        GamePins.ForceRefresh();
                    }
                    Rect ico = new Rect(row.x + 28, row.y + 3, 20, 20);
                    Sprite sp = Icons.Get(lt);
                    // When a type has no icon sprite, a dot in the category's colour is drawn
                    // instead.
                    if (sp != null) Icons.Draw(ico, lt); else HubUI.Dot(ico.center, 10f, Catalog.CategoryColor(lt.Category));
                    GUI.Label(new Rect(ico.xMax + 6, row.y, row.width - (ico.xMax + 6 - row.x) - 46, row.height), lt.Name, typeOn ? _row : _rowOff);
                    int found = FoundOf(lt);
                    // When some locations of the type are found, the found count is shown in green
                    // before the total, for example "3/12"; otherwise only the total is shown.
                    GUI.Label(new Rect(row.xMax - 70, row.y, 66, row.height), found > 0 ? $"<color=#7CD67C>{found}</color>/{lt.Count}" : lt.Count.ToString(), _countStyle);
                    cy += RowH;
                }
            }
            GUI.EndScrollView();
        }

        // ---------- tooltip ----------

        private static MethodInfo _screenToWorld;

        /// <summary>Card for the nearest pinned location under the cursor.</summary>
        private static void DrawHoverTooltip(float scale)
        {
            // No tooltip is shown while the cursor is over the panel.
            if (MouseOver || Minimap.instance == null) return;
            if (_screenToWorld == null)
                _screenToWorld = AccessTools.Method(typeof(Minimap), "ScreenToWorldPoint", new Type[] { typeof(Vector3) }, null);
            // If Minimap has no ScreenToWorldPoint(Vector3) method, no tooltip is ever shown.
            if (_screenToWorld == null) return;

            Vector3 m = Input.mousePosition;
            Vector3 w, w2;
            try
            {
                w = (Vector3)_screenToWorld.Invoke(Minimap.instance, new object[] { m });
                // A second point 16 × scale pixels to the right is projected so the pick radius
                // can be measured in world units.
                w2 = (Vector3)_screenToWorld.Invoke(Minimap.instance, new object[] { m + new Vector3(16f * scale, 0, 0) });
            }
            catch { return; }

            // The pick radius is the world distance spanned by those 16 scaled pixels, with a
            // minimum of one world unit.
            float pickRadius = Mathf.Max(1f, Vector3.Distance(Flat(w), Flat(w2)));

            Loc best = null;
            // Squared distances are compared against the squared radius, so the nearest pin lying
            // strictly inside the radius wins.
            float bestD = pickRadius * pickRadius;
            foreach (KeyValuePair<Minimap.PinData, Loc> kv in GamePins.Pins)
            {
                float d = (Flat(kv.Value.Pos) - Flat(w)).sqrMagnitude;
                if (d < bestD) { bestD = d; best = kv.Value; }
            }
            if (best == null) return;

            // Coordinates are formatted with no decimals.
            string detail = $"X: {best.Pos.x:0}   Z: {best.Pos.z:0}";
            if (Player.m_localPlayer != null)
                detail += "   ·   " + L.F("distance", Mathf.RoundToInt(Vector3.Distance(Flat(Player.m_localPlayer.transform.position), Flat(best.Pos))));

            float width = Mathf.Max(_tipTitle.CalcSize(new GUIContent(best.Type.Name)).x,
                _smallDim.CalcSize(new GUIContent(detail)).x) + 28f;
            // The mouse position is flipped to top-origin coordinates and divided by scale to get
            // virtual GUI coordinates.
            Vector2 msVirtual = new Vector2(m.x, Screen.height - m.y) / scale;
            Rect tip = new Rect(msVirtual.x + 20, msVirtual.y + 16, width, 54);
            Vector2 scr = new Vector2(Screen.width, Screen.height) / scale;
            // If the card would run past the right or bottom edge, it is placed to the left of or
            // above the cursor instead.
            if (tip.xMax > scr.x) tip.x = msVirtual.x - 20 - tip.width;
            if (tip.yMax > scr.y) tip.y = msVirtual.y - 16 - tip.height;

            HubUI.Slot(tip, false, false);
            GUI.Label(new Rect(tip.x + 14, tip.y + 5, tip.width - 20, 24), best.Type.Name, _tipTitle);
            GUI.Label(new Rect(tip.x + 14, tip.y + CatH, tip.width - 20, 20), detail, _smallDim);
        }

        /// <summary>
        /// Zeroing y makes every distance that uses this helper horizontal only.
        /// </summary>
        private static Vector3 Flat(Vector3 v) { v.y = 0; return v; }
    }
}
