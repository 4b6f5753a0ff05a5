/*
 * Harmony patches on the game's Minimap that hand map actions over to the atlas. While
 * Plugin.Replacing is set, opening the large map or showing a point on it opens the atlas instead.
 * Start reapplies the reveal setting. Update is skipped while the atlas panel is typed into or
 * under the mouse, but pins are still updated, and every pin update is restyled afterwards.
 * RemovePin can be vetoed, and left clicks are swallowed when a location is under the mouse. Each
 * prefix returns true to let the original method run and false to skip it.
 */
using System;
using HarmonyLib;
using UnityEngine;

namespace WorldAtlas;

[HarmonyPatch(typeof(Minimap), "Start")]
internal static class MinimapStartPatch
{
    static void Postfix() => MapReveal.Apply();
}

[HarmonyPatch(typeof(Minimap), "SetMapMode")]
internal static class MinimapSetMapModePatch
{
    const int Large = 2;

    /// <summary>
    /// A false result makes Harmony skip this patch, so a game build without SetMapMode does not
    /// break patching.
    /// </summary>
    static bool Prepare() => AccessTools.Method(typeof(Minimap), "SetMapMode") != null;

    /// <summary>
    /// The mode comes from __args as a boxed value and Convert.ToInt32 turns it into its number; if
    /// it cannot be read, the original method runs.
    /// </summary>
    static bool Prefix(object[] __args)
    {
        if (!Plugin.Replacing || __args == null || __args.Length == 0) return true;
        int mode;
        try
        {
            mode = Convert.ToInt32(__args[0]);
        }
        catch
        {
            return true;
        }

        if (mode != Large) return true; // only switching to the large map opens ours instead
        Plugin.ToggleFromMapKey();
        // Returning false skips the original, so the game's large map does not open.
        return false;
    }
}

[HarmonyPatch(typeof(Minimap), "ShowPointOnMap")]
internal static class MinimapShowPointPatch
{
    static bool Prepare() => AccessTools.Method(typeof(Minimap), "ShowPointOnMap") != null;

    static bool Prefix(object[] __args)
    {
        // The pattern both checks and unpacks the first argument; anything other than a Vector3
        // leaves the original call in place.
        if (!Plugin.Replacing || __args == null || __args.Length == 0 || __args[0] is not Vector3 p) return true;
        Plugin.OpenAtlasAt(p);
        return false;
    }
}

[HarmonyPatch(typeof(Minimap), "Update")]
internal static class MinimapUpdatePatch
{
    /// <summary>
    /// The map's own pin update, looked up once.
    /// </summary>
    static readonly System.Reflection.MethodInfo UpdatePins = AccessTools.Method(typeof(Minimap), "UpdatePins");

    static bool Prefix(Minimap __instance)
    {
        if (!Minimap.IsOpen()) return true;
        // The game's Update only runs when the atlas panel is neither being typed into nor
        // hovered.
        if (!MapPanel.Typing && !MapPanel.MouseOver) return true;
        // The original Update is skipped below, so the map key is checked here to still close the
        // game's map, though not while typing.
        if (!MapPanel.Typing && ZInput.GetButtonDown("Map")) Plugin.CloseVanillaMap();
        // The pins are still updated, so the pins the panel's filter puts back get their place on the map.
        UpdatePins?.Invoke(__instance, null);
        return false;
    }
}

[HarmonyPatch(typeof(Minimap), "UpdatePins")]
internal static class MinimapUpdatePinsPatch
{
    static void Postfix(Minimap __instance) => GamePins.StyleUi(__instance);
}

[HarmonyPatch(typeof(Minimap), "RemovePin", typeof(Minimap.PinData))]
internal static class MinimapRemovePinPatch
{
    /// <summary>
    /// A pin is kept only when BlockRemove says so; missing or empty arguments let the removal go
    /// ahead.
    /// </summary>
    static bool Prefix(object[] __args) => __args == null || __args.Length == 0 || !GamePins.BlockRemove(__args[0] as Minimap.PinData);
}

[HarmonyPatch(typeof(Minimap), "OnMapLeftClick")]
internal static class MinimapLeftClickPatch
{
    static bool Prepare() => AccessTools.Method(typeof(Minimap), "OnMapLeftClick") != null;

    /// <summary>
    /// The game's click handler runs if the atlas is off, cross-on-click is off, or no location
    /// lies under the mouse.
    /// </summary>
    static bool Prefix(Minimap __instance) => !Plugin.Enabled.Value || !Plugin.CrossOnClick.Value || GamePins.LocUnderMouse(__instance) == null;
}
