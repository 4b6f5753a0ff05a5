// Jobs A7-A11 (settings, game-map pins, map panel, found, crossed) through the example host, and their rules.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using P = WorldAtlas.Plugin;

namespace WorldAtlas.Tests;

public class GameMapTests
{
    /// <summary>
    /// The locations the plugin has as pins on the game map now.
    /// </summary>
    static Loc[] Pinned => GamePins.Pins.Select(p => p.Value).ToArray();
    static Minimap.PinData PinOf(string prefab) => GamePins.Pins.First(p => p.Value.Prefab == prefab).Key;
    static Loc LocOf(string prefab) => LocationStore.All.First(l => l.Prefab == prefab);
    /// <summary>
    /// Turns a pin's anchored position into click coordinates, with y counted down from the top of
    /// a 1080 px screen.
    /// </summary>
    static string At(Minimap.PinData p) => $"{p.m_uiElement.anchoredPosition.x} {1080 - p.m_uiElement.anchoredPosition.y}";
    /// <summary>
    /// Every line of every file saved under that kind's folder, across all worlds.
    /// </summary>
    static string[] Saved(TestHost t, string kind) => Directory.GetFiles($"{t.Dir}/config/WorldAtlas/{kind}").SelectMany(File.ReadAllLines).ToArray();
    /// <summary>
    /// The forced refresh is applied on the next frame.
    /// </summary>
    static void Refresh(TestHost t) { GamePins.ForceRefresh(); t.Run("frames 1"); }
    static void Click(TestHost t, params string[] texts) { foreach (string s in texts) t.Click(s); }
    // After the first scans: locations listed, the start found, pins placed.
    static TestHost Started(string world = TestHost.World, string dir = null) { var t = new TestHost(world, null, dir); t.Run("frames 60"); return t; }
    // A click on the box of a label's row.
    static string BoxOf(TestHost t, string label)
    {
        Rect l = t.RectOf(label);
        // The toggle is the last one drawn within 3 px of the label's vertical centre; the click
        // uses its x and the label's y.
        return $"click {GUI.Drawn.Last(r => r.Kind == "Toggle" && Mathf.Abs(r.Rect.center.y - l.center.y) < 3).Rect.center.x} {l.center.y}";
    }

    [Fact]
    public void A7_Settings_window_edits_rebinds_applies_cancels_resets()
    {
        using var t = Started();
        t.Run("hub");
        t.Click("Atlas", "Button");
        // The + raises the found radius from 50 to 60, and the F9 button waits for a new key, so
        // the F5 pressed next rebinds the key instead of opening the atlas.
        Click(t, "Hide found", "+", "F9");
        t.Run("key F5");
        Assert.False(P.Atlas.IsOpen || P.Settings.IsRebinding);
        t.Click("Apply");
        Assert.True(t.Drawn("Saved"));
        Assert.Equal((true, 60f, KeyCode.F5), (P.HideFound.Value, P.FoundRadius.Value, P.OpenKey.Value.MainKey));
        // Cancel drops the unapplied Mark found change, so the setting stays true.
        Click(t, "Mark found", "Cancel");
        Assert.True(P.MarkFound.Value && !P.Settings.IsOpen);
        // F5 now opens the atlas, whose Settings button leads to the Map view page.
        t.Run("key F5");
        Click(t, "Settings", "Map view");
        float done = MapRenderer.Progress;
        t.Click("Redraw map");
        // Redraw restarts the renderer, so progress falls below where it stood.
        Assert.True(MapRenderer.Busy && MapRenderer.Progress < done);
        // Defaults and Apply bring back HideFound false, radius 50 and the F9 key.
        Click(t, "Defaults", "Apply");
        Assert.Equal((false, 50f, KeyCode.F9), (P.HideFound.Value, P.FoundRadius.Value, P.OpenKey.Value.MainKey));
    }

