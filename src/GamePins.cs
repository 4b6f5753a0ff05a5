using System.Collections.Generic;
using System.Reflection;
using System.Linq;
using BepInEx.Configuration;
using HarmonyLib;
using UnityEngine;
using UnityEngine.UI;

namespace WorldAtlas
{
    /// <summary>
    /// Pins added to the vanilla minimap, one per collected location. Each pin gets its icon as a
    /// badge, optional art overlay, a found mark and a cross mark when crossed off.
    /// </summary>
    internal static class GamePins
    {
        private static readonly List<Minimap.PinData> _pins = new List<Minimap.PinData>();
        private static readonly HashSet<Minimap.PinData> _pinSet = new HashSet<Minimap.PinData>();
        private static FieldInfo _fSmall, _fLarge;
        private static Minimap _owner;
        private static bool _removing;
        private static string _signature;
        private static float _nextCheck;
        private const string OverlayName = "WorldAtlas_GameArt";
        private const string BadgeName = "WorldAtlas_Badge";

        // ---- Found mark + cross gestures -------------------------------------------------
        private static readonly Dictionary<Minimap.PinData, Loc> _locOf = new Dictionary<Minimap.PinData, Loc>();
        private static readonly Dictionary<Minimap.PinData, Sprite> _spriteOf = new Dictionary<Minimap.PinData, Sprite>();
        private static readonly Color Dimmed = new Color(0.62f, 0.62f, 0.62f, 0.8f);
        private static readonly Vector3[] _corners = new Vector3[4];
        private static Canvas _canvas;
        private static float _downTime = -1f;
        private static Vector2 _downPos;
        private const string FoundName = "WorldAtlas_Found";
        private const string CrossName = "WorldAtlas_Cross";

        // graphics hidden on our pins, cached per pin together with its child count
        private static readonly Dictionary<RectTransform, Graphic[]> _foreign = new Dictionary<RectTransform, Graphic[]>();
        private static readonly Dictionary<RectTransform, int> _foreignChildCount = new Dictionary<RectTransform, int>();

        /// <summary>
        /// Null is never ours.
        /// </summary>
        public static bool IsOurs(Minimap.PinData p) => p != null && _pinSet.Contains(p);

        /// <summary>Interaction with our pins is ours (vanilla pins keep their native handling).</summary>
        public static bool BlockRemove(Minimap.PinData p) => !_removing && IsOurs(p);

        public static IEnumerable<KeyValuePair<Minimap.PinData, Loc>> Pins => _locOf;

        /// <summary>Maintain a clean layer of our pins.</summary>
        public static void Tick()
        {
            if (Time.time < _nextCheck) return;
            // Rebuild checks run at most once every 2 s of game time.
            _nextCheck = Time.time + 2f;

            var mm = Minimap.instance;
            // A different Minimap instance means the old pins belong to a map that no longer
            // exists. Every cache is dropped without calling RemovePin, and the null signature
            // forces a rebuild on this pass.
            if (mm != _owner) { _pins.Clear(); _pinSet.Clear(); _locOf.Clear(); _spriteOf.Clear(); _foreign.Clear(); _foreignChildCount.Clear(); _signature = null; _owner = mm; }
            if (mm == null) return;

            var list = Collect();
            var sig = Signature(list);
            if (sig == _signature) return;   // names/explored are dynamic — refresh when the set changes
            _signature = sig;

            RemoveAll();
            bool names = Plugin.GameMapNames.Value;
            foreach (var loc in list)
            {
                // With names off, the label is an empty string.
                var pin = mm.AddPin(loc.Pos, Minimap.PinType.Icon3, names ? loc.Type.Name : "",
                    false, false, 0L, default(Splatform.PlatformUserID));
                // A null pin is never tracked, so styling and clicks ignore that location.
                if (pin == null) continue;
                // layered background sprite, or our category sprite
                Sprite want = Icons.TryLayered(loc.Type, out var bg, out _) ? bg : Icons.Get(loc.Type);
                // Only pins with a sprite go into _spriteOf. The others skip SetBadge and keep
                // their vanilla graphics.
                if (want != null) { pin.m_icon = want; _spriteOf[pin] = want; }
                _pins.Add(pin);
                _pinSet.Add(pin);
                _locOf[pin] = loc;
            }
        }

