/*
 * An IMGUI settings panel that edits BepInEx config entries through buffered copies. The
 * constructor registers one typed buffer per entry. Open loads every buffer and turns on the input
 * block held under BlockOwner. Draw then renders tabs, a scrolling body and a footer on each pass.
 * Apply saves the buffers and reads them back, while Close releases the block without saving. Rows
 * are placed by a running _y cursor that DrawBody resets, and the height that cursor reaches sizes
 * the scroll view on the next pass.
 */
using System;
using System.Collections.Generic;
using BepInEx.Configuration;
using ModHub;
using UnityEngine;

namespace WorldAtlas
{
    /// <summary>
    /// Settings window: tabs General / Map view / In-game pins over one scrolling column of rows,
    /// and Defaults | Cancel | Apply at the bottom. Every row edits a copy of its setting; only Apply
    /// writes the copies to the config.
    /// </summary>
    internal class SettingsWindow
    {
        /// <summary>
        /// Open and Close must pass this same owner key, so the block they set and clear is one and
        /// the same.
        /// </summary>
        private const string BlockOwner = "worldatlas_settings";
        /// <summary>
        /// Card width; Draw centres the card horizontally with (res.x - W) / 2.
        /// </summary>
        private const float W = 860f;
        private const float RowH = 30f;
        /// <summary>
        /// Vertical space Row adds below every row.
        /// </summary>
        private const float Gap = 6f;

        public bool IsOpen { get; private set; }
        /// <summary>
        /// While true, Draw takes the next KeyDown as the new hotkey.
        /// </summary>
        public bool IsRebinding { get; private set; }

        /// <summary>
        /// Keyed by the ConfigEntry instance itself; Ed throws for an entry the constructor never
        /// registered.
        /// </summary>
        private readonly Dictionary<object, Edit> _edits = new Dictionary<object, Edit>();
        private int _tab;
        private Vector2 _scroll;
        /// <summary>
        /// Height the rows reached on the last pass, used to size the next scroll view.
        /// </summary>
        private float _contentH;
        /// <summary>
        /// _y is the layout cursor inside the scroll view and _w the full row width; DrawBody sets
        /// both before any tab draws.
        /// </summary>
        private float _y, _w;
        /// <summary>
        /// Run once at the end of Draw, then cleared.
        /// </summary>
        private Action _after;
        private string _toast;
        /// <summary>
        /// Time.unscaledTime until which the toast shows; 0 hides it.
        /// </summary>
        private float _toastUntil;

        /// <summary>
        /// Non-generic base, so buffers of every type fit one dictionary and can be loaded, reset
        /// or saved in one loop.
        /// </summary>
        private abstract class Edit
        {
            public abstract void Load();
            public abstract void Reset();
            public abstract void Save();
        }

        private sealed class Edit<T> : Edit
        {
            private readonly ConfigEntry<T> _entry;
            public T Value;
            public Edit(ConfigEntry<T> entry) => _entry = entry;
            public override void Load() => Value = _entry.Value;
            /// <summary>
            /// DefaultValue is an object and is cast back to T here.
            /// </summary>
            public override void Reset() => Value = (T) _entry.DefaultValue;

            public override void Save()
            {
                // Only real changes are written, so unchanged settings fire no change events.
                if (!EqualityComparer<T>.Default.Equals(_entry.Value, Value)) _entry.Value = Value;
            }
        }

