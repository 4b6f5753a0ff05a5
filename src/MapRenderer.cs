/*
 * Bakes the atlas's world map texture and fog mask. Ensure picks a size from the quality setting
 * and keys the work by world and size. It either loads a raw texture from the disk cache or
 * allocates sample arrays and marks the bake busy. Tick must then be called repeatedly: it samples
 * whole rows of biome and height until its time budget runs out, and after the last row it builds
 * the texture, saves it to the cache and frees the arrays. IsExplored reads the game's explored
 * arrays by reflection, and RebuildFog samples them into a separate 512-pixel texture.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using HarmonyLib;
using UnityEngine;

namespace WorldAtlas;

// The large map image is the world's biome colors, water colored by depth and
// land shaded by slope, sampled at pixel centers from the world generator.
// Anything beyond the world radius is drawn in the outside color.
// Baked in strips so a big texture never blocks a frame.
internal static class MapRenderer
{
    public const float WorldR = 10500f;     // the game map spans this ± radius in world x/z
    public const float WaterLevel = 30f;

    const int FogTexSize = 512;
    const float OutsideHeight = -1000f;     // marker for samples outside of the world radius

    /// <summary>
    /// Updated as a side effect of WorldKey.
    /// </summary>
    public static string SeedName { get; private set; } = "?";

    public static readonly Color OutsideColor = new Color32(14, 13, 12, 255);
    public static readonly Color ShallowColor = new Color32(84, 143, 204, 255);
    public static readonly Color OceanColor = new Color32(38, 84, 153, 255);
    public static readonly Color DeepColor = new Color32(22, 50, 100, 255);

    /// <summary>
    /// The order in which biomes are listed in the legend.
    /// </summary>
    public static readonly Heightmap.Biome[] LegendBiomes =
    {
        Heightmap.Biome.Meadows, Heightmap.Biome.BlackForest, Heightmap.Biome.Swamp, Heightmap.Biome.Mountain,
        Heightmap.Biome.Plains, Heightmap.Biome.Mistlands, Heightmap.Biome.AshLands, Heightmap.Biome.DeepNorth,
        Heightmap.Biome.Ocean,
    };

    /// <summary>
    /// Unlisted biomes are grey; Ocean shares OceanColor with the depth shading.
    /// </summary>
    public static Color BiomeColor(Heightmap.Biome b) => b switch
    {
        Heightmap.Biome.Meadows => new Color32(143, 168, 82, 255),
        Heightmap.Biome.BlackForest => new Color32(70, 98, 52, 255),
        Heightmap.Biome.Swamp => new Color32(140, 110, 78, 255),
        Heightmap.Biome.Mountain => new Color32(228, 230, 236, 255),
        Heightmap.Biome.Plains => new Color32(216, 196, 104, 255),
        Heightmap.Biome.Mistlands => new Color32(98, 92, 114, 255),
        Heightmap.Biome.AshLands => new Color32(160, 58, 42, 255),
        Heightmap.Biome.DeepNorth => new Color32(206, 228, 242, 255),
        Heightmap.Biome.Ocean => OceanColor,
        _ => new Color32(120, 120, 120, 255),
    };

    public static Texture2D Map { get; private set; }
    public static Texture2D Fog { get; private set; }
    public static bool Ready { get; private set; }
    public static bool Busy => _busy;
    public static float Progress { get; private set; }

    /// <summary>
    /// _heights and _biomes are row-major (index row * _size + col), with rows running along world
    /// z. _row is the next row to sample, and _key names the cache file.
    /// </summary>
    static int _size;
    static float[] _heights;
    static Heightmap.Biome[] _biomes;
    static int _row;
    static bool _busy;
    static string _key;

    /// <summary>
    /// 0 or lower gives 512, 1 gives 1024, and 2 or higher gives 2048.
    /// </summary>
    public static int SizeFor(int quality) => quality <= 0 ? 512 : quality >= 2 ? 2048 : 1024;

    public static void Ensure(int quality, bool force = false)
    {
        // Nothing is baked until a world generator exists.
        if (WorldGenerator.instance == null) return;
        int size = SizeFor(quality);
        string key = WorldKey() + "_" + size;
        // The same world and size, already ready or in progress, is not restarted. force always
        // re-bakes and skips the cache.
        if (!force && _key == key && (Ready || _busy)) return;
        _key = key;
        _size = size;
        Ready = false;
        Progress = 0;
        if (!force && TryLoadCache())
        {
            Ready = true;
            _busy = false;
            return;
        }

        // One entry per pixel; at 2048 that is over four million floats.
        _heights = new float[size * size];
        _biomes = new Heightmap.Biome[size * size];
        _row = 0;
        _busy = true;
    }

    // Drops the baked state, so the next Ensure loads or bakes the map again.
    public static void Reset()
    {
        _busy = false;
        Ready = false;
        _key = null;
        _heights = null;
        _biomes = null;
    }

    public static void Tick(float budgetMs)
    {
        if (!_busy) return;
        WorldGenerator wg = WorldGenerator.instance;
        // If the world goes away mid-bake, the bake stops with Ready false. The next Ensure then
        // restarts, because neither Ready nor _busy is set.
        if (wg == null)
        {
            _busy = false;
            return;
        }

        var sw = Stopwatch.StartNew();
        // For example, size 1024 gives 21000 / 1024 ≈ 20.5 world units per pixel.
        float unitsPerPixel = 2f * WorldR / _size;
        float wr2 = WorldR * WorldR;
        // The budget is checked between rows, so a frame can overrun it by up to one row.
        while (_row < _size && sw.Elapsed.TotalMilliseconds < budgetMs)
        {
            // Samples are taken at pixel centers: row 0 sits half a pixel in from -WorldR.
            float wy = -WorldR + (_row + 0.5f) * unitsPerPixel;
            int rowOff = _row * _size;
            for (int col = 0; col < _size; col++)
            {
                float wx = -WorldR + (col + 0.5f) * unitsPerPixel;
                int i = rowOff + col;
                // Corners beyond the round world get the outside marker instead of a sample.
                if (wx * wx + wy * wy > wr2)
                {
                    _biomes[i] = Heightmap.Biome.None;
                    _heights[i] = OutsideHeight;
                    continue;
                }

                Heightmap.Biome b = wg.GetBiome(wx, wy, 0.02f, false);
                _biomes[i] = b;
                _heights[i] = wg.GetBiomeHeight(b, wx, wy, out Color _, false, true);
            }

            _row++;
        }

        // The share of rows finished, from 0 to 1.
        Progress = (float)_row / _size;
        if (_row < _size) return;
        BuildTexture();
        SaveCache();
        // The arrays are released once the pixels live in the texture and the cache.
        _heights = null;
        _biomes = null;
        _busy = false;
        Ready = true;
    }

    static void BuildTexture()
    {
        int size = _size;
        var pixels = new Color32[size * size];
        float unitsPerPixel = 2f * WorldR / size;
        // With slope as the height difference across two pixels, the brightness factor is 1 +
        // slope * 0.9 / (2 * unitsPerPixel). For example, at 1024 px strength ≈ 0.022, so a slope
        // of 10 gives f ≈ 1.22, clamped to 0.65..1.3.
        float strength = 0.9f / (2f * unitsPerPixel);
        for (int row = 0; row < size; row++)
        {
            for (int col = 0; col < size; col++)
            {
                int i = row * size + col;
                float h = _heights[i];
                // The 1-unit tolerance catches the marker without an exact float compare.
                if (h <= OutsideHeight + 1f)
                {
                    pixels[i] = OutsideColor;
                    continue;
                }

                Color c;
                if (h < WaterLevel)
                {
                    // Depth below 4 fades from shallow to ocean color, and then from ocean to deep
                    // over the next 60 units. For example, h = 20 gives depth 10 and a blend of
                    // (10 - 4) / 60 = 0.1 toward deep.
                    float depth = WaterLevel - h;
                    c = depth < 4f ? Color.Lerp(ShallowColor, OceanColor, depth / 4f) : Color.Lerp(OceanColor, DeepColor, Mathf.Clamp01((depth - 4f) / 60f));
                }
                else
                {
                    c = BiomeColor(_biomes[i]);
                    // Neighbors are clamped at the texture edges. Outside neighbors are replaced
                    // by h below, so the world rim is not shaded as a cliff.
                    float hl = _heights[row * size + Mathf.Max(0, col - 1)];
                    float hr = _heights[row * size + Mathf.Min(size - 1, col + 1)];
                    float hb = _heights[Mathf.Max(0, row - 1) * size + col];
                    float ht = _heights[Mathf.Min(size - 1, row + 1) * size + col];
                    if (hl <= OutsideHeight + 1f) hl = h;
                    if (hr <= OutsideHeight + 1f) hr = h;
                    if (hb <= OutsideHeight + 1f) hb = h;
                    if (ht <= OutsideHeight + 1f) ht = h;
                    // Land sloping down from left to right, or from top to bottom, is brightened,
                    // and the opposite is darkened.
                    float slope = (hl - hr + (ht - hb)) * 0.5f;
                    float f = Mathf.Clamp(1f + slope * strength, 0.65f, 1.3f);
                    c = new Color(Mathf.Clamp01(c.r * f), Mathf.Clamp01(c.g * f), Mathf.Clamp01(c.b * f));
                }

                pixels[i] = c;
            }
        }

        EnsureTexture(size);
        Map.SetPixels32(pixels);
        Map.Apply(false);
    }

    static void EnsureTexture(int size)
    {
        // An existing texture of the same size is reused; otherwise it is destroyed and made
        // again.
        if (Map != null && Map.width == size) return;
        if (Map != null) UnityEngine.Object.Destroy(Map);
        Map = new Texture2D(size, size, TextureFormat.RGBA32, false) { name = "WorldAtlas_Map", wrapMode = TextureWrapMode.Clamp, filterMode = FilterMode.Bilinear, hideFlags = HideFlags.HideAndDontSave };
    }

    // ------- disk cache (config path, never the game's saves folder) -------

    static string CacheDir => Path.Combine(BepInEx.Paths.ConfigPath, "WorldAtlas", "cache");
    /// <summary>
    /// The prefix of every key, so changing it leaves all older cache files unmatched.
    /// </summary>
    const string CacheVersion = "v1";
    static string CacheFile => Path.Combine(CacheDir, _key + ".bin");

    static bool TryLoadCache()
    {
        try
        {
            // Unknown worlds are neither loaded from nor saved to the cache.
            if (_key.StartsWith("unknown")) return false;
            string path = CacheFile;
            if (!File.Exists(path)) return false;
            byte[] raw = File.ReadAllBytes(path);
            // RGBA32 without mipmaps takes 4 bytes per pixel, so 1024 px needs exactly 4,194,304
            // bytes. Any other length falls back to a bake.
            if (raw.Length != _size * _size * 4) return false;
            EnsureTexture(_size);
            Map.LoadRawTextureData(raw);
            Map.Apply(false);
            Plugin.Log($"Map loaded from cache: {path}");
            return true;
        }
        catch (Exception e)
        {
            Plugin.LogError($"Map cache read failed: {e.Message}");
            return false;
        }
    }

    static void SaveCache()
    {
        try
        {
            if (_key.StartsWith("unknown")) return;
            Directory.CreateDirectory(CacheDir);
            // Written as raw texture data, the same form TryLoadCache reads back.
            File.WriteAllBytes(CacheFile, Map.GetRawTextureData());
        }
        catch (Exception e)
        {
            Plugin.LogError($"Map cache write failed: {e.Message}");
        }
    }

    // The world key without the cache version prefix.
    public static string WorldFileId()
    {
        if (WorldGenerator.instance == null) return null;
        string key = WorldKey();
        // For example, "v1_name_seed_version" becomes "name_seed_version".
        return key == "unknown" ? null : key.Replace(CacheVersion + "_", "");
    }

    static string WorldKey()
    {
        try
        {
            object world = AccessTools.Field(typeof(WorldGenerator), "m_world")?.GetValue(WorldGenerator.instance);
            if (world != null)
            {
                Type t = world.GetType();
                string name = AccessTools.Field(t, "m_seedName")?.GetValue(world) as string;
                object seed = AccessTools.Field(t, "m_seed")?.GetValue(world);
                object version = AccessTools.Field(t, "m_worldGenVersion")?.GetValue(world);
                // Falls back to the seed value when the world has no seed name.
                SeedName = string.IsNullOrEmpty(name) ? Convert.ToString(seed) : name;
                // Characters that are not allowed in file names become underscores.
                string safe = string.Join("_", (name ?? "").Split(Path.GetInvalidFileNameChars()));
                return $"{CacheVersion}_{safe}_{seed}_{version}";
            }
        }
        catch
        {
        }

        // A missing world or any reflection error gives "unknown", which turns the cache off.
        SeedName = "?";
        return "unknown";
    }

    // Same explored mask the vanilla map uses: the player's own explored cells
    // and those shared by others, in Minimap.m_textureSize squares.
    public static bool IsExplored(Vector3 p)
    {
        Minimap mm = Minimap.instance;
        // With no map, everything counts as explored, so no fog is drawn.
        if (mm == null) return true;
        // Read live — the field is replaced by world switches, never cache the reference.
        bool[] self = _explored.Get(mm);
        if (self == null) return true; // outside of a world: leave the texture untouched
        bool[] others = _exploredOthers.Get(mm);
        int s = mm.m_textureSize;
        // The explored grid is centered on the world origin with m_pixelSize world units per cell.
        // For example, with s = 256, world x = 0 maps to cell 128.
        int x = Mathf.FloorToInt(p.x / mm.m_pixelSize + s * 0.5f);
        int y = Mathf.FloorToInt(p.z / mm.m_pixelSize + s * 0.5f);
        // Positions off the grid count as unexplored.
        if (x < 0 || y < 0 || x >= s || y >= s) return false;
        int i = y * s + x;
        // Shared exploration is optional and bounds-checked.
        return self[i] || others != null && i < others.Length && others[i];
    }

    static readonly FieldInfoCache _explored = new("m_explored");
    static readonly FieldInfoCache _exploredOthers = new("m_exploredOthers");

    /// <summary>
    /// The field is looked up once. If it is missing, Get returns null and IsExplored treats every
    /// point as explored.
    /// </summary>
    sealed class FieldInfoCache
    {
        readonly string _name;
        FieldInfo _f;
        bool _searched;

        public FieldInfoCache(string name) => _name = name;

        public bool[] Get(Minimap mm)
        {
            if (!_searched)
            {
                _searched = true;
                _f = AccessTools.Field(typeof(Minimap), _name);
            }

            return _f?.GetValue(mm) as bool[];
        }
    }

    // Our own 512² fog mask from the explored bools: unexplored cells dimmed,
    // explored ones clear.
    public static void RebuildFog()
    {
        // Made once and refilled on every rebuild.
        if (Fog == null)
            Fog = new Texture2D(FogTexSize, FogTexSize, TextureFormat.RGBA32, false)
            {
                name = "WorldAtlas_Fog", wrapMode = TextureWrapMode.Clamp,
                filterMode = FilterMode.Bilinear, hideFlags = HideFlags.HideAndDontSave,
            };
        var pixels = new Color32[FogTexSize * FogTexSize];
        // Unexplored cells are black at alpha 150 of 255.
        var hidden = new Color32(0, 0, 0, 150);
        var shown = new Color32(0, 0, 0, 0);
        // 21000 / 512 ≈ 41 world units per fog pixel.
        float unitsPerPixel = 2f * WorldR / FogTexSize;
        for (int y = 0; y < FogTexSize; y++)
        {
            for (int x = 0; x < FogTexSize; x++)
            {
                // Uses the same pixel-center mapping as the bake, so fog rows line up with map
                // rows along world z.
                var p = new Vector3(-WorldR + (x + 0.5f) * unitsPerPixel, 0f, -WorldR + (y + 0.5f) * unitsPerPixel);
                pixels[y * FogTexSize + x] = IsExplored(p) ? shown : hidden;
            }
        }

        Fog.SetPixels32(pixels);
        Fog.Apply(false);
    }
}