        /// <summary>Layer each pin + apply size/visibility settings to its RectTransform only.</summary>
        public static void StyleUi(Minimap mm)
        {
            if (_pins.Count == 0 || mm == null) return;
            bool large = Minimap.IsOpen();
            float mul = large ? Plugin.GameMapLargeScale.Value : Plugin.GameMapSmallScale.Value;
            if (_fSmall == null) { _fSmall = AccessTools.Field(typeof(Minimap), "m_pinSizeSmall"); _fLarge = AccessTools.Field(typeof(Minimap), "m_pinSizeLarge"); }
            float baseSz = 32f;
            // If the size field is missing, 48 is used on the large map and 32 on the small one.
            // If the read throws, 32 stays.
            try { baseSz = (float)((large ? _fLarge : _fSmall)?.GetValue(mm) ?? (large ? 48f : 32f)); } catch { }

            // zoom-aware: as you zoom out, pins shrink in step with zoom; labels drop out likewise
            float zoom = large ? ZoomFactor(mm) : 1f;
            float size = baseSz * mul * zoom;
            // A scale at or below 0.01 deactivates the pins instead of sizing them close to zero.
            bool on = mul > 0.01f;
            // Labels always show on the minimap. On the large map they show only while the zoom
            // factor (at most 1) is at or above ZoomLabelsFrom, so they drop out as pins shrink.
            bool showName = !large || zoom >= Plugin.ZoomLabelsFrom.Value;
            foreach (var pin in _pins)
            {
                var ui = pin.m_uiElement;
                if (ui == null) continue;
                if (ui.gameObject.activeSelf != on) ui.gameObject.SetActive(on);
                if (!on) continue;
                ui.sizeDelta = new Vector2(size, size);
                if (_spriteOf.TryGetValue(pin, out var sp)) SetBadge(ui, sp);
                SetNameVisible(pin, showName);   // the label is its own object, so it is shown or hidden here
                if (_locOf.TryGetValue(pin, out var lc))
                {
                    SetOverlay(ui, lc.Type);   // decorative overlay, where applicable
                    SetFoundMark(ui, Plugin.MarkFound.Value && lc.Found);
                    // SetFoundMark must run before SetCrossMark. Both move their mark to last
                    // sibling, so this order leaves the cross drawn over the found tick.
                    SetCrossMark(ui, lc.Crossed);
                }
            }
        }

        /// <summary>
        /// Give a pin its icon as a badge child parked first, and hide every other non-text
        /// graphic of the pin that isn't ours.
        /// </summary>
        private static void SetBadge(RectTransform ui, Sprite want)
        {
            var badge = ui.Find(BadgeName);
            Image img;
            if (badge == null)
            {
                var go = new GameObject(BadgeName, typeof(RectTransform), typeof(Image));
                var rt = (RectTransform)go.transform;
                rt.SetParent(ui, false);
                rt.anchorMin = Vector2.zero;
                rt.anchorMax = Vector2.one;
                rt.offsetMin = rt.offsetMax = Vector2.zero;
                img = go.GetComponent<Image>();
                img.raycastTarget = false;
                img.preserveAspect = true;
                badge = rt;
                _foreign.Remove(ui);   // fresh pin — re-find its extra children
            }
            else img = badge.GetComponent<Image>();

            if (img != null)
            {
                if (img.sprite != want) img.sprite = want;
                if (!img.enabled) img.enabled = true;
            }
            // Parked first so it draws beneath the overlay and the marks.
            badge.SetAsFirstSibling();

            // hide EVERY other graphic except our marks and the name text
            if (!(_foreign.TryGetValue(ui, out var hidden) && hidden != null
                  && _foreignChildCount.TryGetValue(ui, out int childCount) && childCount == ui.childCount))
            {
                // Destroyed pins leave stale keys behind. They are purged only once the cache
                // passes 4000 entries, and Unity's null check catches the destroyed keys.
                if (_foreign.Count > 4000) CleanupForeign();

                // The hidden list is reused only while the pin's child count matches the cached
                // one. If another child is added, e.g. 5 cached against 6 now, the pin is
                // rescanned.
                _foreignChildCount[ui] = ui.childCount;
                var toHide = new List<Graphic>();
                foreach (var g in ui.GetComponentsInChildren<Graphic>(true))
                {
                    // The walk stops before the pin root, so the pin's own vanilla image is always
                    // collected and hidden, and the badge replaces it. Any graphic whose type name
                    // contains "Text" is kept visible as a label.
                    if (g == null || IsOurs(g.transform, ui) || IsText(g)) continue;   // our/text children
                    toHide.Add(g);
                }
                hidden = toHide.ToArray();
                _foreign[ui] = hidden;
            }
            foreach (var g in hidden)
            {
                if (g == null) continue;
                // Graphics are only ever disabled here, never re-enabled. A hidden vanilla graphic
                // stays off for the life of the pin.
                if (g.enabled) g.enabled = false;
            }
        }

