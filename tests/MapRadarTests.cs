// Job A13 (MapRadar's pins in the atlas) through the example host, and MapRadarBridge's rules.
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using BepInEx;
using BepInEx.Bootstrap;
using MapRadar;
using UnityEngine;
using WorldAtlas;
using WorldAtlasHost;
using Xunit;

public class MapRadarTests : IDisposable
{
    /// <summary>
    /// The bridge is an internal type of the plugin assembly, reached by name so its private
    /// statics and methods can be called and reset.
    /// </summary>
    static readonly Type Bridge = typeof(Plugin).Assembly.GetType("WorldAtlas.MapRadarBridge");
    static readonly string Dir = Path.Combine(Path.GetTempPath(), "radar-" + Guid.NewGuid().ToString("N"));
    const BindingFlags Any = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

    /// <summary>
    /// Invokes a static bridge method by name, public or not; a missing name gives a null
    /// MethodInfo and the call throws.
    /// </summary>
    static object Call(string m, params object[] a) => Bridge.GetMethod(m, Any).Invoke(null, a);
    /// <summary>
    /// Reads a public instance field from whatever info object the bridge returns, so the tests
    /// never depend on that type at compile time.
    /// </summary>
    static T Get<T>(object info, string f) => (T)info.GetType().GetField(f).GetValue(info);
    /// <summary>
    /// Takes the last matching record, that is, what the most recent frame drew.
    /// </summary>
    static GUIRecord Drawn(string kind, string text) => GUI.Drawn.LastOrDefault(r => r.Kind == kind && r.Text == text);
    /// <summary>
    /// Without dx the point is the rect's center; with dx it is dx pixels in from the left edge,
    /// and the toggles are clicked 12 px in.
    /// </summary>
    static string At(GUIRecord r, float dx = -1f) => $"{(dx < 0 ? r.Rect.center.x : r.Rect.x + dx)} {r.Rect.center.y}";

    // The bridge looks MapRadar up once a session: every test starts and ends without it.
    public MapRadarTests() => Dispose();
    /// <summary>
    /// Removes the real and the fake plugin registrations, the toggle the bridge added, and resets
    /// _init, _ok and _builtFrame, so the next test's bridge lookup runs from scratch.
    /// </summary>
    public void Dispose()
    {
        Chainloader.PluginInfos.Remove(MapRadarPlugin.GUID);
        // The fake plugin's GameObject is destroyed before its entry is dropped, or it would
        // outlive the test.
        if (Chainloader.PluginInfos.TryGetValue("fake.radar", out var fake)) UnityEngine.Object.DestroyImmediate(fake.Instance.gameObject);
        Chainloader.PluginInfos.Remove("fake.radar");
        foreach (var t in WorldAtlasAPI.Toggles.Where(t => t.Id == "mapradar_show_hidden").ToList()) ((IList)WorldAtlasAPI.Toggles).Remove(t);
        foreach (var (f, v) in new (string, object)[] { ("_init", false), ("_ok", false), ("_builtFrame", -1) }) Bridge.GetField(f, Any).SetValue(null, v);
    }

    [Fact]
    public void A13_RadarPinsInTheAtlas()
    {
        Directory.CreateDirectory(Dir);
        string world = Path.Combine(Dir, "world.txt");
        // Copper is a resource with 2 stars and a count of 5; Troll is a mob with 1 star and no
        // count.
        File.WriteAllText(world, "seed RadarTest 7\nplayer Tester 0 0\nradar resource Copper_deposit 2000 1500 2 5\nradar mob Troll -2500 2000 1\n");
        var host = new Host(world, Dir, null, new StringWriter());
        host.Run("key F9");
        host.Run("frames 30");
        var copper = Drawn("Texture", "radar_Copper_deposit");
        // The count appears as its own "x5" label beside the resource pin.
        Assert.NotNull(Drawn("Label", "x5"));
        host.Run("move " + At(copper));
        Assert.NotNull(Drawn("Label", "Copper deposit [2*] x5   ·   RMB — hide"));
        var troll = Drawn("Texture", "radar_Troll");
        host.Run("move " + At(troll));
        Assert.NotNull(Drawn("Label", "Troll [1*]"));
        // A right click on a mob pin hides nothing, so no "hidden" notice is drawn.
        host.Run("click " + At(troll) + " right");
        Assert.Null(Drawn("Label", "MapRadar pin hidden"));
        // For each tracked entry, the bridge's IsMob and StarColor must match the tracker's Kind
        // and its StarColor for the same star count.
        foreach (RadarTracker.Entry e in RadarTracker.Pins.Values)
            Assert.Equal((e.Kind == TrackKind.Mob, RadarTracker.StarColor(e.Stars)), (Get<bool>(Call("Get", e.Pin), "IsMob"), Get<Color>(Call("Get", e.Pin), "StarColor")));

        host.Run("click " + At(copper) + " right");
        Assert.NotNull(Drawn("Label", "MapRadar pin hidden"));
        // Once hidden, the pin is not drawn at all until hidden pins are shown.
        Assert.Null(Drawn("Texture", "radar_Copper_deposit"));
        host.Run("click " + At(Drawn("Toggle", "Show hidden MapRadar pins"), 12f));
        Assert.True(ClientSettings.ShowHiddenOnMap.Value && Drawn("Toggle", "Show hidden MapRadar pins").On);
        // With hidden pins shown, the hidden copper pin is drawn at alpha 0.4.
        Assert.Equal(0.4f, Drawn("Texture", "radar_Copper_deposit").Color.a, 3);
        // A second right click on the same pin restores it, and afterwards no tracked entry stays
        // hidden.
        host.Run("click " + At(copper) + " right");
        Assert.NotNull(Drawn("Label", "MapRadar pin restored"));
        Assert.DoesNotContain(RadarTracker.Pins.Values, e => e.Hidden);

        // Turning the main MapRadar toggle off removes every radar_ texture from the frame.
        host.Run("click " + At(Drawn("Toggle", "MapRadar pins"), 12f));
        Assert.False(Drawn("Toggle", "MapRadar pins").On);
        Assert.DoesNotContain(GUI.Drawn, r => r.Text != null && r.Text.StartsWith("radar_"));
        host.Shutdown();
    }