    [Fact]
    public void A8_Game_map_pins_styled_sized_by_map_and_zoom_kept_and_gone_while_disabled()
    {
        using var t = Started();
        P.GameMapNames.Value = true;
        Refresh(t);
        var pin = PinOf("StartTemple");
        var label = pin.m_NamePinData.PinNameGameObject;
        Assert.Equal((6, 10f, "Starting altar", true), (Pinned.Length, pin.m_uiElement.sizeDelta.x, pin.m_name, label.activeSelf));
        string pins = t.Run("map large", "pins");
        Assert.Contains("[WorldAtlas_b_Meadows,TrophyEikthyr]", pins);
        Assert.Contains("[WorldAtlas_b_Meadows,WorldAtlas_found]", pins);
        // Zoom 0.1 is past 4 x m_minZoom: pins shrink and labels go; zoomed in they come back.
        Assert.Equal((32f * 0.6f * Mathf.Pow(0.4f, 0.55f), false), (pin.m_uiElement.sizeDelta.x, label.activeSelf));
        // Zooming in returns the full 19.2 and shows the label again.
        t.Run("wheel 1500 300 -5");
        Assert.Equal((32f * 0.6f, true), (pin.m_uiElement.sizeDelta.x, label.activeSelf));
        P.GameMapSmallScale.Value = 0f;
        t.Run("map small");
        Assert.False(pin.m_uiElement.gameObject.activeSelf);

        // Removing one of the plugin's pins from the game map still leaves six pins.
        Minimap.instance.RemovePin(pin);
        Assert.Equal(6, Minimap.instance.m_pins.Count);
        P.Enabled.Value = false;
        t.Run("frames 1");
        // While disabled the plugin's pins are gone after one frame, and re-enabling brings all
        // six back.
        Assert.Empty(Minimap.instance.m_pins);
        P.Enabled.Value = true;
        t.Run("frames 1");
        Assert.Equal(6, Minimap.instance.m_pins.Count);
    }

    [Fact]
    public void A9_Map_panel_filters_searches_collapses_and_holds_the_map()
    {
        using var t = Started();
        try
        {
            t.Run("map large");
            Assert.True(t.Drawn("Locations: 6   ·   Found: 1"));
            // None leaves no pins; All shows every type again.
            t.Click("None");
            Assert.Empty(Pinned);
            t.Click("All");
            // Meadows off, then Eikthyr on: only Eikthyr of Meadows shows.
            t.Run(BoxOf(t, "Meadows"), BoxOf(t, "Eikthyr"), "move 1200 500");
            Assert.Equal((5, false), (Pinned.Length, Pinned.Contains(LocOf("StartTemple"))));
            t.Click("Search…");
            // The M is typed into the search box, so the large map stays open and the crypt search
            // leaves two pins.
            t.Run("type crypt", "key M");
            Assert.True(MapPanel.Typing && Minimap.IsOpen() && Pinned.Length == 2);
            // The map skips its input while the panel is typed in, but a pin the search keeps is on it.
            Assert.True(PinOf("Crypt2").m_uiElement?.gameObject.activeInHierarchy);
            t.Run("click 1200 500");
            MapPanel.Search = "";

            float zoom = Minimap.instance.m_largeZoom;
            // The wheel over the panel at x 150 leaves the map's zoom unchanged.
            t.Run("wheel 150 600 3", "move 1200 500");
            Assert.Equal(zoom, Minimap.instance.m_largeZoom);
            // Hovering a pin shows its coordinates ahead of further details.
            t.Run("move " + At(PinOf("Eikthyrnir")));
            Assert.Contains(GUI.Drawn, r => r.Text.StartsWith("X: 420   Z: -310   ·   "));
            t.Click("◂");
            Assert.True(P.MapPanelCollapsed.Value && !t.Drawn("All"));
            // Expanding the panel again and opening settings closes the map and clears the
            // collapsed setting.
            Click(t, "Atlas  ▸", "⚙");
            Assert.True(P.Settings.IsOpen && !Minimap.IsOpen() && !P.MapPanelCollapsed.Value);
        }
        finally { MapPanel.Search = ""; }
    }