        private static void CleanupForeign()
        {
            var dead = new List<RectTransform>();
            foreach (var k in _foreign.Keys) if (k == null) dead.Add(k);
            foreach (var k in dead) { _foreign.Remove(k); _foreignChildCount.Remove(k); }
        }

        private static bool IsOurs(Transform tr, RectTransform root)
        {
            // our mark under our pin — walk up to the pin, match any of our prefixes
            for (var t = tr; t != null && t != root; t = t.parent)
                if (t.name.StartsWith("WorldAtlas_")) return true;
            return false;
        }

        private static bool IsText(Graphic g)
            => g is Text || g.GetType().Name.IndexOf("Text", System.StringComparison.Ordinal) >= 0;

        private static void SetCrossMark(RectTransform ui, bool on)
        {
            // badge dims
            var badge = ui.Find(BadgeName);
            var bimg = badge != null ? badge.GetComponent<Image>() : null;
            if (bimg != null)
            {
                // Image color multiplies the sprite, so the crossed state greys it and lowers
                // alpha to 0.8.
                var want = on ? Dimmed : Color.white;
                if (bimg.color != want) bimg.color = want;
            }
            // overlay dims too
            var ov = ui.Find(OverlayName);
            var oimg = ov != null ? ov.GetComponent<Image>() : null;
            if (oimg != null)
            {
                var want = on ? Dimmed : Color.white;
                if (oimg.color != want) oimg.color = want;
            }
            // crossed: show the cross mark on top of the pin
            var cross = ui.Find(CrossName);
            if (!on) { if (cross != null && cross.gameObject.activeSelf) cross.gameObject.SetActive(false); return; }
            if (cross == null)
            {
                var sprite = Icons.Badge("_cross");
                // With no cross sprite, no mark is created, but the dimming above has already been
                // applied.
                if (sprite == null) return;
                var go = new GameObject(CrossName, typeof(RectTransform), typeof(Image));
                var rt = (RectTransform)go.transform;
                rt.SetParent(ui, false);
                // The cross is inset 2% on every side.
                rt.anchorMin = new Vector2(0.02f, 0.02f);
                rt.anchorMax = new Vector2(0.98f, 0.98f);
                rt.offsetMin = rt.offsetMax = Vector2.zero;
                var img = go.GetComponent<Image>();
                img.sprite = sprite;
                img.raycastTarget = false;
                img.preserveAspect = true;
                cross = rt;
            }
            if (!cross.gameObject.activeSelf) cross.gameObject.SetActive(true);
            cross.SetAsLastSibling();   // crossed reads OVER its own layers
        }

