// Jobs A2, A5, A6, A14 (the atlas window: open/close, left column, selection and pins, API toggles) through the host.
using System;
using System.Collections;
using System.Linq;
using ModHub;
using UnityEngine;
using Xunit;

namespace WorldAtlas.Tests;

public class AtlasWindowTests
{
    // The map's backdrop is the first wide plain texture; unzoomed, its height shows 21000 m around the centre.
    static Rect Map => GUI.Drawn.First(r => r.Text == "UnityWhite" && r.Rect.width > 500).Rect;
    /// <summary>
    /// Centre of the map backdrop; clicks and centring checks are measured from it.
    /// </summary>
    static Vector2 Mid => Map.center;
    static string At(float dx = 0, float dy = 0, string how = "") => $"click {Mid.x + dx} {Mid.y + dy} {how}";
    /// <summary>
    /// Turns world metres into a click relative to the centre at Map.height/21000 pixels per metre,
    /// with z going to minus screen y; for a 1050 px map, Pt(5000, -5000) clicks 250 px right of
    /// and 250 px below the centre.
    /// </summary>
    static string Pt(float x, float z, string how = "") => At(x * Map.height / 21000f, -z * Map.height / 21000f, how);
    /// <summary>
    /// Only location icons drawn right of x 400 are counted, so any icon further left is not taken
    /// for a map marker.
    /// </summary>
    static int Markers => GUI.Drawn.Count(r => r.Text.StartsWith("WorldAtlas_b_") && r.Rect.x > 400);
    static bool Open => Plugin.Atlas.IsOpen;
    /// <summary>
    /// A fresh host with the atlas opened by its default F9 key.
    /// </summary>
    static TestHost Opened() { var t = new TestHost(); t.Run("key F9"); return t; }
    // A type list row (drawn before the legend and map labels): its name, or the box left of it.
    static Rect Row(string text) => GUI.Drawn.First(r => r.Text == text).Rect;
    /// <summary>
    /// Clicks dx pixels left of the row's text at its vertical centre; a negative dx, as with -20
    /// for a category header, clicks inside the text instead.
    /// </summary>
    static void Box(TestHost t, string row, float dx = 50) => t.Run($"click {Row(row).x - dx} {Row(row).center.y}");
    /// <summary>
    /// Only pins with m_save set, so pins added by the test with save off stay out.
    /// </summary>
    static Minimap.PinData[] MyPins => Minimap.instance.m_pins.Where(p => p.m_save).ToArray();
    static bool Focused => GUI.Drawn.First(r => r.Kind == "TextField").On;
    /// <summary>
    /// Matches on the display name and skips types without locations, so the key belongs to a type
    /// shown in this world.
    /// </summary>
    static string Key(string name) => Catalog.Types.Values.First(x => x.Name == name && x.Count > 0).Key;

    [Fact]
    public void A2_F9_toggles_and_Escape_peels_dialog_focus_selection_then_closes()
    {
        using var t = Opened();
        Assert.True(Open && t.Drawn("WORLD ATLAS") && ModHubAPI.IsInputBlocked);
        t.Click("Eikthyr");
        // A right click on the selected Eikthyr marker at the centre opens the new-pin dialog at
        // its coordinates.
        t.Run(At(0, 0, "right"));
        Assert.True(t.Drawn("New pin") && t.Drawn("X: 420   Z: -310"));
        t.Run("key Escape");
        t.Click("Search…");
        Assert.True(Focused && !t.Drawn("New pin"));
        t.Run("key Escape");
        Assert.True(!Focused && t.Drawn("X: 420   Z: -310"));
        t.Run("key Escape");
        Assert.True(Open && !t.Drawn("X: 420   Z: -310"));
        t.Run("key Escape");
        Assert.False(Open || ModHubAPI.IsInputBlocked);
        // Two presses open and close again, so F9 is a toggle.
        t.Run("key F9", "key F9");
        Assert.False(Open);
    }