    // A MapRadar assembly with only the named members (Stars is optional), built at run time.
    static Assembly FakeRadar(bool tracker, bool pins, bool entryPin)
    {
        // Points BepInEx's config folder at the temp directory before the fake plugin's component
        // is created.
        Paths.ConfigPath = Dir;
        var mod = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("Fake"), AssemblyBuilderAccess.Run).DefineDynamicModule("Fake");
        var plugin = mod.DefineType("MapRadar.MapRadarPlugin", TypeAttributes.Public, typeof(BaseUnityPlugin));
        // Registers the plugin under "fake.radar", the GUID that Dispose removes.
        plugin.SetCustomAttribute(new CustomAttributeBuilder(typeof(BepInPlugin).GetConstructors()[0], new object[] { "fake.radar", "Fake", "1.0" }));
        var type = plugin.CreateType();
        if (tracker)
        {
            var t = mod.DefineType("MapRadar.RadarTracker", TypeAttributes.Public);
            var entry = t.DefineNestedType("Entry", TypeAttributes.NestedPublic);
            // Pins is declared as a Hashtable; the bridge reads it as a plain collection of
            // entries.
            if (pins) t.DefineField("Pins", typeof(Hashtable), FieldAttributes.Public | FieldAttributes.Static);
            if (entryPin) entry.DefineField("Pin", typeof(Minimap.PinData), FieldAttributes.Public);
            // Stars is always defined once the tracker exists; only the type, Pins and Entry.Pin
            // vary.
            entry.DefineField("Stars", typeof(int), FieldAttributes.Public);
            // The enclosing type is created before its nested Entry type.
            t.CreateType();
            entry.CreateType();
        }
        // Registering the plugin info is what lets the bridge find the fake assembly.
        Chainloader.PluginInfos["fake.radar"] = new PluginInfo { Instance = (BaseUnityPlugin)new GameObject("Fake").AddComponent(type) };
        return type.Assembly;
    }

    [Theory]
    [InlineData(false, false, false)]
    [InlineData(true, false, true)]
    [InlineData(true, true, false)]
    [InlineData(true, true, true)]
    public void MissingMembersTurnTheBridgeOff_OptionalOnesGiveDefaults(bool tracker, bool pins, bool entryPin)
    {
        var asm = FakeRadar(tracker, pins, entryPin);
        // The bridge turns on only when both Pins and Entry.Pin exist; each of the three other
        // cases lacks one of them.
        Assert.Equal(pins && entryPin, WorldAtlasAPI.MapRadarInstalled);
        if (!WorldAtlasAPI.MapRadarInstalled) return;
        var entryType = asm.GetType("MapRadar.RadarTracker+Entry");
        var red = new Color(0.9f, 0.2f, 0.15f);
        // Star counts 0 to 4 map to clear, yellow, orange, red, red, so any count above 3 stays
        // red.
        var expected = new[] { Color.clear, new Color(1f, 0.85f, 0.2f), new Color(1f, 0.55f, 0.1f), red, red };
        var records = new Hashtable();
        var pinData = expected.Select((_, s) => new Minimap.PinData { m_name = "spot" + s }).ToArray();
        asm.GetType("MapRadar.RadarTracker").GetField("Pins").SetValue(null, records);
        for (int s = 0; s < expected.Length; s++)
        {
            // Keys are the star counts; the bridge finds entries by their Pin, not by key.
            records[s] = Activator.CreateInstance(entryType);
            entryType.GetField("Pin").SetValue(records[s], pinData[s]);
            entryType.GetField("Stars").SetValue(records[s], s);
        }
        for (int s = 0; s < expected.Length; s++)
        {
            object info = Call("Get", pinData[s]);
            // Without Kind or a count field the defaults hold: the pin's own name as Display,
            // Count 1, IsMob false.
            Assert.Equal((expected[s], "spot" + s, 1, false), (Get<Color>(info, "StarColor"), Get<string>(info, "Display"), Get<int>(info, "Count"), Get<bool>(info, "IsMob")));
            // Toggling hidden returns false for every pin when the tracker defines no Hidden
            // member.
            Assert.False((bool)Call("ToggleHidden", info, false));
        }
    }
}