        /// <summary>Which of our pins the cursor currently sits on (screen space, upright only).</summary>
        public static Loc LocUnderMouse(Minimap mm)
        {
            if (mm == null || _pins.Count == 0 || !Minimap.IsOpen()) return null;
            Vector2 mouse = Input.mousePosition;
            Loc best = null;
            float bestD = float.MaxValue;
            foreach (var pin in _pins)
            {
                var ui = pin.m_uiElement;
                if (ui == null || !ui.gameObject.activeInHierarchy) continue;
                if (!_locOf.TryGetValue(pin, out var loc)) continue;
                ui.GetWorldCorners(_corners);
                var cam = CanvasCamera(ui);
                Vector2 bl = RectTransformUtility.WorldToScreenPoint(cam, _corners[0]);
                Vector2 tr = RectTransformUtility.WorldToScreenPoint(cam, _corners[2]);
                Vector2 c = (bl + tr) * 0.5f;
                // The hit radius is half the pin's on-screen width, but at least 14 px. A 20 px
                // pin gets 14 and a 40 px pin gets 20. When pins overlap, the centre nearest the
                // cursor wins.
                float r = Mathf.Max(14f, Mathf.Abs(tr.x - bl.x) * 0.5f);
                float d = (mouse - c).sqrMagnitude;
                if (d <= r * r && d < bestD) { bestD = d; best = loc; }
            }
            return best;
        }

        private static Camera CanvasCamera(RectTransform ui)
        {
            if (_canvas == null)
            {
                var c = ui.GetComponentInParent<Canvas>();
                _canvas = c != null ? c.rootCanvas : null;
            }
            // For a Screen Space Overlay canvas, screen-point conversion takes a null camera. The
            // root canvas is looked up once and reused for every pin.
            return _canvas == null || _canvas.renderMode == RenderMode.ScreenSpaceOverlay ? null : _canvas.worldCamera;
        }

        /// <summary>
        /// Map-left gesture: toggles X on one of our pins — a click puts it on, a click again
        /// on that same pin takes it off (a long hold or a drag never toggles).
        /// </summary>
        public static void TickClick()
        {
            // Every disallowed state also clears the pending press. A later release cannot then
            // complete a press that began over the panel or with the map closed.
            if (!Plugin.CrossOnClick.Value || !Minimap.IsOpen() || MapPanel.MouseOver || MapPanel.Typing)
            { _downTime = -1f; return; }

            if (Input.GetMouseButtonDown(0))
            {
                _downPos = Input.mousePosition;
                _downTime = Time.unscaledTime;
                return;
            }
            // A release with no recorded press is ignored, e.g. when the button went down before
            // the map opened.
            if (!Input.GetMouseButtonUp(0) || _downTime < 0f) return;

            float held = Time.unscaledTime - _downTime;
            _downTime = -1f;
            // A press counts as a click only when released within 0.35 s and within 6 px of where
            // it went down (36 is 6 squared). Unscaled time keeps pause and time scale out of it.
            if (held > 0.35f || ((Vector2)Input.mousePosition - _downPos).sqrMagnitude > 36f) return;

            // plain click on one of our pins → toggle the X (either direction);
            // empty map / vanilla pin keeps vanilla's left-click meaning
            var loc = LocUnderMouse(Minimap.instance);
            if (loc == null) return;
            CrossStore.Toggle(loc);
            // The message runs after the toggle, so it reports the new state. Failures are
            // swallowed.
            try { Player.m_localPlayer?.Message(MessageHud.MessageType.TopLeft, L.F(loc.Crossed ? "crossed_on" : "crossed_off", loc.Type.Name)); }
            catch { }
        }

