// Stand-in for ModHub's HubUI: IMGUI helpers in the hub's look (dark panels, gold text) that draw through GUI.*,
// scaled to a 1920x1080 reference screen.
using System.Collections.Generic;
using UnityEngine;

namespace ModHub
{
    /// <summary>
    /// Draws IMGUI controls through GUI.* with lazily built, cached styles that share one dynamic
    /// Arial font and use 1x1 fill textures as backgrounds. BeginScaled pushes the current
    /// GUI.matrix and scales it uniformly by Screen.height / 1080. On a 2560x1440 screen that gives
    /// a scale of 1.333 and a virtual size of 1920x1080. EndScaled pops the saved matrix, or uses
    /// identity when the stack is empty, so each BeginScaled needs a matching EndScaled. Styles,
    /// no-wrap copies and the dot texture are kept in static fields and built on first use.
    /// </summary>
    public static class HubUI
    {
        public const float ReferenceHeight = 1080f;

        public static readonly Color Gold = new Color(0.83f, 0.69f, 0.4f, 1f);
        public static readonly Color GoldBright = new Color(0.98f, 0.82f, 0.45f, 1f);
        private static readonly Color Text = new Color(0.92f, 0.89f, 0.82f, 1f);
        private static readonly Color TextDim = new Color(0.62f, 0.6f, 0.56f, 1f);

        private static readonly Stack<Matrix4x4> s_matrices = new Stack<Matrix4x4>();
        private static readonly Dictionary<GUIStyle, GUIStyle> s_noWrap = new Dictionary<GUIStyle, GUIStyle>();
        private static Font s_font;
        private static Texture2D s_dot;
        private static GUIStyle s_label, s_labelDim, s_header, s_title, s_tile, s_button, s_innerFrame, s_window, s_slot, s_slotHover,
            s_slotSelected, s_toggle, s_textField;

        public static Font Font => s_font ??= Font.CreateDynamicFontFromOSFont("Arial", 16);

        public static GUIStyle LabelStyle => s_label ??= Style(16, Text, TextAnchor.MiddleLeft, true);
        public static GUIStyle LabelDimStyle => s_labelDim ??= Style(15, TextDim, TextAnchor.MiddleLeft, true);
        public static GUIStyle HeaderStyle => s_header ??= Style(18, Gold, TextAnchor.MiddleLeft, false, FontStyle.Bold);
        public static GUIStyle TitleStyle => s_title ??= Style(28, Gold, TextAnchor.MiddleLeft, false, FontStyle.Bold);
        public static GUIStyle TileLabelStyle => s_tile ??= Style(15, Text, TextAnchor.MiddleCenter, true);
        public static GUIStyle ButtonStyle => s_button ??= Style(16, Text, TextAnchor.MiddleCenter, false, FontStyle.Normal, new Color(0.2f, 0.17f, 0.13f, 1f), new Color(0.3f, 0.25f, 0.17f, 1f));
        public static GUIStyle InnerFrameStyle => s_innerFrame ??= Style(14, Text, TextAnchor.UpperLeft, false, FontStyle.Normal, new Color(0.07f, 0.06f, 0.05f, 0.92f));
        private static GUIStyle WindowStyle => s_window ??= Style(14, Text, TextAnchor.UpperLeft, false, FontStyle.Normal, new Color(0.1f, 0.09f, 0.08f, 0.96f));
        private static GUIStyle SlotStyle => s_slot ??= Style(14, Text, TextAnchor.MiddleLeft, false, FontStyle.Normal, new Color(0.15f, 0.13f, 0.11f, 0.9f));
        private static GUIStyle SlotHoverStyle => s_slotHover ??= Style(14, Text, TextAnchor.MiddleLeft, false, FontStyle.Normal, new Color(0.22f, 0.19f, 0.14f, 0.95f));
        private static GUIStyle SlotSelectedStyle => s_slotSelected ??= Style(14, Text, TextAnchor.MiddleLeft, false, FontStyle.Normal, new Color(0.36f, 0.29f, 0.16f, 0.95f));
        private static GUIStyle ToggleStyle => s_toggle ??= Style(16, Text, TextAnchor.MiddleLeft, false);
        private static GUIStyle TextFieldStyle => s_textField ??= Style(16, Text, TextAnchor.MiddleLeft, false, FontStyle.Normal, new Color(0.05f, 0.05f, 0.04f, 0.95f), new Color(0.08f, 0.07f, 0.06f, 0.95f));

