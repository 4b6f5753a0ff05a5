// Jobs A3, A4, A12, A15 (listing, map view, reveal, languages) through the host, and the rules they rest on.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static System.FormattableString;
using B = Heightmap.Biome;

namespace WorldAtlas.Tests
{
    public class MapViewTests
    {
        // The atlas map: 1462x906 at (408, 90), the 21000 m world fit to its height.
        const float Fit = 906f / 21000f;
        /// <summary>
        /// The map's center is at (408 + 1462/2, 90 + 906/2) = (1139, 543); world x grows to the
        /// right and world z grows upward, so z is subtracted.
        /// </summary>
        static string At(float x, float z, float dx = 0) => Invariant($"{1139f + dx + x * Fit} {543f - z * Fit}");
        /// <summary>
        /// Keeps only records right of the map's left edge at x 408, leaving out the side list.
        /// </summary>
        static List<GUIRecord> OnMap(string text) => GUI.Drawn.Where(r => r.Text == text && r.Rect.x > 408f).ToList();
        /// <summary>
        /// Baked maps are cached under config/WorldAtlas/cache as key.bin.
        /// </summary>
        static string Cache(string dir, string key) => Path.Combine(dir, "config", "WorldAtlas", "cache", key + ".bin");
        static void Bake(TestHost t)
        {
            // Runs up to 400 × 5 frames until the bake finishes; it does not fail by itself if the
            // bake never ends.
            for (int i = 0; i < 400 && !MapRenderer.Ready; i++) t.Run("frames 5");
        }

        [Fact]
        public void A3_Server_lists_and_classifies_the_zone_systems_locations()
        {
            using var t = new TestHost("seed AtlasTest 12345\nplayer Me 10 20\n");
            t.Run("frames 5");
            // Right after start the zone system holds no locations, so the store is still Loading.
            Assert.Equal(LocationStore.State.Loading, LocationStore.Status);
            // Zones load later: asked again every 2 s.
            foreach (var (p, x, z) in new[] { ("Eikthyrnir", 420, -310), ("StoneTowerRuins04", 3100, -2000), ("AbandonedLogCabin02", 1300, -1250),
                         ("MyMod_WizardTower", 2800, -500), ("MyMod_WizardTower2", -2600, 1900) })
                ZoneSystem.instance.AddLocation(p, new Vector3(x, 30f, z));
            // 70 more frames give the 2 s re-ask time to pick up the locations added just above.
            t.Run("frames 70", "key F9");
            Assert.True(new[] { "Eikthyr", "Swamp tower", "Mountain cabin", "My Mod Wizard Tower" }.All(t.Drawn));
            LocType mod = Catalog.Types["x:MyMod_WizardTower"];
            // "MyMod_WizardTower" and "MyMod_WizardTower2" collapse into one type, hence a count
            // of 2 among the 5 locations.
            Assert.Equal(("b_BlackForest", 2, 5), (mod.Category, mod.Count, LocationStore.All.Count));
        }