        public SettingsWindow()
        {
            // Every entry a row reads through Ed must be registered here, or drawing that row
            // throws.
            Reg(Plugin.Enabled); Reg(Plugin.OpenKey); Reg(Plugin.ReplaceMap); Reg(Plugin.RevealMap);
            Reg(Plugin.ShareFound); Reg(Plugin.FoundRadius); Reg(Plugin.MarkFound); Reg(Plugin.HideFound);
            Reg(Plugin.CrossOnClick); Reg(Plugin.ShareCrossed); Reg(Plugin.HideCrossed);
            Reg(Plugin.Quality); Reg(Plugin.UseIcons); Reg(Plugin.SiteIcons); Reg(Plugin.GameArt);
            Reg(Plugin.IconSize); Reg(Plugin.ShowLabels); Reg(Plugin.RightClickPin);
            Reg(Plugin.GameMapEnabled); Reg(Plugin.GameMapNames); Reg(Plugin.GameMapOnlyExplored);
            Reg(Plugin.MapPanelEnabled); Reg(Plugin.GameMapMaxPins); Reg(Plugin.GameMapLargeScale);
            Reg(Plugin.GameMapSmallScale); Reg(Plugin.ZoomScaling); Reg(Plugin.ZoomMinScale);
            Reg(Plugin.ZoomLabelsFrom); Reg(Plugin.GameMapCategories);
        }

        /// <summary>
        /// Registering an entry twice replaces its buffer.
        /// </summary>
        private void Reg<T>(ConfigEntry<T> entry) => _edits[entry] = new Edit<T>(entry);
        /// <summary>
        /// T must match the type used at registration, or the cast throws.
        /// </summary>
        private Edit<T> Ed<T>(ConfigEntry<T> entry) => (Edit<T>) _edits[entry];

        public void Open()
        {
            // Reloading on each open means edits dropped by an earlier Close never reappear.
            foreach (var e in _edits.Values) e.Load();
            IsOpen = true;
            IsRebinding = false;
            _toastUntil = 0f;
            ModHubAPI.SetInputBlock(BlockOwner, true);
        }

        /// <summary>Closing drops any edits that were not applied.</summary>
        public void Close()
        {
            // A second Close returns here, so the input block is released only once per open.
            if (!IsOpen) return;
            IsOpen = false;
            IsRebinding = false;
            // Clears keyboard focus so no field keeps taking keys once the window is gone.
            GUIUtility.keyboardControl = 0;
            ModHubAPI.SetInputBlock(BlockOwner, false);
        }

        public void Draw()
        {
            // While rebinding, the next key press is the new atlas key; Escape only cancels.
            var ev = Event.current;
            // This runs before any control is drawn, and ev.Use marks the key as used so no button
            // below reacts to it; KeyDown events that carry KeyCode.None are skipped.
            if (IsRebinding && ev.type == EventType.KeyDown && ev.keyCode != KeyCode.None)
            {
                // Escape keeps the old shortcut; any other key becomes a one-key shortcut, held
                // only in the buffer until Apply.
                if (ev.keyCode != KeyCode.Escape) Ed(Plugin.OpenKey).Value = new KeyboardShortcut(ev.keyCode);
                IsRebinding = false;
                ev.Use();
            }

            // EndScaled sits in finally so it pairs with BeginScaled even on the early return
            // below.
            var res = HubUI.BeginScaled();
            try
            {
                // For a scaled size of 1920×1080 the card is at x 530, y 40, with height 1000.
                var card = new Rect((res.x - W) * 0.5f, 40f, W, res.y - 80f);
                HubUI.Window(card);
                if (HubUI.CloseButton(card))
                {
                    Close();
                    // Returning inside try still runs finally but skips the deferred action below,
                    // which then waits for the next Draw.
                    return;
                }

                GUI.Label(new Rect(card.x + 30f, card.y + 18f, card.width - 60f, 50f), L.T("title").ToUpperInvariant(), HubUI.TitleStyle);
                DrawTabs(new Rect(card.x + 30f, card.y + 76f, card.width - 60f, 36f));
                // The body starts below the tabs and leaves 80 for the footer; a card 1000 high
                // gives a body 796 high.
                var body = new Rect(card.x + 30f, card.y + 124f, card.width - 60f, card.height - 124f - 80f);
                DrawBody(body);
                DrawFooter(new Rect(card.x + 30f, card.yMax - 62f, card.width - 60f, 36f));
            }
            finally
            {
                HubUI.EndScaled();
            }

            // Actions that close this window run after drawing has finished.
            var after = _after;
            // Cleared before the call, so the action runs once and anything it schedules waits for
            // the next Draw.
            _after = null;
            after?.Invoke();
        }