        /// <summary>Small ✓ badge for found locations, in the pin's top-right corner.</summary>
        private static void SetFoundMark(RectTransform ui, bool on)
        {
            var mark = ui.Find(FoundName);
            if (!on) { if (mark != null && mark.gameObject.activeSelf) mark.gameObject.SetActive(false); return; }

            if (mark == null)
            {
                var sprite = Icons.Badge("_found");
                if (sprite == null) return;
                var go = new GameObject(FoundName, typeof(RectTransform), typeof(Image));
                var rt = (RectTransform)go.transform;
                rt.SetParent(ui, false);
                // The tick takes a 44% square in the top-right corner and reaches 2% past the
                // pin's edge.
                rt.anchorMin = new Vector2(0.58f, 0.58f);
                rt.anchorMax = new Vector2(1.02f, 1.02f);
                rt.offsetMin = rt.offsetMax = Vector2.zero;
                var img = go.GetComponent<Image>();
                img.sprite = sprite;
                img.raycastTarget = false;
                img.preserveAspect = true;
                mark = rt;
            }
            if (!mark.gameObject.activeSelf) mark.gameObject.SetActive(true);
            mark.SetAsLastSibling();
        }

        // -------- decorative overlay ---------------------------------
        /// <summary>Create/refresh the centered art overlay for layered types.</summary>
        private static void SetOverlay(RectTransform ui, LocType type)
        {
            var ov = ui.Find(OverlayName);
            if (!Icons.TryLayered(type, out var bg, out var fg))
            {
                if (ov != null) ov.gameObject.SetActive(false);
                return;
            }

            if (ov == null)
            {
                var go = new GameObject(OverlayName, typeof(RectTransform), typeof(Image));
                var rt = (RectTransform)go.transform;
                rt.SetParent(ui, false);
                // A box 60% of the pin on each side, set 2% above centre.
                rt.anchorMin = new Vector2(0.20f, 0.22f);
                rt.anchorMax = new Vector2(0.80f, 0.82f);
                rt.offsetMin = rt.offsetMax = Vector2.zero;
                var img = go.GetComponent<Image>();
                img.raycastTarget = false;
                img.preserveAspect = true;
                ov = rt;
            }
            var overlayImage = ov.GetComponent<Image>();
            if (!ov.gameObject.activeSelf) ov.gameObject.SetActive(true);
            if (overlayImage != null && overlayImage.sprite != fg) overlayImage.sprite = fg;
        }

        private static FieldInfo _fLargeZoom, _fMinZoom;

        /// <summary>Zoom-aware size factor — shrinking starts once you zoom out past a little
        /// above vanilla's own minimum zoom (m_minZoom).</summary>
        private static float ZoomFactor(Minimap mm)
        {
            if (!Plugin.ZoomScaling.Value) return 1f;
            if (_fLargeZoom == null) { _fLargeZoom = AccessTools.Field(typeof(Minimap), "m_largeZoom"); _fMinZoom = AccessTools.Field(typeof(Minimap), "m_minZoom"); }
            try
            {
                float zoom = (float)_fLargeZoom.GetValue(mm);
                // start shrinking a little ABOVE vanilla's minimum zoom
                float minZ = _fMinZoom != null ? (float)_fMinZoom.GetValue(mm) : 0.01f;
                // The trigger is at least 0.02. A minimum zoom of 0.01, or a missing m_minZoom
                // field, gives 0.04.
                float trigger = Mathf.Max(minZ * 4f, 0.02f);
                if (zoom <= trigger) return 1f;
                // With a trigger of 0.04 and a zoom of 0.16: (0.25)^0.55 ≈ 0.47, and the result is
                // never below ZoomMinScale. If m_largeZoom is missing, the read throws and the
                // catch returns 1.
                return Mathf.Clamp(Mathf.Pow(trigger / zoom, 0.55f), Plugin.ZoomMinScale.Value, 1f);
            }
            catch { return 1f; }
        }

