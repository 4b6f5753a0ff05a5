/*
 * Checks that loading the plugin writes a config file with each expected section. It also checks
 * that the ModHub entry opens the settings window and that the large map opens the atlas instead
 * of the minimap while replacing is on.
 */
using System.IO;
using System.Linq;
using ModHub;
using Xunit;

namespace WorldAtlas.Tests
{
    public class PluginTests
    {
        [Fact]
        public void A1_Load_binds_settings_patches_the_map_and_registers_in_the_hub()
        {
            using var t = new TestHost();
            Assert.Contains("WorldAtlas 2.1.1 loaded", t.Output);
            // The config file lives under this test's own folder as config/<GUID>.cfg, so its
            // sections come only from this load.
            string cfg = File.ReadAllText(Path.Combine(t.Dir, "config", Plugin.GUID + ".cfg"));
            foreach (string section in new[] { "General", "Map", "Filters", "GameMap", "Found", "Crossed" })
                Assert.Contains("[" + section + "]", cfg);
            Assert.Contains("MaxPinsTotal", cfg);

            // The ModHub entry opens the settings window.
            var entry = ModHubAPI.Entries.Single(e => e.Id == "worldatlas");
            entry.Open();
            Assert.True(Plugin.Settings.IsOpen);
            // Clears the window state so the map check below starts with nothing open.
            Plugin.CloseAll();

            // Harmony's patch on SetMapMode: the large map opens the atlas instead while replacing.
            Plugin.ReplaceMap.Value = true;
            // ReplaceMap is set first, so the patched call opens the atlas instead of the minimap.
            t.Run("map large");
            Assert.True(Plugin.Atlas.IsOpen);
            Assert.False(Minimap.IsOpen());
        }
    }
}
