/*
 * Replaces the fog texture on both game map images' materials with a 4×4 transparent texture when
 * the plugin and its reveal option are on. It puts the game's own fog texture back when either is
 * switched off. Apply runs from the Minimap.Start patch, and changes only take effect when it is
 * called. _applied records whether the swap is in place, so turning the option off undoes only a
 * swap that was made.
 */
using System;
using System.Reflection;
using HarmonyLib;
using UnityEngine;

namespace WorldAtlas;

// Reveal-map option: swaps the fog texture on the vanilla map images for a
// fully transparent one, and puts the game's own fog texture back when the
// option is switched off again.
internal static class MapReveal
{
    static Texture2D _clear;
    static bool _applied;

    static Texture2D Clear
    {
        get
        {
            // Created once, on first use.
            if (_clear != null) return _clear;
            _clear = new Texture2D(4, 4, TextureFormat.RGBA32, false) { name = "WorldAtlas_NoFog", hideFlags = HideFlags.HideAndDontSave };
            var pixels = new Color32[16];
            for (int i = 0; i < pixels.Length; i++) pixels[i] = new Color32(0, 0, 0, 0);
            _clear.SetPixels32(pixels);
            _clear.Apply(false);
            return _clear;
        }
    }

    public static void Apply()
    {
        Minimap mm = Minimap.instance;
        if (mm == null) return;
        bool reveal = Plugin.Enabled.Value && Plugin.RevealMap.Value;
        // Off and never applied: there is nothing to restore.
        if (!reveal && !_applied) return;
        // For restoring, the game's fog texture is read fresh from the map each time.
        Texture fog = reveal ? Clear : AccessTools.Field(typeof(Minimap), "m_fogTexture")?.GetValue(mm) as Texture;
        if (fog == null) return;
        SetFog(mm, "m_mapImageLarge", fog);
        SetFog(mm, "m_mapImageSmall", fog);
        _applied = reveal;
    }

    static void SetFog(Minimap mm, string field, Texture fog)
    {
        try
        {
            object image = AccessTools.Field(typeof(Minimap), field)?.GetValue(mm);
            if (image == null) return;
            // The image's material is read by reflection, so the image's own type is never
            // referenced.
            PropertyInfo prop = image.GetType().GetProperty("material", BindingFlags.Instance | BindingFlags.Public);
            var mat = prop?.GetValue(image) as Material;
            // Materials without a _FogTex property are left unchanged.
            if (mat is not null && mat.HasProperty("_FogTex")) mat.SetTexture("_FogTex", fog);
        }
        catch (Exception e)
        {
            Plugin.LogError($"Map reveal: {e.Message}");
        }
    }
}
