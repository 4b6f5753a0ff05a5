// Stand-in for Unity's immediate-mode GUI (IMGUI): GUI, GUIStyle, GUIStyleState, GUIContent, GUISkin, GUIUtility,
// Event, RectOffset and their enums. Controls react to the Events StubEngine feeds in, and every Repaint pass records
// what is drawn into GUI.Drawn (rects in screen pixels, top-left origin) so a run can show the screen as text.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    public enum EventType
    {
        MouseDown = 0, MouseUp = 1, MouseMove = 2, MouseDrag = 3, KeyDown = 4, KeyUp = 5, ScrollWheel = 6, Repaint = 7, Layout = 8,
        DragUpdated = 9, DragPerform = 10, Ignore = 11, Used = 12, ValidateCommand = 13, ExecuteCommand = 14, DragExited = 15, ContextClick = 16,
    }
    /// <summary>
    /// TextAnchor here has only five members, so MiddleLeft and the two after it are numbered 2 to
    /// 4; Unity's TextAnchor has nine, with UpperRight at 2 and MiddleLeft at 3.
    /// </summary>
    public enum TextAnchor { UpperLeft, UpperCenter, MiddleLeft, MiddleCenter, MiddleRight }
    /// <summary>
    /// FontStyle here lacks Italic, so BoldAndItalic is 2, where in Unity Italic is 2 and
    /// BoldAndItalic is 3.
    /// </summary>
    public enum FontStyle { Normal, Bold, BoldAndItalic }
    /// <summary>
    /// Unity's ScaleMode also has ScaleAndCrop and ScaleToFit, and this stub lacks both.
    /// </summary>
    public enum ScaleMode { StretchToFill }

    public class Event
    {
        internal Vector2 screen;   // the pointer in screen pixels, top-left origin
        EventType _type, _raw;
        internal Event(EventType t, Vector2 screen) { _type = _raw = t; this.screen = mousePosition = screen; }
        internal Event(EventType t) : this(t, new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)) { }

        public static Event current { get; set; }
        public EventType type => _type;
        internal EventType rawType => _raw;
        public Vector2 mousePosition { get; set; }
        public Vector2 delta { get; set; }
        public int button { get; set; }
        public KeyCode keyCode { get; set; }
        public char character { get; set; }
        // Layout and Repaint cannot be used up, as in Unity.
        public void Use() { if (_type != EventType.Repaint && _type != EventType.Layout) _type = EventType.Used; }
    }

    /// <summary>One thing drawn in a Repaint pass: Kind (Label, Button, Toggle, TextField, Box, Texture),
    /// its rect in screen pixels, its visible text; On = a toggle's value or a text field's focus.</summary>
    public class GUIRecord
    {
        public string Kind;
        public Rect Rect;
        public string Text;
        public bool On;
        public Color Color;
        public override string ToString() => $"{Kind,-9} ({Rect.x:0},{Rect.y:0} {Rect.width:0}x{Rect.height:0}){(On ? " [on]" : "")} {Text}";
    }

    public class RectOffset
    {
        public int left, right, top, bottom;
        public RectOffset() { }
        public RectOffset(int left, int right, int top, int bottom) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; }
        public int horizontal => left + right;
        public int vertical => top + bottom;
        internal RectOffset Copy() => new RectOffset(left, right, top, bottom);
    }

    public class GUIContent
    {
        public string text { get; set; } = "";
        public Texture image { get; set; }
        public static readonly GUIContent none = new GUIContent("");
        public GUIContent(string text) { this.text = text ?? ""; }
        internal GUIContent(Texture image) { this.image = image; }
    }

    public class GUIStyleState
    {
        public Color textColor = Color.black;
        public Texture2D background;
        internal GUIStyleState Copy() => new GUIStyleState { textColor = textColor, background = background };
    }

    public class GUIStyle
    {
        public Font font;
        public int fontSize;
        public FontStyle fontStyle;
        public TextAnchor alignment;
        public bool wordWrap, richText;
        public float fixedWidth, fixedHeight;
        public RectOffset padding = new RectOffset();
        public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState(), focused = new GUIStyleState(),
            onNormal = new GUIStyleState();

        public static GUIStyle none { get; } = new GUIStyle();
        public GUIStyle() { }
        public GUIStyle(GUIStyle o)
        {
            font = o.font; fontSize = o.fontSize; fontStyle = o.fontStyle; alignment = o.alignment; wordWrap = o.wordWrap; richText = o.richText;
            fixedWidth = o.fixedWidth; fixedHeight = o.fixedHeight; padding = o.padding.Copy();
            normal = o.normal.Copy(); hover = o.hover.Copy(); active = o.active.Copy(); focused = o.focused.Copy(); onNormal = o.onNormal.Copy();
        }

        // Plain metrics estimate: a glyph is half the font size wide (bold a little wider), a line 1.15 times as tall.
        int Size => fontSize > 0 ? fontSize : font != null && font.fontSize > 0 ? font.fontSize : 13;
        float CharW => Size * (fontStyle == FontStyle.Bold || fontStyle == FontStyle.BoldAndItalic ? 0.55f : 0.5f);
        float LineHeight => Mathf.Ceil(Size * 1.15f);
        internal string Plain(string t) => richText ? GUI.StripTags(t ?? "") : t ?? "";

        public Vector2 CalcSize(GUIContent c)
        {
            var lines = Plain(c?.text).Split('\n');
            float w = string.IsNullOrEmpty(c?.text) ? 0 : lines.Max(l => l.Length) * CharW, h = string.IsNullOrEmpty(c?.text) ? 0 : lines.Length * LineHeight;
            if (c?.image != null) { w += c.image.width; h = Math.Max(h, c.image.height); }
            return new Vector2(fixedWidth > 0 ? fixedWidth : w + padding.horizontal, fixedHeight > 0 ? fixedHeight : h + padding.vertical);
        }
        public float CalcHeight(GUIContent c, float width)
        {
            if (fixedHeight > 0) return fixedHeight;
            if (!wordWrap) return CalcSize(c).y;
            float avail = Math.Max(1f, width - padding.horizontal);
            int n = Plain(c?.text).Split('\n').Sum(l => Math.Max(1, (int)Math.Ceiling(l.Length * CharW / avail)));
            return n * LineHeight + padding.vertical;
        }
    }

    public class GUISkin : Object
    {
        /// <summary>
        /// This skin holds only a vertical scrollbar style, where Unity's GUISkin also carries box,
        /// button, label, text field and other styles.
        /// </summary>
        public GUIStyle verticalScrollbar = new GUIStyle { fixedWidth = 15 };
    }

    public static class GUIUtility
    {
        static int _keyboard, _base, _counter;
        static readonly Dictionary<int, string> _names = new Dictionary<int, string>();
        internal static string nextName, pendingFocus;
        internal static bool focusClaimed;

        public static int keyboardControl { get => _keyboard; set { _keyboard = value; if (value != 0) focusClaimed = true; } }
        public static int hotControl { get; set; }

        // Ids run in call order within each behaviour's OnGUI, so a control keeps its id from pass to pass.
        internal static int NextID()
        {
            int id = _base + ++_counter;
            if (nextName == null) _names.Remove(id);
            else
            {
                _names[id] = nextName;
                if (pendingFocus == nextName) { keyboardControl = id; pendingFocus = null; }
                nextName = null;
            }
            return id;
        }
        internal static int IdOf(string name) => _names.FirstOrDefault(kv => kv.Value == name).Key;
        internal static string NameOf(int id) => _names.TryGetValue(id, out var n) ? n : "";

        // Control names hold for one pass, as the controls drawn in it register them again.
        internal static void BeginPass(Event e) { Event.current = e; focusClaimed = false; _names.Clear(); }
        internal static void BeginBehaviour(int serial)
        {
            _base = serial * 10000;
            _counter = 0;
            nextName = null;
            GUI.ResetState();
        }
        // A MouseDown that no field took clears keyboard focus; a MouseUp ends any press.
        internal static void EndPass(Event e)
        {
            if (e.rawType == EventType.MouseDown && !focusClaimed) _keyboard = 0;
            if (e.rawType == EventType.MouseUp) hotControl = 0;
        }
    }

    public static class GUI
    {
        public static readonly List<GUIRecord> Drawn = new List<GUIRecord>();

        public static Color color { get; set; } = Color.white;
        static GUISkin _skin;
        /// <summary>
        /// The skin here can only be read and is made on first use, where Unity's GUI.skin can also
        /// be set.
        /// </summary>
        public static GUISkin skin => _skin ??= new GUISkin();

        static Matrix4x4 _matrix = Matrix4x4.identity;
        public static Matrix4x4 matrix { get => _matrix; set { _matrix = value; UpdateMouse(); } }

        // Groups and scroll views: content offset (GUI coordinates before GUI.matrix) and visible area in screen pixels.
        struct Clip { public Vector2 offset; public Rect screen; public int scroll; }
        static readonly List<Clip> _clips = new List<Clip>();
        class ScrollState { public Vector2 pos, visible; public Rect position, view; public bool apply; }
        static readonly Dictionary<int, ScrollState> _scrolls = new Dictionary<int, ScrollState>();

        static Vector2 Offset => _clips.Count > 0 ? _clips[_clips.Count - 1].offset : Vector2.zero;
        static Rect ScreenClip => _clips.Count > 0 ? _clips[_clips.Count - 1].screen : new Rect(0, 0, Screen.width, Screen.height);
        static Vector2 ToScreen(Vector2 p) => _matrix.MultiplyPoint3x4(p + Offset);
        static Rect ToScreen(Rect r)
        {
            Vector2 a = ToScreen(r.min), b = ToScreen(r.max);
            return Rect.MinMaxRect(Math.Min(a.x, b.x), Math.Min(a.y, b.y), Math.Max(a.x, b.x), Math.Max(a.y, b.y));
        }
        // GUI points lie in the z = 0 plane, so the inverse of the matrix's 2D part maps a screen point back.
        static Vector2 ToGUI(Vector2 s)
        {
            var m = _matrix;
            float det = m.m00 * m.m11 - m.m01 * m.m10, x = s.x - m.m03, y = s.y - m.m13;
            return det == 0 ? Vector2.zero - Offset : new Vector2((m.m11 * x - m.m01 * y) / det - Offset.x, (m.m00 * y - m.m10 * x) / det - Offset.y);
        }
        static void UpdateMouse() { if (Event.current != null) Event.current.mousePosition = ToGUI(Event.current.screen); }
        static Rect Intersect(Rect a, Rect b) => Rect.MinMaxRect(Math.Max(a.xMin, b.xMin), Math.Max(a.yMin, b.yMin), Math.Max(Math.Max(a.xMin, b.xMin), Math.Min(a.xMax, b.xMax)), Math.Max(Math.Max(a.yMin, b.yMin), Math.Min(a.yMax, b.yMax)));

        internal static void ResetState()
        {
            color = Color.white;
            _matrix = Matrix4x4.identity;
            _clips.Clear();
            UpdateMouse();
        }

        static readonly Regex Tags = new Regex("</?(b|i|size|color|material|quad)(=[^>]*)?>", RegexOptions.Compiled);
        internal static string StripTags(string s) => Tags.Replace(s, "");

        // The pointer hits a rect only inside the visible area of the enclosing groups.
        static bool Hit(Rect r) => Event.current is Event e && r.Contains(e.mousePosition) && ScreenClip.Contains(e.screen);
        static bool Repainting => Event.current?.type == EventType.Repaint;
        static void Record(string kind, Rect r, GUIContent c, GUIStyle s, bool on = false, Color? tint = null)
        {
            if (!Repainting) return;
            var sr = ToScreen(r);
            if (!sr.Overlaps(ScreenClip)) return;
            string text = (s ?? GUIStyle.none).Plain(c?.text);
            if (text.Length == 0 && c?.image != null) text = c.image.name;
            Drawn.Add(new GUIRecord { Kind = kind, Rect = sr, Text = text, On = on, Color = tint ?? color });
        }
        static GUIContent C(string t) => new GUIContent(t);
        static GUIContent C(Texture t) => new GUIContent(t);

        public static void Label(Rect r, string text, GUIStyle s) => Label(r, C(text), s);
        /// <summary>
        /// An empty label with no image records nothing here, while Unity still draws the style's
        /// background for it.
        /// </summary>
        public static void Label(Rect r, GUIContent c, GUIStyle s) { if (!string.IsNullOrEmpty(c?.text) || c?.image != null) Record("Label", r, c, s); }

        public static void Box(Rect r, GUIContent c, GUIStyle s) => Record("Box", r, c, s);

        public static void DrawTexture(Rect r, Texture t) => DrawTexture(r, t, ScaleMode.StretchToFill, true, 0f, color, 0f, 0f);
        /// <summary>
        /// Only the tint is kept in the record here; the scale mode, blending, aspect and border
        /// arguments are ignored, where Unity draws the texture with them.
        /// </summary>
        public static void DrawTexture(Rect r, Texture t, ScaleMode mode, bool alphaBlend, float aspect, Color tint, float borderWidth, float borderRadius)
        {
            if (t != null) Record("Texture", r, C(t), null, false, tint);
        }
        /// <summary>
        /// The texture coordinates are ignored here, where Unity draws only that part of the
        /// texture.
        /// </summary>
        public static void DrawTextureWithTexCoords(Rect r, Texture t, Rect texCoords) { if (t != null) Record("Texture", r, C(t), null); }

        // Unity's click: pressed inside (the control takes hotControl), released inside while still hot.
        static bool Press(Rect r, int id)
        {
            var e = Event.current;
            if (e == null) return false;
            if (e.type == EventType.MouseDown && Hit(r)) { GUIUtility.hotControl = id; e.Use(); }
            else if (e.type == EventType.MouseUp && GUIUtility.hotControl == id) { GUIUtility.hotControl = 0; e.Use(); return Hit(r); }
            return false;
        }

        public static bool Button(Rect r, string text, GUIStyle s) => Button(r, C(text), s);
        public static bool Button(Rect r, GUIContent c, GUIStyle s)
        {
            int id = GUIUtility.NextID();
            Record("Button", r, c, s);
            return Press(r, id);
        }

        public static bool Toggle(Rect r, bool value, string text, GUIStyle s) => Toggle(r, value, C(text), s);
        public static bool Toggle(Rect r, bool value, GUIContent c, GUIStyle s)
        {
            int id = GUIUtility.NextID();
            Record("Toggle", r, c, s, value);
            return Press(r, id) ? !value : value;
        }

        public static string TextField(Rect r, string text, GUIStyle s) => TextField(r, text, -1, s);
        // Keeps its text as one line with the caret at the end: typed characters append, Backspace deletes the last.
        public static string TextField(Rect r, string text, int maxLength, GUIStyle s)
        {
            int id = GUIUtility.NextID();
            text ??= "";
            var e = Event.current;
            Record("TextField", r, C(text), s, GUIUtility.keyboardControl == id);
            if (e == null) return text;
            if (e.type == EventType.MouseDown && Hit(r)) { GUIUtility.keyboardControl = id; e.Use(); }
            else if (e.type == EventType.KeyDown && GUIUtility.keyboardControl == id)
            {
                if (e.keyCode == KeyCode.Backspace) { if (text.Length > 0) text = text.Substring(0, text.Length - 1); }
                else if (e.character >= ' ' && e.character != (char)127) { if (maxLength < 0 || text.Length < maxLength) text += e.character; }
                else return text;
                e.Use();
            }
            return text;
        }

        public static void BeginGroup(Rect r)
        {
            _clips.Add(new Clip { offset = Offset + r.position, screen = Intersect(ScreenClip, ToScreen(r)), scroll = -1 });
            UpdateMouse();
        }
        public static void EndGroup()
        {
            if (_clips.Count > 0) _clips.RemoveAt(_clips.Count - 1);
            UpdateMouse();
        }

        // Content point p shows at position.min + (p - view.min) - scroll; a needed scrollbar takes its style's fixed size off the visible area.
        public static Vector2 BeginScrollView(Rect position, Vector2 scroll, Rect view, bool alwaysH, bool alwaysV, GUIStyle hBar, GUIStyle vBar)
        {
            // No scrollbar is drawn or can be dragged in this stub, unlike Unity; only the wheel
            // in EndScrollView moves the view.
            int id = GUIUtility.NextID();
            if (!_scrolls.TryGetValue(id, out var st)) _scrolls[id] = st = new ScrollState();
            if (st.apply) { scroll = st.pos; st.apply = false; }
            float vw = position.width, vh = position.height;
            if (alwaysV || view.height > vh) vw -= vBar?.fixedWidth ?? 0;
            if (alwaysH || view.width > vw) vh -= hBar?.fixedHeight ?? 0;
            st.position = position; st.view = view; st.visible = new Vector2(vw, vh);
            scroll = new Vector2(Mathf.Clamp(scroll.x, 0, Math.Max(0, view.width - vw)), Mathf.Clamp(scroll.y, 0, Math.Max(0, view.height - vh)));
            st.pos = scroll;
            _clips.Add(new Clip { offset = Offset + position.position - view.position - scroll, screen = Intersect(ScreenClip, ToScreen(new Rect(position.x, position.y, vw, vh))), scroll = id });
            UpdateMouse();
            return scroll;
        }
        // The wheel moves the view 20 pixels per unit of delta, as in Unity; the new position comes back from the next BeginScrollView.
        public static void EndScrollView()
        {
            if (_clips.Count == 0) return;
            int id = _clips[_clips.Count - 1].scroll;
            _clips.RemoveAt(_clips.Count - 1);
            UpdateMouse();
            var e = Event.current;
            if (e?.type != EventType.ScrollWheel || !_scrolls.TryGetValue(id, out var st) || !Hit(st.position)) return;
            st.pos = new Vector2(Mathf.Clamp(st.pos.x + e.delta.x * 20f, 0, Math.Max(0, st.view.width - st.visible.x)),
                Mathf.Clamp(st.pos.y + e.delta.y * 20f, 0, Math.Max(0, st.view.height - st.visible.y)));
            st.apply = true;
            e.Use();
        }

        public static void SetNextControlName(string name) => GUIUtility.nextName = name;
        public static string GetNameOfFocusedControl() => GUIUtility.keyboardControl == 0 ? "" : GUIUtility.NameOf(GUIUtility.keyboardControl);
        // Focus goes to the named control at once if it has been drawn, otherwise when it next takes an id.
        public static void FocusControl(string name)
        {
            if (string.IsNullOrEmpty(name)) { GUIUtility.keyboardControl = 0; return; }
            int id = GUIUtility.IdOf(name);
            if (id != 0) GUIUtility.keyboardControl = id; else GUIUtility.pendingFocus = name;
        }
    }
}