        private static FieldInfo _fNamePinData, _fNameGo;
        private static PropertyInfo _pNameGo;
        /// <summary>Show/hide the name via vanilla's PinNameData — the label lives on its OWN
        /// game object, so it is toggled separately from the pin.</summary>
        private static void SetNameVisible(Minimap.PinData pin, bool on)
        {
            try
            {
                if (_fNamePinData == null)
                {
                    // If the field is missing, this returns before caching anything, so the lookup
                    // is tried again on every call. The property is read first and the field is
                    // the fallback.
                    _fNamePinData = AccessTools.Field(typeof(Minimap.PinData), "m_NamePinData");
                    if (_fNamePinData == null) return;
                    var t = _fNamePinData.FieldType;
                    _pNameGo = t.GetProperty("PinNameGameObject");
                    _fNameGo = AccessTools.Field(t, "PinNameGameObject");
                }
                var nameData = _fNamePinData?.GetValue(pin);
                if (nameData == null) return;
                object goObj = _pNameGo?.GetValue(nameData);
                if (goObj == null) goObj = _fNameGo?.GetValue(nameData);
                var go = goObj as GameObject;
                if (go != null && go.activeSelf != on) go.SetActive(on);
            }
            catch { /* cosmetic */ }
        }

        public static void ForceRefresh()
        {
            // The null signature forces a rebuild, and zeroing the timer makes the next Tick run
            // at once instead of waiting up to 2 s.
            _signature = null;
            _nextCheck = 0f;
        }

        public static void RemoveAll()
        {
            var mm = Minimap.instance;
            // While this flag is set, BlockRemove returns false so our own RemovePin calls go
            // through. The finally block resets it even if RemovePin throws.
            _removing = true;
            try
            {
                if (mm != null) foreach (var p in _pins) mm.RemovePin(p);
            }
            finally { _removing = false; }
            _pins.Clear();
            _pinSet.Clear();
            _locOf.Clear();
            _spriteOf.Clear();
            _foreign.Clear();
            _foreignChildCount.Clear();
        }

        private static List<Loc> Collect()
        {
            var list = new List<Loc>();
            if (!Plugin.Enabled.Value || !Plugin.GameMapEnabled.Value || LocationStore.Status != LocationStore.State.Ready)
                return list;

            var cats = Plugin.GameMapCategorySet();
            // while searching, show whatever matches regardless of the category toggles
            if (!string.IsNullOrEmpty(MapPanel.Search)) cats = null;
            bool onlyExplored = Plugin.GameMapOnlyExplored.Value;
            int cap = Plugin.GameMapMaxPins.Value;
            // With no local player, the nearest-first order is measured from the world origin.
            Vector3 me = Player.m_localPlayer != null ? Player.m_localPlayer.transform.position : Vector3.zero;
            foreach (var l in LocationStore.All)
            {
                if (cats != null) { if (!cats.Contains(l.Type.Category)) continue; if (Plugin.IsTypeHidden(l.Type.Key)) continue; }
                else if (!MapPanel.MatchesSearch(l.Type)) continue;
                if (onlyExplored && !MapRenderer.IsExplored(l.Pos)) continue;
                if (Plugin.HideFound.Value && l.Found) continue;
                if (Plugin.HideCrossed.Value && l.Crossed) continue;   // crossed = done/ignore = gone
                list.Add(l);
            }
            // graceful: nearest-first under the cap, so the vanilla map never bloats or
            // overlaps into illegibility even when every category is on
            if (list.Count > cap)
            {
                // Sorting only happens over the cap. With a cap of 100 and 250 matches, the 150
                // farthest are dropped. A cap of 0 leaves no pins.
                list.Sort((a, b) =>
                {
                    float da = (a.Pos - me).sqrMagnitude, db = (b.Pos - me).sqrMagnitude;
                    return da.CompareTo(db);
                });
                list.RemoveRange(cap, list.Count - cap);
            }
            return list;
        }

        private static string Signature(List<Loc> list)
        {
            unchecked
            {
                int h = 17;
                // The hash follows position order as well as content. The same places in a
                // different order still count as a change and cause a full rebuild.
                foreach (var l in list) h = h * 31 + l.Pos.GetHashCode();
                // found/crossed state changes MUST re-style pins even though positions don't change
                return list.Count + ":" + h + ":" + Plugin.GameMapNames.Value + ":" + LocationStore.Version + ":" + FoundStore.Version + ":"
                       + Plugin.MarkFound.Value + ":" + (Plugin.HideCrossed.Value ? CrossStore.Version : -1);
            }
        }
    }
}