    [Fact]
    public void A2_Refused_while_disabled_a_game_window_is_up_or_typing_and_closes_without_a_player()
    {
        using var t = new TestHost();
        var chat = new GameObject("Chat").AddComponent<Chat>();
        // Each entry sets one condition that must keep F9 from opening the atlas; false undoes it.
        var blocks = new Action<bool>[]
        {
            b => Plugin.Enabled.Value = !b, b => Menu.m_visible = b, b => InventoryGui.m_visible = b, b => StoreGui.m_visible = b,
            b => { if (b) ModHubAPI.OpenHub(); else ModHubAPI.CloseHub(); }, b => chat.m_hasFocus = b, b => Console.m_visible = b, b => TextInput.m_visible = b,
        };
        foreach (var set in blocks)
        {
            set(true);
            // The finally clears the condition even when the assertion fails, so later entries and
            // tests start unblocked.
            try { t.Run("key F9"); Assert.False(Open); }
            finally { set(false); }
        }
        t.Run("key F9");
        t.Click("Search…");
        // F9 pressed while the search box has focus is taken as typing and leaves the window open.
        t.Run("key F9");
        Assert.True(Open);
        var me = Player.m_localPlayer;
        // Without a local player the window closes within one frame; the player is restored so
        // later tests still have one.
        Player.m_localPlayer = null;
        try { t.Run("frames 1"); Assert.False(Open); }
        finally { Player.m_localPlayer = me; }
    }

    [Fact]
    public void A2_Map_key_and_ShowPointOnMap_open_the_atlas_instead_while_replacing()
    {
        using var t = new TestHost();
        Plugin.ReplaceMap.Value = true;
        t.Run("key M");
        Assert.True(Open && !Minimap.IsOpen());
        t.Run("key M");
        Assert.False(Open || Minimap.IsOpen());
        t.Run("showpoint 2800 -500");
        // showpoint centres the map on the given point, checked against the x of the label drawn
        // there.
        Assert.True(Open && Math.Abs(Mid.x - t.RectOf("My Mod Wizard Tower").center.x) < 1);
        Plugin.ReplaceMap.Value = false;
        // With replacing off, F9 opens the atlas and M then gives the game map and closes the
        // atlas; F9 again reverses that.
        t.Run("key F9", "key M");
        Assert.True(!Open && Minimap.IsOpen());
        t.Run("key F9");
        Assert.True(Open && !Minimap.IsOpen());
    }

    [Fact]
    public void A5_Left_column_shows_the_world_jumps_to_the_nearest_and_its_buttons_work()
    {
        using var t = Opened();
        // Waits up to 2000 frames for the map render before checking the counts.
        for (int i = 0; i < 400 && !MapRenderer.Ready; i++) t.Run("frames 5");
        t.Run("frames 30");   // the found scan runs once a second; an earlier test may have just run it
        Assert.True(t.Drawn("Seed: T") && t.Drawn("Locations: 6   ·   Found: 1") && t.Drawn("1/1"));
        t.Click("Burial chamber");
        Assert.True(t.Drawn("Nearest: 1120 m from you") && t.Drawn("X: 900   Z: 700"));
        t.Click("Players");
        // The Players button hides the player label and writes false to the ShowPlayers setting.
        Assert.False(t.Drawn("You") || Plugin.ShowPlayers.Value);
        t.Click("Players");
        // Players is turned back on before To player, which centres the map on the player's label.
        t.Click("To player");
        Assert.Equal(Mid.x, t.RectOf("You").center.x, 1);
        t.Click("Settings");
        Assert.True(Plugin.Settings.IsOpen && !Open);
    }

    [Fact]
    public void A5_Collapse_boxes_search_and_All_None_act_on_the_shown_types()
    {
        using var t = Opened();
        Assert.Equal(6, Markers);
        t.Click("Collapse all");
        Assert.False(t.Drawn("Eikthyr"));
        // After Collapse all, a click inside the Meadows header text expands only Meadows, so
        // Black Forest's Burial chamber stays hidden.
        Box(t, "Meadows", -20);
        Assert.True(t.Drawn("Eikthyr") && !t.Drawn("Burial chamber"));
        t.Click("Expand all");
        // The box 36 px left of the header hides the whole category, leaving 3 of 6 markers; the
        // second click shows it again.
        Box(t, "Black Forest", 36);
        Assert.Equal(3, Markers);
        Box(t, "Black Forest", 36);
        Box(t, "Eikthyr");
        Assert.True(Plugin.IsTypeHidden(Key("Eikthyr")) && Markers == 5);
        t.Click("Explored only");
        t.Click("Burial chamber");
        Assert.True(t.Drawn("Nothing found") && Markers == 1);
        t.Click("Explored only");
        t.Click("Eikthyr");
        Assert.False(Plugin.IsTypeHidden(Key("Eikthyr")));
        t.Click("Search…");
        t.Run("type crypt");
        Assert.True(t.Drawn("Burial chamber") && !t.Drawn("Starting altar") && Markers == 2);
        // None and All act only on the types the search leaves listed, so None hides just the
        // crypt type and All clears the setting.
        t.Click("None");
        Assert.Equal(Key("Burial chamber"), Plugin.HiddenTypes.Value);
        t.Click("All");
        Assert.Equal("", Plugin.HiddenTypes.Value);
    }

