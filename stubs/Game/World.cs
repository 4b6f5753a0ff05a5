// Stand-in for the game's world: Heightmap.Biome, the seeded world generator (a plain deterministic world of radius
// 10000 from value noise) and the zone system's table of placed locations.
using System;
using System.Collections.Generic;
using UnityEngine;

public class Heightmap
{
    [Flags]
    public enum Biome
    {
        None = 0, Meadows = 1, Swamp = 2, Mountain = 4, BlackForest = 8, Plains = 16, AshLands = 32, DeepNorth = 64,
        Ocean = 256, Mistlands = 512,
    }
}

public class World
{
    public string m_seedName = "";
    public int m_seed;
    public int m_worldGenVersion = 1;
}

/// <summary>
/// The land is a noise field pulled down towards the rim (all ocean past radius 10000) and lifted at the centre;
/// where it stays under the sea line there is ocean. Land biomes come in rings from the centre, bent by noise:
/// meadows, black forest, plains, mistlands, then deep north / ash lands at the far north / south, with swamps in
/// wet spots and mountains where a mountain noise is high. Heights: sea level is 30.
/// </summary>
public class WorldGenerator
{
    public const float WorldRadius = 10000f;
    public const float WaterLevel = 30f;
    private const float SeaLine = 0.42f;

    private static WorldGenerator m_instance;
    public static WorldGenerator instance => m_instance;

    private readonly World m_world;

    public WorldGenerator(World world) => m_world = world;

    /// <summary>Starts the world of this seed (the host calls it when a world is entered).</summary>
    public static void Initialize(string seedName, int seed)
        => m_instance = new WorldGenerator(new World { m_seedName = seedName, m_seed = seed });

    /// <summary>
    /// The biome at world x/z. Land less than oceanLevel above the sea line counts as ocean (the shore); with
    /// waterAlwaysOcean any point whose height is under water is ocean.
    /// </summary>
    public Heightmap.Biome GetBiome(float wx, float wy, float oceanLevel = 0.02f, bool waterAlwaysOcean = false)
    {
        float r = Mathf.Sqrt(wx * wx + wy * wy);
        if (r > WorldRadius || Land(wx, wy, r) < SeaLine + oceanLevel) return Heightmap.Biome.Ocean;
        Heightmap.Biome b = LandBiome(wx, wy, r);
        if (waterAlwaysOcean && GetBiomeHeight(b, wx, wy, out _) < WaterLevel) return Heightmap.Biome.Ocean;
        return b;
    }

    /// <summary>Ground height at world x/z for that biome; roughness adds the small bumps.</summary>
    public float GetBiomeHeight(Heightmap.Biome biome, float wx, float wy, out Color mask, bool preGeneration = false, bool roughness = true)
    {
        mask = Color.clear;
        float r = Mathf.Sqrt(wx * wx + wy * wy);
        float h = WaterLevel + (Land(wx, wy, r) - SeaLine) * 250f;
        if (biome == Heightmap.Biome.Ocean || biome == Heightmap.Biome.None) return h;
        float rough = roughness ? (Fbm(wx / 300f, wy / 300f, 5, 3) - 0.5f) * 12f : 0f;
        float lift = Mathf.Max(0f, Fbm(wx / 900f, wy / 900f, 3, 3) - 0.56f) * 1200f;
        switch (biome)
        {
            case Heightmap.Biome.Swamp: return WaterLevel - 0.5f + (h - WaterLevel) * 0.1f + rough * 0.3f + lift * 0.3f;
            case Heightmap.Biome.Plains: return WaterLevel + (h - WaterLevel) * 0.8f + rough * 0.5f + lift;
            case Heightmap.Biome.BlackForest: return h + 4f + rough * 1.5f + lift;
            case Heightmap.Biome.Mistlands: return h + rough * 2f + lift;
            default: return h + rough + lift;
        }
    }

    /// <summary>Ground height at world x/z.</summary>
    public float GetHeight(float wx, float wy) => GetBiomeHeight(GetBiome(wx, wy), wx, wy, out _);

    private Heightmap.Biome LandBiome(float wx, float wy, float r)
    {
        float d = r + (Fbm(wx / 1800f, wy / 1800f, 2, 3) - 0.5f) * 3000f;
        float wet = Fbm(wx / 1100f, wy / 1100f, 4, 3);
        if (d > 1000f && Fbm(wx / 900f, wy / 900f, 3, 3) > 0.66f) return Heightmap.Biome.Mountain;
        if (d < 2000f) return Heightmap.Biome.Meadows;
        if (d < 4000f) return wet > 0.6f ? Heightmap.Biome.Swamp : Heightmap.Biome.BlackForest;
        if (d < 6000f) return wet > 0.62f ? Heightmap.Biome.Swamp : Heightmap.Biome.Plains;
        // The far north and south edges are bent by the same noise as the rings.
        if (d >= 7800f && wy + d - r > 4000f) return Heightmap.Biome.DeepNorth;
        if (d >= 7800f && wy + d - r < -4000f) return Heightmap.Biome.AshLands;
        return wet > 0.5f || d >= 7800f ? Heightmap.Biome.Mistlands : Heightmap.Biome.Plains;
    }