        [Fact]
        public void A4_Map_view_bakes_zooms_pans_and_draws_markers_pins_fog()
        {
            using var t = new TestHost("seed MapView 101\nplayer Me 10 20\nother Bob 300 -150\nitem TrophyEikthyr\n" +
                                       "loc Eikthyrnir 420 32 -310\nloc StartTemple 0 30 0\n");
            t.Run("key F9");
            Assert.Contains(GUI.Drawn, r => r.Text?.StartsWith("Drawing map") == true);
            Bake(t);
            // The cache file holds 4 bytes for each of the 1024 × 1024 pixels.
            Assert.Equal(1024 * 1024 * 4, new FileInfo(Cache(t.Dir, "v1_MapView_101_1_1024")).Length);
            // Pixel (0, 0) lies outside the round world and takes OutsideColor.
            Assert.True(t.Drawn("Shallows") && OnMap("Bob").Any() && OnMap("You").Any() && MapRenderer.Map.GetPixel(0, 0) == MapRenderer.OutsideColor);
            // Ranked: the boss over the start altar.
            var marks = GUI.Drawn.Where(r => r.Rect.x > 408f && (r.Text == "WorldAtlas_b_Meadows" || r.Text == "TrophyEikthyr")).ToList();
            // The start altar at the map center (x 1139) is drawn first and the trophy is drawn
            // last, so the boss ends up on top.
            Assert.Equal((1139f, "TrophyEikthyr"), (Mathf.Round(marks[0].Rect.center.x), marks.Last().Text));
            // Hover: readout and tooltip; labels only zoomed in.
            string at = "X: 420   Z: -310   ·   ", biome = at + L.T("biome_" + WorldGenerator.instance.GetBiome(420f, -310f));
            t.Run("move " + At(420, -310));
            Assert.True(t.Drawn(biome) && t.Drawn(at + "526 m from you") && !OnMap("Starting altar").Any());
            // Wheel x9 (1.25 each) around the cursor, drag, +.
            for (int i = 0; i < 9; i++) t.Run("wheel " + At(420, -310) + " -3");
            float w = t.RectOf("WorldAtlas_Map").width;
            // Nine wheel steps of ×1.25 widen the map from 906 to about 906 × 7.45 ≈ 6750 px.
            Assert.Equal(906f * Mathf.Pow(1.25f, 9), w, 0);
            Assert.Equal(2, OnMap("Starting altar").Count);
            // Dragging by 100 px moves the same world point under the moved cursor, so the readout
            // is unchanged.
            t.Run("drag " + At(420, -310) + " " + At(420, -310, 100f), "move " + At(420, -310, 100f));
            Assert.True(t.Drawn(biome));
            t.Click("+");
            // The + button zooms by a further ×1.5.
            Assert.Equal(w * 1.5f, t.RectOf("WorldAtlas_Map").width, 0);
            // Dots; own (22 px) and mod (18 px) pins; dim unexplored.
            Plugin.UseIcons.Value = false;
            var mm = Minimap.instance;
            mm.AddPin(new Vector3(200, 0, 100), Minimap.PinType.Icon1, "Own", true, false);
            mm.AddPin(new Vector3(-200, 0, 100), Minimap.PinType.Icon2, "Mod", false, false);
            mm.Explore(new Vector3(-3000, 0, 0), 300f);
            t.Click("Dim unexplored");
            Assert.Equal((0, 22f, 18f), (OnMap("TrophyEikthyr").Count, OnMap("mapicon_icon1").Single().Rect.width, OnMap("mapicon_icon2").Single().Rect.width));
            // Taking the fog as a 512-px texture spanning the 21000 m world, −3000 m falls at 256
            // − 3000/21000 × 512 ≈ 182.9, inside the explored 300 m circle (about 7 px), while
            // pixel 20 stays fogged.
            Assert.True(t.Drawn("WorldAtlas_Fog") && MapRenderer.Fog.GetPixel(182, 256).a == 0f && MapRenderer.Fog.GetPixel(20, 256).a > 0.5f);
        }

        [Fact]
        public void A12_Reveal_swaps_the_fog_and_puts_the_games_back()
        {
            using var t = new TestHost();
            var mm = Minimap.instance;
            string Fog() => mm.m_mapImageLarge.material.GetTexture("_FogTex").name + " " + mm.m_mapImageSmall.material.GetTexture("_FogTex").name;
            const string clear = "WorldAtlas_NoFog WorldAtlas_NoFog", game = "Minimap_Fog Minimap_Fog";
            // At start, reveal is on, and both the large and the small map carry the atlas's empty
            // fog texture.
            Assert.Equal(clear, Fog());
            t.Run("key F9");
            // Unchecking reveal in Settings and applying it puts the game's own fog back on both
            // maps.
            foreach (string c in new[] { "Settings", "Whole map revealed (no fog of war)", "Apply" }) t.Click(c);
            Assert.Equal(game, Fog());
            Plugin.RevealMap.Value = true;
            string on = Fog();
            Plugin.Enabled.Value = false;
            // Setting RevealMap again clears the fog; disabling the plugin restores the game's fog
            // even though reveal stays on.
            Assert.Equal((clear, game), (on, Fog()));
        }

        [Theory]
        [InlineData("Russian", "АТЛАС МИРА", "Луга")]
        [InlineData("Ukrainian", "АТЛАС СВІТУ", "Луки")]
        [InlineData("Swedish", "WORLD ATLAS", "Meadows")]
        public void A15_Texts_follow_the_games_language(string language, string title, string meadows)
        {
            using var t = new TestHost(language: language);
            t.Run("key F9");
            Assert.True(t.Drawn(title) && t.Drawn(meadows));
        }