        private void DrawTabs(Rect r)
        {
            string[] tabs = {L.T("tab_general"), L.T("tab_map"), L.T("tab_game")};
            // Three tabs share the width less two 10-unit gaps; a width of 800 gives 260 per tab.
            float tw = (r.width - 2f * 10f) / tabs.Length;
            // Clicking the current tab does nothing; a switch also scrolls back to the top.
            for (int i = 0; i < tabs.Length; i++)
                if (Choice(new Rect(r.x + i * (tw + 10f), r.y, tw, r.height), tabs[i], _tab == i) && _tab != i)
                {
                    _tab = i;
                    _scroll = Vector2.zero;
                }
        }

        private void DrawBody(Rect r)
        {
            // The content height is the one measured on the previous pass.
            var view = new Rect(0f, 0f, r.width - 16f, Mathf.Max(_contentH, r.height));
            // The view leaves 16 for the scrollbar and is at least as tall as the body, so short
            // tabs don't scroll. Right after a tab switch it still uses the old tab's height for
            // one pass.
            _scroll = GUI.BeginScrollView(r, _scroll, view, false, false, GUIStyle.none, GUI.skin.verticalScrollbar);
            _y = 0f;
            _w = view.width - 10f;
            if (_tab == 0) General();
            else if (_tab == 1) MapView();
            else GamePinsTab();
            // The cursor's final position is the content height for the next pass.
            _contentH = _y;
            GUI.EndScrollView();
        }

        private void DrawFooter(Rect r)
        {
            const float bw = 150f;
            // Defaults only resets the buffers; nothing reaches the config until Apply.
            if (HubUI.Button(new Rect(r.x, r.y, bw, r.height), L.T("defaults")))
                foreach (var e in _edits.Values) e.Reset();
            if (HubUI.Button(new Rect(r.xMax - bw, r.y, bw, r.height), L.T("apply"))) Apply();
            // Deferred so the window closes after drawing ends; unapplied edits are dropped.
            if (HubUI.Button(new Rect(r.xMax - 2f * bw - 10f, r.y, bw, r.height), L.T("cancel"))) _after = Close;
            // The toast sits between Defaults and Cancel; with a footer 800 wide it gets 170.
            if (!string.IsNullOrEmpty(_toast) && Time.unscaledTime <= _toastUntil)
                GUI.Label(new Rect(r.x + bw + 10f, r.y, r.width - 4f * bw - 30f, r.height), _toast, HubUI.TileLabelStyle);
        }

        private void Apply()
        {
            IsRebinding = false;
            foreach (var e in _edits.Values) e.Save();
            // Read back what the config kept (ranges clamp).
            foreach (var e in _edits.Values) e.Load();
            GamePins.ForceRefresh();
            _toast = L.T("applied");
            // Unscaled time keeps the 2.5-second toast counting while game time is paused.
            _toastUntil = Time.unscaledTime + 2.5f;
        }

        // ---- Tabs ---------------------------------------------------------

        private void General()
        {
            var row = Row(RowH + 4f);
            HubUI.Label(new Rect(row.x, row.y, 220f, row.height), L.T("hotkey"));
            string key = IsRebinding ? L.T("press_key") : Ed(Plugin.OpenKey).Value.ToString();
            // A second press cancels the wait for a key.
            if (HubUI.Button(new Rect(row.x + 230f, row.y, 300f, row.height), key)) IsRebinding = !IsRebinding;
            // Deferred to the end of Draw like Cancel.
            if (HubUI.Button(new Rect(row.xMax - 220f, row.y, 220f, row.height), L.T("open_atlas"))) _after = Plugin.OpenAtlas;
            Check(Plugin.Enabled, "enabled");
            Check(Plugin.ReplaceMap, "replace_map");
            Hint("replace_hint");
            Check(Plugin.RevealMap, "reveal_map");
            Hint("reveal_hint");
            Hint("general_hint");

            Head("hdr_found");
            Check(Plugin.ShareFound, "share_found");
            Num(Plugin.FoundRadius, "found_radius", 10f, v => v.ToString("0"));
            Check(Plugin.MarkFound, "mark_found");
            Check(Plugin.HideFound, "hide_found");
            Hint("found_hint");

            Head("hdr_crossed");
            Check(Plugin.CrossOnClick, "cross_click");
            Check(Plugin.ShareCrossed, "share_crossed");
            Check(Plugin.HideCrossed, "hide_crossed");
            Hint("crossed_hint");
        }

