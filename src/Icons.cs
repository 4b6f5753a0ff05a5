using System;
using System.Collections.Generic;
using ModHub;
using UnityEngine;

namespace WorldAtlas
{
    /// <summary>
    /// Location icons. No art ships with the mod: the own round badges, the found tick and the cross
    /// are painted into textures at run time; the game's art is the item icon that ObjectDB holds
    /// under LocType.Icon (a trophy, coins...). Sprites are cached per key until Clear.
    /// </summary>
    internal static class Icons
    {
        private const int Size = 64;
        private static readonly Dictionary<string, Sprite> _cache = new Dictionary<string, Sprite>();
        private static readonly Color Rim = new Color(0.08f, 0.07f, 0.06f, 0.92f);

        /// <summary>True when locations get the own round badges rather than the game's icons.</summary>
        public static bool BadgesOn => Plugin.SiteIcons.Value;

        /// <summary>The round badge, or with badges off the game's icon (null when it has none).</summary>
        public static Sprite Get(LocType t)
        {
            if (t == null) return null;
            return BadgesOn ? Round(t.Category) : GameIcon(t.Icon);
        }

        /// <summary>With badges and game art on: bg = the round badge, fg = the game's icon for it.</summary>
        public static bool TryLayered(LocType t, out Sprite bg, out Sprite fg)
        {
            bg = fg = null;
            if (t == null || !BadgesOn || !Plugin.GameArt.Value) return false;
            fg = GameIcon(t.Icon);
            if (fg == null) return false;
            bg = Round(t.Category);
            return true;
        }

        public static void Draw(Rect r, LocType t)
        {
            if (TryLayered(t, out var bg, out var fg))
            {
                GUI.DrawTexture(r, bg.texture);
                // The art sits in the middle 60%, as on the game map pins.
                HubUI.DrawSprite(new Rect(r.x + r.width * 0.2f, r.y + r.height * 0.2f, r.width * 0.6f, r.height * 0.6f), fg);
                return;
            }

            var s = Get(t);
            if (s == null) return;
            // Own badges fill their whole texture; game icons may sit in an atlas.
            if (BadgesOn) GUI.DrawTexture(r, s.texture);
            else HubUI.DrawSprite(r, s);
        }

        /// <summary>"_found" (green tick) or "_cross" (red cross); null for any other name.</summary>
        public static Sprite Badge(string name)
        {
            if (_cache.TryGetValue(name, out var s)) return s;
            if (name == "_found")
            {
                Color green = new Color32(70, 170, 70, 255);
                s = Paint("WorldAtlas_found", (x, y) =>
                {
                    float d = Mathf.Sqrt(x * x + y * y);
                    Color c = Over(Cover(0.78f - d, green), Cover(0.98f - d, Rim));
                    float tick = Mathf.Min(Seg(x, y, -0.42f, 0.02f, -0.12f, -0.3f), Seg(x, y, -0.12f, -0.3f, 0.44f, 0.34f));
                    return Over(Cover(0.13f - tick, Color.white), c);
                });
            }
            else if (name == "_cross")
            {
                Color red = new Color32(215, 45, 40, 255);
                s = Paint("WorldAtlas_cross", (x, y) =>
                {
                    float d = Mathf.Min(Seg(x, y, -0.72f, -0.72f, 0.72f, 0.72f), Seg(x, y, -0.72f, 0.72f, 0.72f, -0.72f));
                    return Over(Cover(0.11f - d, red), Cover(0.19f - d, Rim));
                });
            }
            else return null;

            _cache[name] = s;
            return s;
        }

        /// <summary>Drops every cached sprite; the next call paints or looks them up again.</summary>
        public static void Clear() => _cache.Clear();

        private static Sprite Round(string category)
        {
            string key = "r:" + category;
            if (_cache.TryGetValue(key, out var s)) return s;
            Color fill = Catalog.CategoryColor(category);
            fill.a = 1f;
            s = Paint("WorldAtlas_" + category, (x, y) =>
            {
                float d = Mathf.Sqrt(x * x + y * y);
                // A little lighter towards the top, so the disc reads as a badge.
                Color c = Color.Lerp(fill, Color.white, 0.18f * Mathf.Clamp01(y));
                return Over(Cover(0.8f - d, c), Cover(0.98f - d, Rim));
            });
            _cache[key] = s;
            return s;
        }

        private static Sprite GameIcon(string item)
        {
            if (string.IsNullOrEmpty(item)) return null;
            string key = "g:" + item;
            if (_cache.TryGetValue(key, out var s)) return s;
            // Not cached before the item database exists, so a later call still finds the art.
            if (ObjectDB.instance == null) return null;
            GameObject prefab = ObjectDB.instance.GetItemPrefab(item);
            ItemDrop drop = prefab != null ? prefab.GetComponent<ItemDrop>() : null;
            Sprite[] icons = drop != null ? drop.m_itemData?.m_shared?.m_icons : null;
            s = icons != null && icons.Length > 0 ? icons[0] : null;
            _cache[key] = s;
            return s;
        }

        /// <summary>Fills a Size x Size texture; the shader gets x and y in -1..1, y pointing up.</summary>
        private static Sprite Paint(string name, Func<float, float, Color> shade)
        {
            var tex = new Texture2D(Size, Size, TextureFormat.RGBA32, false)
            {
                name = name,
                wrapMode = TextureWrapMode.Clamp,
                filterMode = FilterMode.Bilinear,
                hideFlags = HideFlags.HideAndDontSave
            };
            var px = new Color32[Size * Size];
            for (int j = 0; j < Size; j++)
            for (int i = 0; i < Size; i++)
                px[j * Size + i] = shade((i + 0.5f) * 2f / Size - 1f, (j + 0.5f) * 2f / Size - 1f);
            tex.SetPixels32(px);
            tex.Apply();
            var sprite = Sprite.Create(tex, new Rect(0f, 0f, Size, Size), new Vector2(0.5f, 0.5f));
            sprite.name = name;
            return sprite;
        }

        /// <summary>The colour with its alpha scaled by the edge coverage of a signed distance (inside > 0).</summary>
        private static Color Cover(float inside, Color c)
        {
            c.a *= Mathf.Clamp01(inside * Size * 0.5f + 0.5f);
            return c;
        }

        private static Color Over(Color top, Color under)
        {
            float a = top.a + under.a * (1f - top.a);
            if (a <= 0f) return new Color(0f, 0f, 0f, 0f);
            float wt = top.a / a, wu = under.a * (1f - top.a) / a;
            return new Color(top.r * wt + under.r * wu, top.g * wt + under.g * wu, top.b * wt + under.b * wu, a);
        }

        /// <summary>Distance from (x, y) to the segment a-b.</summary>
        private static float Seg(float x, float y, float ax, float ay, float bx, float by)
        {
            float dx = bx - ax, dy = by - ay;
            float t = Mathf.Clamp01(((x - ax) * dx + (y - ay) * dy) / (dx * dx + dy * dy));
            float ex = x - ax - t * dx, ey = y - ay - t * dy;
            return Mathf.Sqrt(ex * ex + ey * ey);
        }
    }
}