    // 0..1; above SeaLine is land. Sinks towards the rim, rises at the centre so the start is on land.
    private float Land(float wx, float wy, float r)
        => Fbm(wx / 2600f, wy / 2600f, 1, 4) - 0.6f * SmoothStep(8800f, WorldRadius, r) + 0.25f * (1f - SmoothStep(0f, 1500f, r));

    private static float SmoothStep(float a, float b, float x)
    {
        float t = Mathf.Clamp01((x - a) / (b - a));
        return t * t * (3f - 2f * t);
    }

    // Value noise summed over octaves, 0..1.
    private float Fbm(float x, float y, int salt, int octaves)
    {
        float sum = 0f, amp = 1f, total = 0f;
        for (int o = 0; o < octaves; o++)
        {
            sum += Noise(x, y, salt * 16 + o) * amp;
            total += amp;
            amp *= 0.5f;
            x *= 2.03f;
            y *= 2.03f;
        }
        return sum / total;
    }

    private float Noise(float x, float y, int salt)
    {
        int ix = (int)Math.Floor(x), iy = (int)Math.Floor(y);
        float fx = x - ix, fy = y - iy;
        fx = fx * fx * (3f - 2f * fx);
        fy = fy * fy * (3f - 2f * fy);
        float a = Hash(ix, iy, salt), b = Hash(ix + 1, iy, salt), c = Hash(ix, iy + 1, salt), d = Hash(ix + 1, iy + 1, salt);
        return a + (b - a) * fx + (c - a) * fy + (a - b - c + d) * fx * fy;
    }

    private float Hash(int x, int y, int salt)
    {
        unchecked
        {
            uint h = (uint)(x * 374761393 + y * 668265263 + (m_world.m_seed + salt * 7919) * 1442695041);
            h = (h ^ (h >> 13)) * 1274126177u;
            h ^= h >> 16;
            return (h & 0xFFFFFF) / 16777215f;
        }
    }
}

/// <summary>The game's integer pair (zone coordinates).</summary>
public struct Vector2i : IEquatable<Vector2i>
{
    public int x;
    public int y;
    public Vector2i(int x, int y) { this.x = x; this.y = y; }
    public bool Equals(Vector2i o) => x == o.x && y == o.y;
    public override bool Equals(object o) => o is Vector2i v && Equals(v);
    public override int GetHashCode() => x * 73856093 ^ y * 19349663;
    public override string ToString() => $"({x}, {y})";
}

public class ZoneSystem : MonoBehaviour
{
    public const float ZoneSize = 64f;

    public class ZoneLocation
    {
        public string m_prefabName;
        public GameObject m_prefab;
    }

    public class LocationInstance
    {
        public ZoneLocation m_location;
        public Vector3 m_position;
    }

    public static ZoneSystem instance;

    /// <summary>Placed locations, one per zone.</summary>
    public Dictionary<Vector2i, LocationInstance> m_locationInstances = new Dictionary<Vector2i, LocationInstance>();
    private readonly Dictionary<string, ZoneLocation> m_locations = new Dictionary<string, ZoneLocation>();

    private void Awake() => instance = this;

    private void OnDestroy()
    {
        if (instance == this) instance = null;
    }

    public static Vector2i GetZone(Vector3 point)
        => new Vector2i(Mathf.FloorToInt((point.x + ZoneSize / 2f) / ZoneSize), Mathf.FloorToInt((point.z + ZoneSize / 2f) / ZoneSize));

    /// <summary>Places a location of that prefab; false when its zone already holds one.</summary>
    public bool AddLocation(string prefabName, Vector3 position)
    {
        Vector2i zone = GetZone(position);
        if (m_locationInstances.ContainsKey(zone))
        {
            System.Console.Out.WriteLine($"ZoneSystem: zone {zone} already holds a location, {prefabName} at {position} is not placed");
            return false;
        }
        if (!m_locations.TryGetValue(prefabName, out ZoneLocation loc))
        {
            // The prefab is an inactive template object, as prefabs are.
            var prefab = new GameObject(prefabName);
            prefab.SetActive(false);
            prefab.transform.SetParent(transform, false);
            m_locations[prefabName] = loc = new ZoneLocation { m_prefabName = prefabName, m_prefab = prefab };
        }
        m_locationInstances[zone] = new LocationInstance { m_location = loc, m_position = position };
        return true;
    }

    /// <summary>The ground height under a point; false while no world is generated.</summary>
    public bool GetGroundHeight(Vector3 p, out float height)
    {
        height = p.y;
        if (WorldGenerator.instance == null) return false;
        height = WorldGenerator.instance.GetHeight(p.x, p.z);
        return true;
    }
}