        private void MapView()
        {
            // Quality is an int index: 0 low, 1 medium, 2 high.
            var q = Ed(Plugin.Quality);
            var row = Row(RowH + 4f);
            HubUI.Label(new Rect(row.x, row.y, 220f, row.height), L.T("quality"));
            string[] names = {L.T("q_low"), L.T("q_med"), L.T("q_high")};
            // Three buttons share the width after the 230 label column, with two 10-unit gaps.
            float bw = (row.width - 230f - 20f) / 3f;
            for (int i = 0; i < 3; i++)
                if (Choice(new Rect(row.x + 230f + i * (bw + 10f), row.y, bw, row.height), names[i], q.Value == i)) q.Value = i;
            Hint("quality_hint");
            // Regenerates with the applied Plugin.Quality value, not the buffered q.Value, so an
            // unapplied choice is not used here.
            if (HubUI.Button(Row(RowH + 4f, 260f), L.T("regen"))) MapRenderer.Ensure(Plugin.Quality.Value, true);

            Head("hdr_view");
            Check(Plugin.UseIcons, "use_icons");
            Check(Plugin.SiteIcons, "site_icons");
            Check(Plugin.GameArt, "game_art");

            Head("hdr_atlas");
            Num(Plugin.IconSize, "icon_size", 2f, v => v.ToString("0"));
            Check(Plugin.ShowLabels, "labels_zoom");
            Check(Plugin.RightClickPin, "right_click");
        }

        private void GamePinsTab()
        {
            Check(Plugin.GameMapEnabled, "game_enabled");
            Hint("game_hint");
            Check(Plugin.GameMapNames, "game_names");
            Check(Plugin.GameMapOnlyExplored, "game_only_explored");
            Check(Plugin.MapPanelEnabled, "map_panel");
            Num(Plugin.GameMapMaxPins, "max_pins", 500);

            Head("size_hdr");
            Num(Plugin.GameMapLargeScale, "size_map", 0.1f, Percent);
            // A scale of zero or less shows the "off" text.
            Num(Plugin.GameMapSmallScale, "size_minimap", 0.1f, v => v <= 0f ? L.T("off") : Percent(v));
            Check(Plugin.ZoomScaling, "zoom_scaling");
            Num(Plugin.ZoomMinScale, "zoom_min", 0.05f, Percent);
            Num(Plugin.ZoomLabelsFrom, "labels_zoom", 0.05f, Percent);

            // Only hidden categories are stored, in catalog order.
            Head("hdr_cats");
            var cats = Ed(Plugin.GameMapCategories);
            // The set is parsed from the buffer on every pass, and a toggle writes the buffer
            // straight back.
            HashSet<string> hidden = Plugin.Split(cats.Value);
            foreach (string cat in Catalog.Categories)
            {
                var row = Row(RowH);
                // A ticked box means the category is shown, which is the reverse of what is
                // stored.
                bool on = !hidden.Contains(cat);
                bool now = HubUI.Toggle(new Rect(row.x, row.y, 30f, row.height), on, "");
                HubUI.Dot(new Vector2(row.x + 44f, row.center.y), 12f, Catalog.CategoryColor(cat));
                HubUI.Label(new Rect(row.x + 58f, row.y, row.width - 58f, row.height), Catalog.CategoryName(cat));
                // Rows whose box did not change skip the rebuild.
                if (now == on) continue;
                if (now) hidden.Remove(cat);
                else hidden.Add(cat);
                // Rebuilding in catalog order keeps the string the same whatever the click order,
                // and drops any stored name the catalog no longer has.
                var list = new List<string>();
                foreach (string c in Catalog.Categories)
                    if (hidden.Contains(c)) list.Add(c);
                cats.Value = string.Join(",", list.ToArray());
            }
        }