    [Fact]
    public void A10_Coming_near_marks_found_kept_over_a_restart()
    {
        string dir;
        using (var t = Started())
        {
            // Walking to (430, -300) comes about 14 m from Eikthyrnir at (420, -310), inside the
            // default radius of 50; the start at (0, 0) was found earlier.
            t.Run("walk 430 -300", "map large", "frames 60");
            Assert.Equal(new[] { "0_0", "420_-310" }, Saved(t, "found").OrderBy(k => k));
            Assert.Contains("TrophyEikthyr,WorldAtlas_found]", t.Run("pins"));
            dir = t.Dir;
        }
        using (var t = Started(dir: dir))
        {
            Assert.True(LocOf("Eikthyrnir").Found);
            P.HideFound.Value = true;
            Refresh(t);
            // Hiding found leaves 4 of the 6 pins: the start and Eikthyrnir go.
            Assert.Equal(4, Pinned.Length);
        }
    }

    [Fact]
    public void A11_Left_click_on_a_pin_crosses_it_out_and_back()
    {
        using var t = Started();
        t.Run("map large");
        var pin = PinOf("Eikthyrnir");
        Assert.Contains("Crossed out: Eikthyr", t.Run("click " + At(pin)));
        // The crossed location is saved under its x_z key.
        Assert.Equal(new[] { "420_-310" }, Saved(t, "crossed"));
        Assert.Contains("WorldAtlas_cross]", t.Run("pins"));
        Assert.False(pin.m_checked);
        Assert.Contains("Cross removed: Eikthyr", t.Run("click " + At(pin)));
        Assert.Empty(Saved(t, "crossed"));
        // A third click crosses it out again, and hiding crossed then drops it from the pins.
        t.Run("click " + At(pin));
        P.HideCrossed.Value = true;
        t.Run("frames 1");
        Assert.DoesNotContain(LocOf("Eikthyrnir"), Pinned);
    }

    [Fact]
    public void Filter_settings_keep_hidden_types_categories_and_collapsed()
    {
        using var t = Started();
        P.SetTypesHidden(new[] { "a", "b" }, true);
        P.SetTypeHidden("a", false);
        Assert.True(P.IsTypeHidden("b") && !P.IsTypeHidden("a"));
        // Spaces and empty entries in the raw value are skipped.
        P.HiddenTypes.Value = " c, ,b";
        Assert.True(P.IsTypeHidden("c"));

        // Unknown categories are dropped.
        P.SetShownCategories(new[] { "b_Swamp", "junk" });
        Assert.Equal(new[] { "b_Swamp" }, P.GameMapCategorySet());
        // Written as a raw value, b_Meadows leaves out only the first category of
        // Catalog.Categories, so the value names what is hidden.
        P.GameMapCategories.Value = "b_Meadows,junk";
        Assert.Equal(Catalog.Categories.Skip(1), P.GameMapCategorySet().OrderBy(c => Array.IndexOf(Catalog.Categories, c)));

        P.SetAllCollapsed(true);
        P.ToggleCollapsed("b_Swamp");
        Assert.Equal(Catalog.Categories.Length - 1, Catalog.Categories.Count(P.IsCollapsed));
        Assert.False(P.IsCollapsed("b_Swamp"));
        P.SetAllCollapsed(false);
        Assert.Equal("", P.CollapsedCategories.Value);
    }