        /// <summary>
        /// Scales the GUI so a 1080-unit-high virtual screen fills the real one (1:1 at 1920x1080) and returns the
        /// virtual screen size. Pair with EndScaled.
        /// </summary>
        public static Vector2 BeginScaled()
        {
            s_matrices.Push(GUI.matrix);
            float scale = Screen.height / ReferenceHeight;
            GUI.matrix = Matrix4x4.Scale(new Vector3(scale, scale, 1f));
            return new Vector2(Screen.width / scale, ReferenceHeight);
        }

        public static void EndScaled() => GUI.matrix = s_matrices.Count > 0 ? s_matrices.Pop() : Matrix4x4.identity;

        public static void Window(Rect r) => GUI.Box(r, GUIContent.none, WindowStyle);

        /// <summary>The close button in the top-right corner of a window; true when clicked.</summary>
        public static bool CloseButton(Rect window) => GUI.Button(new Rect(window.xMax - 52f, window.y + 14f, 38f, 38f), "X", ButtonStyle);

        public static bool Button(Rect r, string text) => GUI.Button(r, text, ButtonStyle);
        public static bool Toggle(Rect r, bool value, string text) => GUI.Toggle(r, value, text, ToggleStyle);
        public static string TextField(Rect r, string text) => GUI.TextField(r, text ?? "", TextFieldStyle);
        public static void Label(Rect r, string text) => GUI.Label(r, text, LabelStyle);
        public static void LabelDim(Rect r, string text) => GUI.Label(r, text, LabelDimStyle);
        public static void Header(Rect r, string text) => GUI.Label(r, text, HeaderStyle);

        /// <summary>A panel cell: plain, lit while hovered, gold while selected.</summary>
        public static void Slot(Rect r, bool hover, bool selected)
            => GUI.Box(r, GUIContent.none, selected ? SlotSelectedStyle : hover ? SlotHoverStyle : SlotStyle);

        /// <summary>A filled circle of that diameter around the centre.</summary>
        public static void Dot(Vector2 center, float size, Color color)
        {
            if (s_dot == null) s_dot = DotTexture();
            GUI.DrawTexture(new Rect(center.x - size * 0.5f, center.y - size * 0.5f, size, size), s_dot, ScaleMode.StretchToFill, true, 0f, color, 0f, 0f);
        }

        /// <summary>Draws the sprite's part of its texture into the rect.</summary>
        public static void DrawSprite(Rect r, Sprite sprite)
        {
            if (sprite == null || sprite.texture == null) return;
            Texture2D t = sprite.texture;
            Rect s = sprite.textureRect;
            GUI.DrawTextureWithTexCoords(r, t, new Rect(s.x / t.width, s.y / t.height, s.width / t.width, s.height / t.height));
        }

        /// <summary>The same style without word wrap.</summary>
        public static GUIStyle NoWrap(GUIStyle style)
        {
            if (!s_noWrap.TryGetValue(style, out GUIStyle copy)) s_noWrap[style] = copy = new GUIStyle(style) { wordWrap = false };
            return copy;
        }

        private static GUIStyle Style(int size, Color text, TextAnchor anchor, bool wrap, FontStyle fontStyle = FontStyle.Normal, Color? back = null, Color? hover = null)
        {
            var s = new GUIStyle { font = Font, fontSize = size, alignment = anchor, wordWrap = wrap, richText = true, fontStyle = fontStyle };
            s.padding = new RectOffset(6, 6, 2, 2);
            s.normal.textColor = s.hover.textColor = s.active.textColor = s.focused.textColor = s.onNormal.textColor = text;
            if (back.HasValue) s.normal.background = s.focused.background = Fill(back.Value);
            if (hover.HasValue) s.hover.background = s.active.background = Fill(hover.Value);
            return s;
        }

        private static Texture2D Fill(Color c)
        {
            var t = new Texture2D(1, 1, TextureFormat.RGBA32, false) { hideFlags = HideFlags.HideAndDontSave };
            t.SetPixel(0, 0, c);
            t.Apply();
            return t;
        }

        private static Texture2D DotTexture()
        {
            const int size = 32;
            var t = new Texture2D(size, size, TextureFormat.RGBA32, false) { name = "HubUI_Dot", hideFlags = HideFlags.HideAndDontSave };
            for (int y = 0; y < size; y++)
            for (int x = 0; x < size; x++)
            {
                float dx = x + 0.5f - size * 0.5f, dy = y + 0.5f - size * 0.5f;
                t.SetPixel(x, y, new Color(1f, 1f, 1f, Mathf.Clamp01(size * 0.5f - Mathf.Sqrt(dx * dx + dy * dy))));
            }
            t.Apply();
            return t;
        }
    }
}