    [Fact]
    public void A6_Click_selects_a_marker_and_pins_are_put_checked_removed_and_made()
    {
        using var t = Opened();
        t.Click("Eikthyr");
        // The drag moves the map away from the selected marker; Show brings it back before the
        // selection is closed.
        t.Run($"drag {Mid.x} {Mid.y} {Mid.x + 300} {Mid.y + 200}");
        t.Click("Show");
        t.Click("x", "Button");
        Assert.False(t.Drawn("Add pin"));
        t.Run(At());
        Assert.True(t.Drawn("Meadows") && t.Drawn("X: 420   Z: -310") && t.Drawn("526 m from you"));
        t.Click("Add pin");
        // A left click on the player's own pin checks it instead of selecting the marker under it.
        t.Run(At());
        Assert.True(MyPins.Single().m_name == "Eikthyr" && MyPins.Single().m_checked);
        t.Run(At(0, 0, "right"));
        Assert.True(MyPins.Length == 0 && t.Drawn("Pin removed"));
        // The typed 2 is appended to the dialog's default name, giving Eikthyr2.
        t.Run(At(0, 0, "right"), "type 2");
        t.Click("mapicon_icon1");
        t.Run("key Return");
        var p = MyPins.Single();
        Assert.Equal(("Eikthyr2", Minimap.PinType.Icon1, 420f, -310f), (p.m_name, p.m_type, p.m_pos.x, p.m_pos.z));
        // A right click away from any marker opens the dialog with an empty name, and OK adds the
        // pin as it is.
        t.Run(At(200, -150, "right"));
        t.Click("OK");
        p = MyPins.Last();
        Assert.True(p.m_name == "" && t.Drawn($"Pin added to game map: {p.m_pos.x:0}, {p.m_pos.z:0}"));
    }

    [Fact]
    public void A6_Listener_takes_a_foreign_pin_RightClickPin_off_no_dialog_click_closes_it()
    {
        using var t = Opened();
        // Added with save off, so MyPins never includes it.
        var foreign = Minimap.instance.AddPin(new Vector3(5000, 0, -5000), Minimap.PinType.Icon2, "", false, false);
        Func<Minimap.PinData, bool> take = p => p == foreign;
        WorldAtlasAPI.PinRightClick += take;
        try
        {
            // The listener takes the click: no dialog opens and the pin is not removed.
            t.Run(Pt(5000, -5000, "right"));
            Assert.False(t.Drawn("New pin") || !Minimap.instance.m_pins.Contains(foreign));
            Plugin.RightClickPin.Value = false;
            t.Run(Pt(-3000, 3000, "right"));
            Assert.False(t.Drawn("New pin"));
            Plugin.RightClickPin.Value = true;
            t.Run(Pt(-3000, 3000, "right"));
            Assert.True(t.Drawn("New pin"));
            // A left click elsewhere closes the dialog without selecting anything.
            t.Run(Pt(7200, 4100));
            Assert.False(t.Drawn("New pin") || t.Drawn("Add pin"));
        }
        finally { WorldAtlasAPI.PinRightClick -= take; }
    }

    [Fact]
    public void A14_An_API_toggle_shows_and_works_and_a_failing_one_is_contained()
    {
        bool on = false;
        WorldAtlasAPI.AddToggle("test_toggle", () => "Test toggle", () => on, v => on = v);
        // Its label, state and setter all throw, to check that the window keeps drawing and
        // working.
        WorldAtlasAPI.AddToggle("test_throw", () => throw new Exception(), () => throw new Exception(), v => throw new Exception("boom"));
        try
        {
            using var t = Opened();
            t.Click("Test toggle");
            Assert.True(on && GUI.Drawn.Last(r => r.Text == "Test toggle").On);
            // Clicks the row 28 px below Test toggle, the throwing toggle; its message is logged
            // under its id and the rest of the column is still drawn.
            t.Run($"click 100 {t.RectOf("Test toggle").center.y + 28}");
            Assert.True(t.Output.Contains("[test_throw] boom") && Open && t.Drawn("Labels"));
        }
        finally
        {
            // The test toggles are removed through the non-generic IList view of Toggles, so later
            // tests do not see them.
            foreach (var x in WorldAtlasAPI.Toggles.Where(x => x.Id.StartsWith("test_")).ToList()) ((IList)WorldAtlasAPI.Toggles).Remove(x);
        }
    }
}