        [Fact]
        public void Classify_splits_by_biome_and_names_unknown_prefabs()
        {
            string Key(string p, B b) => Catalog.Classify(p, b).Key;
            const string tower = "StoneTowerRuins03", cabin = "AbandonedLogCabin04";
            // Tower ruins split by biome: swamp only, mountain only, or stonetower when both flags
            // are set; cabins give mountaincabin in mountains and abandonedhouse in swamps.
            Assert.Equal("eikthyr bearcave tower_swamp tower_mountain stonetower mountaincabin abandonedhouse", string.Join(" ", Key("eikthyrnir", 0),
                Key("Mod_BigBearDen", 0), Key(tower, B.Swamp), Key(tower, B.Mountain), Key(tower, B.Swamp | B.Mountain), Key(cabin, B.Mountain), Key(cabin, B.Swamp)));
            LocType a = Catalog.Classify("Zz_Sunken_Caverns12", 0);
            // Trailing digits, with or without an underscore, are stripped, so both prefabs give
            // the same LocType whatever the biome.
            Assert.Same(a, Catalog.Classify("Zz_Sunken_Caverns_3", B.Swamp));
            // Unknown prefabs get an "x:" key, are not builtin, and have their underscores turned
            // into spaces for the name.
            Assert.Equal(("x:Zz_Sunken_Caverns", false, "Zz Sunken Caverns", "g_cave"), (a.Key, a.Builtin, a.Name, a.Glyph));
            a = Catalog.Classify("DN_ShrineGate", 0);
            // The "DN_" prefix is dropped and the camel case is split, giving "Shrine Gate"; a
            // null prefab falls into x:Unknown.
            Assert.Equal(("Shrine Gate", "g_portal", "x:Unknown"), (a.Name, a.Glyph, Key(null, 0)));
        }

        [Fact]
        public void AssignBiomes_pins_fixed_types_else_takes_the_majority()
        {
            var all = new List<Loc>();
            void Add(string p, params B[] bs) => all.AddRange(bs.Select(b => new Loc { Biome = b, Type = Catalog.Classify(p, b) }));
            Add("Eikthyrnir", B.Ocean, B.Ocean);
            Add("Zz_Alpha", B.Plains, B.Meadows, B.Plains);
            Add("Zz_Beta", B.Swamp | B.Mountain, B.None, B.Plains);
            Add("Zz_Gamma", B.Mistlands);
            Catalog.Classify("Zz_Delta", 0).Category = "b_Mistlands";
            // Eikthyrnir stays Meadows despite two Ocean samples; Alpha takes Plains with 2 of 3;
            // Beta's three distinct biomes and Delta's lack of any location both end in b_Other,
            // overriding the preset category.
            Catalog.AssignBiomes(all);
            Assert.Equal(new[] { "b_Meadows", "b_Plains", "b_Other", "b_Mistlands", "b_Other" },
                new[] { "Eikthyrnir", "Zz_Alpha", "Zz_Beta", "Zz_Gamma", "Zz_Delta" }.Select(p => Catalog.Classify(p, 0).Category));
        }

        [Fact]
        public void MapRenderer_sizes_by_quality_and_caches_per_world_and_size()
        {
            // Quality below 1 gives 512, 1 gives 1024, and 2 or more gives 2048.
            Assert.Equal(new[] { 512, 512, 1024, 2048, 2048 }, new[] { -1, 0, 1, 2, 3 }.Select(MapRenderer.SizeFor));
            string dir = Path.Combine(Path.GetTempPath(), "wa-" + System.Guid.NewGuid().ToString("N")), world = "seed Cache/Test 5\nplayer Me 0 0\n",
                file = Cache(dir, "v1_Cache_Test_5_1_512");
            using (var t = new TestHost(world, dir: dir))
            {
                Plugin.Quality.Value = 0;
                // A wrong-size file is baked over.
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                // A 100-byte file does not match 512 × 512 × 4, so it is baked over instead of
                // being loaded.
                File.WriteAllBytes(file, new byte[100]);
                Bake(t);
                Assert.Equal(512 * 512 * 4, new FileInfo(file).Length);
                Assert.DoesNotContain("Map loaded from cache", t.Output);
            }
            // The next game start reads it back.
            MapRenderer.Reset();
            using (var t = new TestHost(world, dir: dir))
                Assert.True(MapRenderer.Ready && t.Output.Contains("Map loaded from cache: " + file));
        }
    }
}
