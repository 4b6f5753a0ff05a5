/*
 * Builds and holds the world's list of map locations along with a load status. ReadFromZoneSystem
 * uses reflection to pull name and position pairs out of ZoneSystem's private location registry.
 * Set turns such a list into Loc records with a sampled biome and a type from Catalog, then lets
 * FoundStore, CrossStore and Catalog annotate them and marks the store Ready. Clear empties the
 * list and resets the status. Both Clear and Set bump Version, which readers compare to learn that
 * data derived from All is stale. Reflection lookups are cached per runtime type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using HarmonyLib;
using UnityEngine;

namespace WorldAtlas
{
    internal static class LocationStore
    {
        public enum State { Idle, Loading, Ready, NoServerMod }

        /// <summary>
        /// The list is readonly and is only ever cleared and refilled, so any code holding a
        /// reference to it sees the current contents.
        /// </summary>
        public static readonly List<Loc> All = new List<Loc>();
        public static State Status = State.Idle;
        /// <summary>
        /// MapPanel caches its per-type found counts against this value and rebuilds them whenever
        /// it changes.
        /// </summary>
        public static int Version;
        public static float RequestTime = -1f;

        /// <summary>
        /// The FieldInfo for ZoneSystem.m_locationInstances, looked up on the first read and reused
        /// after that.
        /// </summary>
        private static FieldInfo _fInstances;

        public static void Clear()
        {
            All.Clear();
            Catalog.ResetCounts();
            Status = State.Idle;
            RequestTime = -1f;
            Version++;
        }

        /// <summary>Finished listing: classify and bake biomes.</summary>
        public static void Set(List<KeyValuePair<string, Vector3>> list)
        {
            All.Clear();
            // Counts are reset first because the loop below increments t.Count once per location,
            // so a second Set would otherwise double every count.
            Catalog.ResetCounts();
            WorldGenerator gen = WorldGenerator.instance;
            foreach (KeyValuePair<string, Vector3> kv in list)
            {
                // Biome is sampled at the location's x and z. Without a WorldGenerator every entry
                // gets Biome.None.
                Heightmap.Biome biome = gen != null ? gen.GetBiome(kv.Value.x, kv.Value.z, 0.02f, false) : Heightmap.Biome.None;
                LocType t = Catalog.Classify(kv.Key, biome);
                t.Count++;
                All.Add(new Loc { Prefab = kv.Key, Pos = kv.Value, Type = t, Biome = biome,
                    FoundKey = Mathf.RoundToInt(kv.Value.x) + "_" + Mathf.RoundToInt(kv.Value.z) });
            }
            // These passes run only after All holds every entry, so each one sees the complete
            // list.
            FoundStore.ApplyTo(All);
            CrossStore.ApplyTo(All);
            Catalog.AssignBiomes(All);
            Status = State.Ready;
            Version++;
            Plugin.Log($"Locations: {All.Count}, types: {Catalog.Types.Count}");
        }

        /// <summary>Local path: the client's location registry held by ZoneSystem.</summary>
        public static List<KeyValuePair<string, Vector3>> ReadFromZoneSystem()
        {
            ZoneSystem zs = ZoneSystem.instance;
            if (zs == null) return null;
            if (_fInstances == null) _fInstances = AccessTools.Field(typeof(ZoneSystem), "m_locationInstances");
            // Returns null, rather than an empty list, when there is no ZoneSystem, the field is
            // missing, or its value is not an IDictionary.
            if (!(_fInstances?.GetValue(zs) is IDictionary dict)) return null;

            List<KeyValuePair<string, Vector3>> list = new List<KeyValuePair<string, Vector3>>(dict.Count);
            foreach (object v in dict.Values)
            {
                if (v == null) continue;
                Type instType = v.GetType();
                // The two FieldInfos are cached per instance type. Entries whose type lacks either
                // field are skipped at the next check.
                if (!_instFields.TryGetValue(instType, out FieldInfo[] fields))
                {
                    fields = new[] { AccessTools.Field(instType, "m_location"), AccessTools.Field(instType, "m_position") };
                    _instFields[instType] = fields;
                }
                if (fields[0] == null || fields[1] == null) continue;
                object zoneLocation = fields[0].GetValue(v);
                string name = PrefabName(zoneLocation);
                if (string.IsNullOrEmpty(name)) continue;
                // The cast unboxes the reflected value, which must be a Vector3.
                list.Add(new KeyValuePair<string, Vector3>(name, (Vector3)fields[1].GetValue(v)));
            }
            return list;
        }

        private static readonly Dictionary<Type, FieldInfo[]> _instFields = new Dictionary<Type, FieldInfo[]>();
        private static readonly Dictionary<Type, Func<object, string>> _nameGetters = new Dictionary<Type, Func<object, string>>();

        private static string PrefabName(object zoneLocation)
        {
            if (zoneLocation == null) return null;
            Type t = zoneLocation.GetType();
            if (!_nameGetters.TryGetValue(t, out Func<object, string> get))
            {
                FieldInfo fName = AccessTools.Field(t, "m_prefabName");
                FieldInfo fPrefab = AccessTools.Field(t, "m_prefab");
                // Tries three sources in order: a non-empty m_prefabName string, then the name of
                // m_prefab when it is a GameObject, then a non-empty Name property on m_prefab. If
                // none of them gives a name, it returns null.
                get = zl =>
                {
                    if (fName != null && fName.GetValue(zl) is string s && s.Length > 0) return s;
                    object prefab = fPrefab?.GetValue(zl);
                    if (prefab is GameObject go) return go.name;
                    PropertyInfo pName = prefab?.GetType().GetProperty("Name");
                    return pName?.GetValue(prefab) is string pn && pn.Length > 0 ? pn : null;
                };
                _nameGetters[t] = get;
            }
            // Any exception from the getter counts as "no name", so the caller skips that entry.
            try
            {
                return get(zoneLocation);
            }
            catch
            {
                return null;
            }
        }
    }
}