        // ---- Rows ---------------------------------------------------------

        private Rect Row(float h, float w = -1f)
        {
            // A negative width means the full row width.
            var r = new Rect(0f, _y, w < 0f ? _w : w, h);
            _y += h + Gap;
            return r;
        }

        private void Head(string key)
        {
            // Adds 12 above a header on top of the usual row gap.
            _y += 12f;
            HubUI.Header(Row(RowH), L.T(key));
        }

        private void Hint(string key)
        {
            string text = L.T(key);
            // The row height comes from the text wrapped at _w, so long hints take several lines.
            HubUI.LabelDim(Row(HubUI.LabelDimStyle.CalcHeight(new GUIContent(text), _w)), text);
        }

        private void Check(ConfigEntry<bool> entry, string key)
        {
            var e = Ed(entry);
            e.Value = HubUI.Toggle(Row(RowH), e.Value, L.T(key));
        }

        private void Num(ConfigEntry<float> entry, string key, float step, Func<float, string> text)
        {
            var e = Ed(entry);
            // Bounds come from an AcceptableValueRange if there is one, else from 0 to the type's
            // maximum.
            var range = entry.Description?.AcceptableValues as AcceptableValueRange<float>;
            e.Value = Stepper(L.T(key), e.Value, range?.MinValue ?? 0f, range?.MaxValue ?? float.MaxValue, step, text(e.Value));
        }

        private void Num(ConfigEntry<int> entry, string key, int step)
        {
            var e = Ed(entry);
            var range = entry.Description?.AcceptableValues as AcceptableValueRange<int>;
            // The stepper works in floats, and the result is rounded back to an int.
            e.Value = Mathf.RoundToInt(Stepper(L.T(key), e.Value, range?.MinValue ?? 0, range?.MaxValue ?? int.MaxValue, step, e.Value.ToString()));
        }

        /// <summary>Label, then − value + on the right; each press moves one step on the step grid, inside the range.</summary>
        private float Stepper(string label, float value, float min, float max, float step, string text)
        {
            var row = Row(RowH);
            HubUI.Label(new Rect(row.x, row.y, row.width - 230f, row.height), label);
            var minus = new Rect(row.xMax - 210f, row.y, 44f, row.height);
            var plus = new Rect(row.xMax - 44f, row.y, 44f, row.height);
            GUI.Label(new Rect(minus.xMax, row.y, plus.x - minus.xMax, row.height), text, HubUI.TileLabelStyle);
            // Moves to the grid point below: with step 0.1, 0.37 gives ceil(3.6999) − 1 = 3, so
            // 0.3, and 0.3 gives 0.2. The small epsilon stops float noise like 3.0000002 from
            // being read as a step above.
            if (HubUI.Button(minus, "−")) value = Mathf.Clamp((Mathf.Ceil(value / step - 1e-4f) - 1f) * step, min, max);
            // Moves to the grid point above: 0.37 gives floor(3.7001) + 1 = 4, so 0.4.
            if (HubUI.Button(plus, "+")) value = Mathf.Clamp((Mathf.Floor(value / step + 1e-4f) + 1f) * step, min, max);
            return value;
        }

        /// <summary>
        /// 0.85 shows as "85%".
        /// </summary>
        private static string Percent(float v) => Mathf.RoundToInt(v * 100f) + "%";

        /// <summary>A button that shows whether it is the chosen one.</summary>
        private static bool Choice(Rect r, string text, bool chosen)
        {
            // The slot and label are drawn first, and an invisible button over the same rect takes
            // the click.
            HubUI.Slot(r, r.Contains(Event.current.mousePosition), chosen);
            GUI.Label(r, text, HubUI.TileLabelStyle);
            return GUI.Button(r, GUIContent.none, GUIStyle.none);
        }
    }
}