    [Fact]
    public void Found_and_crossed_sets_are_saved_per_world()
    {
        string dir;
        using (var a = Started())
        {
            dir = a.Dir;
            // Duplicates and empty keys are dropped, and only the keys newly added are returned.
            Assert.Equal(new[] { "x_1" }, FoundStore.AddMany(new[] { "x_1", "", "x_1" }));
            CrossStore.Toggle(LocOf("Crypt2"));
        }
        using (var b = Started("seed Other 7\nplayer Me 5000 5000\nloc Crypt2 900 34 700\n", dir))
        {
            // A world with another seed starts with empty sets, and its found key y stays out of
            // the first world's file.
            Assert.Equal((0, 0), (FoundStore.Count, CrossStore.Count));
            FoundStore.AddMany(new[] { "y" });
        }
        using (var a = Started(dir: dir))
        {
            Assert.Equal(new[] { "0_0", "x_1" }, FoundStore.All.OrderBy(k => k));
            // The Crypt2 crossed earlier is stored as 900_700.
            Assert.Equal(new[] { "900_700" }, CrossStore.All);
            // A file that cannot be read when the world loads is not overwritten by the next change.
            string FileOf(string kind) => $"{dir}/config/WorldAtlas/{kind}/{MapRenderer.WorldFileId()}.txt";
            FoundStore.Clear(); CrossStore.Clear();
            using (File.Open(FileOf("found"), FileMode.Open, FileAccess.Read, FileShare.None))
            using (File.Open(FileOf("crossed"), FileMode.Open, FileAccess.Read, FileShare.None))
                Assert.Empty(FoundStore.All.Concat(CrossStore.All));
            // With the locks released, the new keys join the earlier ones in the files instead of
            // replacing them.
            FoundStore.AddMany(new[] { "z" });
            CrossStore.Toggle(LocOf("Eikthyrnir"));
            Assert.Equal(new[] { "0_0", "x_1", "z" }, File.ReadAllLines(FileOf("found")).OrderBy(k => k));
            Assert.Equal(new[] { "420_-310", "900_700" }, File.ReadAllLines(FileOf("crossed")).OrderBy(k => k));
        }
    }

    [Fact]
    public void Game_pins_keep_the_nearest_under_the_cap_and_follow_the_filters()
    {
        // The player at the origin, Eikthyrnir 300 m west, and 60 crypts from 100 to 6000 m east.
        using var t = Started("seed Cap 7\nplayer Me 0 0\nloc Eikthyrnir -300 30 0\n" + string.Concat(Enumerable.Range(1, 60).Select(i => $"loc Crypt2 {i * 100} 30 0\n")));
        try
        {
            P.GameMapMaxPins.Value = 50;
            Refresh(t);
            // A cap of 50 keeps the nearest: Eikthyrnir and the 49 crypts from 100 to 4900 m.
            Assert.Equal((50, 4900f), (Pinned.Length, Pinned.Max(l => l.Pos.x)));
            P.GameMapMaxPins.Value = 6000;
            P.SetTypeHidden(LocOf("Crypt2").Type.Key, true);
            Refresh(t);
            Assert.Equal(new[] { "Eikthyrnir" }, Pinned.Select(l => l.Prefab));
            // A search shows what matches, whatever the categories and hidden types.
            P.SetShownCategories(new string[0]);
            MapPanel.Search = "crypt";
            Refresh(t);
            Assert.Equal(60, Pinned.Length);
            MapPanel.Search = "";
            P.SetShownCategories(Catalog.Categories);
            P.HiddenTypes.Value = "";
            P.GameMapOnlyExplored.Value = true;
            Refresh(t);
            // With only explored locations shown, just the crypt at 100 m remains.
            Assert.Equal(new[] { 100f }, Pinned.Select(l => l.Pos.x));
            P.GameMapOnlyExplored.Value = false;
            FoundStore.AddMany(new[] { "200_0" });
            CrossStore.Toggle(LocOf("Eikthyrnir"));
            P.HideFound.Value = P.HideCrossed.Value = true;
            Refresh(t);
            // Found 200_0 and the crossed Eikthyrnir are both hidden, leaving 61 - 2 = 59.
            Assert.Equal(59, Pinned.Length);
        }
        finally { MapPanel.Search = ""; }
    }
}
