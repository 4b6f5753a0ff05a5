// Stand-in for UnityEngine's assets: Texture, Texture2D (pixels kept in memory), Sprite, Material, Shader, Font.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TextureFormat { RGBA32 = 4 }
    public enum TextureWrapMode { Repeat, Clamp }
    public enum FilterMode { Bilinear }

    public class Texture : Object
    {
        public virtual int width => 0;
        public virtual int height => 0;
        public TextureWrapMode wrapMode { get; set; }
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
    }

    public class Texture2D : Texture
    {
        readonly Color32[] _px;
        readonly int _w, _h;
        public override int width => _w;
        public override int height => _h;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
        /// <summary>
        /// The format and mipChain arguments are ignored in this stub, so pixels are always held as
        /// Color32 with no mipmaps, unlike Unity, which honours both.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            _w = Math.Max(1, width); _h = Math.Max(1, height);
            _px = new Color32[_w * _h];
        }

        static Texture2D _white;
        public static Texture2D whiteTexture
        {
            get
            {
                if (_white != null) return _white;
                _white = new Texture2D(4, 4) { name = "UnityWhite" };
                for (int i = 0; i < 16; i++) _white._px[i] = Color.white;
                return _white;
            }
        }

        // Pixels are stored row by row from the bottom, as Unity does; reads outside clamp or repeat by wrapMode.
        public Color GetPixel(int x, int y)
        {
            if (wrapMode == TextureWrapMode.Repeat) { x = ((x % _w) + _w) % _w; y = ((y % _h) + _h) % _h; }
            else { x = Mathf.Clamp(x, 0, _w - 1); y = Mathf.Clamp(y, 0, _h - 1); }
            return _px[y * _w + x];
        }
        public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < _w && y < _h) _px[y * _w + x] = c; }
        public void SetPixels32(Color32[] colors)
        {
            if (colors.Length < _px.Length) throw new ArgumentException("Array size must be at least width*height");
            Array.Copy(colors, _px, _px.Length);
        }
        /// <summary>
        /// Apply does nothing in this stub and the pixels stay readable, unlike Unity, which
        /// uploads them to the GPU and, with makeNoLongerReadable, drops the CPU copy.
        /// </summary>
        public void Apply(bool updateMipmaps = true, bool makeNoLongerReadable = false) { }

        // Raw RGBA32 bytes, four per pixel, rows from the bottom.
        public byte[] GetRawTextureData()
        {
            var raw = new byte[_px.Length * 4];
            for (int i = 0; i < _px.Length; i++) { var c = _px[i]; raw[i * 4] = c.r; raw[i * 4 + 1] = c.g; raw[i * 4 + 2] = c.b; raw[i * 4 + 3] = c.a; }
            return raw;
        }
        public void LoadRawTextureData(byte[] raw)
        {
            if (raw == null || raw.Length < _px.Length * 4) throw new UnityException("LoadRawTextureData: not enough data provided (will result in overread).");
            for (int i = 0; i < _px.Length; i++) _px[i] = new Color32(raw[i * 4], raw[i * 4 + 1], raw[i * 4 + 2], raw[i * 4 + 3]);
        }
    }

    public class UnityException : Exception
    {
        public UnityException(string message) : base(message) { }
    }

    public sealed class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Rect textureRect => rect;

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            if (texture == null) return null;
            if (rect.xMin < 0 || rect.yMin < 0 || rect.xMax > texture.width || rect.yMax > texture.height)
                throw new ArgumentException("Could not create sprite: the rect lies outside the texture.");
            return new Sprite { texture = texture, rect = rect };
        }
    }

    public sealed class Shader : Object
    {
        /// <summary>
        /// Find never gives null in this stub, unlike Unity, which returns null for a shader it
        /// cannot find.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        /// <summary>
        /// Only texture properties are kept, and a new material has none, unlike Unity, where the
        /// shader declares the material's properties.
        /// </summary>
        readonly Dictionary<string, Texture> _textures = new Dictionary<string, Texture>();
        public Material(Shader shader) { name = shader?.name ?? ""; }
        // A property exists once it has been given a value.
        public bool HasProperty(string name) => _textures.ContainsKey(name);
        public void SetTexture(string name, Texture t) => _textures[name] = t;
        public Texture GetTexture(string name) => _textures.TryGetValue(name, out var t) ? t : null;
    }

    public sealed class Font : Object
    {
        public Font(string name) { this.name = name; }
        internal int fontSize { get; private set; }
        public static Font CreateDynamicFontFromOSFont(string fontname, int size) => new Font(fontname) { fontSize = size };
    }
}
