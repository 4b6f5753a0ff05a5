/*
 * Acts as the mod's BepInEx entry point: Awake binds every config entry, hooks some of them to
 * refresh the map reveal or game pins, creates the atlas and settings windows and applies all
 * Harmony patches in this assembly. Each frame, Update first tries a one-time registration with
 * the hub, then ticks the networking, found-store, renderer and pin systems and handles the open
 * key and Escape. An Escape press is only recorded in Update and acted on in LateUpdate, and OnGUI
 * draws whichever window or panel is active. Static helpers keep comma-separated config strings as
 * string sets, caching the parsed set against the raw string it came from.
 */
using System.Collections.Generic;
using System.Reflection;
using BepInEx;
using BepInEx.Configuration;
using HarmonyLib;
using UnityEngine;

namespace WorldAtlas
{
    /// <summary>
    /// The hard dependency makes BepInEx skip loading this plugin when the hub plugin is absent, so
    /// the ModHubAPI calls below can assume it exists.
    /// </summary>
    [BepInPlugin(GUID, NAME, VERSION)]
    [BepInDependency("fentafen.modhub", BepInDependency.DependencyFlags.HardDependency)]
    public class Plugin : BaseUnityPlugin
    {
        public const string GUID = "fentafen.worldatlas";
        public const string NAME = "WorldAtlas";
        public const string VERSION = "2.1.1";
        /// <summary>
        /// Id under which TryRegister registers with the hub.
        /// </summary>
        internal const string HubId = "worldatlas";

        /// <summary>
        /// Set in Awake; Log and LogError check it for null, so logging before Awake does nothing.
        /// </summary>
        internal static Plugin Instance;

        internal static ConfigEntry<bool> Enabled;
        internal static ConfigEntry<bool> ReplaceMap;
        internal static ConfigEntry<bool> RevealMap;
        internal static ConfigEntry<KeyboardShortcut> OpenKey;
        internal static ConfigEntry<int> Quality;
        internal static ConfigEntry<bool> UseIcons;
        internal static ConfigEntry<bool> SiteIcons;
        internal static ConfigEntry<bool> GameArt;
        internal static ConfigEntry<float> IconSize;
        internal static ConfigEntry<bool> ShowLabels;
        internal static ConfigEntry<bool> OnlyExplored;
        internal static ConfigEntry<bool> DimUnexplored;
        internal static ConfigEntry<bool> ShowPlayers;
        internal static ConfigEntry<bool> ShowMyPins;
        internal static ConfigEntry<bool> ShowModPins;
        internal static ConfigEntry<bool> RightClickPin;
        internal static ConfigEntry<string> HiddenTypes;
        internal static ConfigEntry<bool> GameMapEnabled;
        internal static ConfigEntry<string> GameMapCategories;
        internal static ConfigEntry<bool> GameMapNames;
        internal static ConfigEntry<bool> GameMapOnlyExplored;
        internal static ConfigEntry<int> GameMapMaxPins;
        internal static ConfigEntry<float> GameMapLargeScale;
        internal static ConfigEntry<float> GameMapSmallScale;
        internal static ConfigEntry<bool> MapPanelEnabled;
        internal static ConfigEntry<bool> ZoomScaling;
        internal static ConfigEntry<float> ZoomMinScale;
        internal static ConfigEntry<float> ZoomLabelsFrom;
        internal static ConfigEntry<bool> MapPanelCollapsed;
        internal static ConfigEntry<string> CollapsedCategories;
        internal static ConfigEntry<bool> ShareFound;
        internal static ConfigEntry<float> FoundRadius;
        internal static ConfigEntry<bool> MarkFound;
        internal static ConfigEntry<bool> HideFound;
        internal static ConfigEntry<bool> CrossOnClick;
        internal static ConfigEntry<bool> ShareCrossed;
        internal static ConfigEntry<bool> HideCrossed;

        internal static AtlasWindow Atlas;
        internal static SettingsWindow Settings;

        private Harmony _harmony;
        private bool _registered;
        /// <summary>
        /// Set by Update when Escape is pressed with a window open, and cleared and acted on in the
        /// same frame's LateUpdate.
        /// </summary>
        private bool _closeAtLateUpdate;
        /// <summary>
        /// This and the next three fields are cache pairs: a parsed set and the raw config string
        /// it was built from, rebuilt whenever the config value no longer equals the stored string.
        /// </summary>
        private static HashSet<string> _hidden;
        private static string _hiddenRaw;
        private static HashSet<string> _gameCats;
        private static string _gameCatsRaw;
        /// <summary>
        /// Reflected Minimap method, looked up on the first CloseVanillaMap call that finds the map
        /// open.
        /// </summary>
        private static MethodInfo _setMapMode;
        /// <summary>
        /// Frame of the last map-key toggle; -1 matches no frame before the first toggle.
        /// </summary>
        private static int _mapToggleFrame = -1;

        private void Awake()
        {
            Instance = this;
            Enabled = Config.Bind("General", "Enabled", true, "Mod enabled");
            RevealMap = Config.Bind("General", "RevealMap", true, "Show the whole map without fog of war (visual only: your real exploration is not changed)");
            // Change handlers apply the new value at once instead of waiting for a later refresh.
            RevealMap.SettingChanged += (_, __) => MapReveal.Apply();
            Enabled.SettingChanged += (_, __) => { MapReveal.Apply(); GamePins.ForceRefresh(); };
            ReplaceMap = Config.Bind("General", "AtlasWindowInsteadOfMap", false, "The game's map key opens the separate atlas window instead of the vanilla map");
            OpenKey = Config.Bind("General", "OpenKey", new KeyboardShortcut(KeyCode.F9), "Key that opens the atlas");

            // The index 0 to 2 is passed to MapRenderer.Ensure on every frame while the mod is
            // enabled.
            Quality = Config.Bind("Map", "Quality", 1, new ConfigDescription("0 = low (512), 1 = medium (1024), 2 = high (2048)", new AcceptableValueRange<int>(0, 2)));
            UseIcons = Config.Bind("Map", "UseIcons", true, "Icons instead of colored dots");
            SiteIcons = Config.Bind("Map", "SiteStyleIcons", true, "Own round icons for every location type (valheim-map.world style). Off = game trophies/icons");
            SiteIcons.SettingChanged += (_, __) => GamePins.ForceRefresh();
            GameArt = Config.Bind("Map", "GameArtOnIcons", true, "Put the game's own trophies and items on the icons of bosses, dungeons, camps and resources");
            GameArt.SettingChanged += (_, __) => GamePins.ForceRefresh();
            IconSize = Config.Bind("Map", "IconSize", 18f, new ConfigDescription("Icon size in the atlas", new AcceptableValueRange<float>(12f, 48f)));
            ShowLabels = Config.Bind("Map", "ShowLabels", true, "Show names when zoomed in");
            OnlyExplored = Config.Bind("Map", "OnlyExplored", false, "Atlas shows only locations in explored areas");
            DimUnexplored = Config.Bind("Map", "DimUnexplored", false, "Darken unexplored areas in the atlas");
            ShowPlayers = Config.Bind("Map", "ShowPlayers", true, "Show players in the atlas");
            ShowMyPins = Config.Bind("Map", "ShowMyPins", true, "Show your own map pins in the atlas");
            ShowModPins = Config.Bind("Map", "ShowModPins", true, "Show pins of other mods (MapRadar resources and mobs) in the atlas");
            RightClickPin = Config.Bind("Map", "RightClickPin", true, "Right click in the atlas: new pin (or removes your own pin under the cursor)");

            // Parsed by Split; an empty string means no type is hidden.
            HiddenTypes = Config.Bind("Filters", "HiddenLocationTypes", "", "Hidden location types (comma separated). Empty = everything shown");

            GameMapEnabled = Config.Bind("GameMap", "Enabled", true, "Show atlas locations on the game map and minimap");
            // Stores hidden sections; GameMapCategorySet inverts it into the set of shown ones.
            GameMapCategories = Config.Bind("GameMap", "HiddenBiomes", "", "Hidden sections: b_Meadows,b_BlackForest,b_Swamp,b_Mountain,b_Plains,b_Ocean,b_Mistlands,b_AshLands,b_DeepNorth,b_Other");
            CollapsedCategories = Config.Bind("GameMap", "CollapsedSections", "", "Collapsed sections in the Atlas panel and window");

            ShareFound = Config.Bind("Found", "ShareWithServer", true, "Share found locations with everyone on the server (needs WorldAtlas on the server for dedicated servers)");
            FoundRadius = Config.Bind("Found", "Radius", 50f, new ConfigDescription("How close you must get to a location to mark it as found (m)", new AcceptableValueRange<float>(10f, 200f)));
            MarkFound = Config.Bind("Found", "MarkFound", true, "Show a green check on found locations");
            HideFound = Config.Bind("Found", "HideFound", false, "Hide found locations on the map");
            MarkFound.SettingChanged += (_, __) => GamePins.ForceRefresh();
            HideFound.SettingChanged += (_, __) => GamePins.ForceRefresh();

            CrossOnClick = Config.Bind("Crossed", "CrossOnClick", true, "Left-click a location icon on the large map to cross it out (click again to remove the cross)");
            ShareCrossed = Config.Bind("Crossed", "ShareWithServer", true, "Crossed-out locations are shared with everyone on the server (needs WorldAtlas on the server for dedicated servers)");
            HideCrossed = Config.Bind("Crossed", "HideCrossed", false, "Hide crossed-out locations on the map");
            HideCrossed.SettingChanged += (_, __) => GamePins.ForceRefresh();

            GameMapNames = Config.Bind("GameMap", "ShowNames", false, "Pin labels on the game map");
            GameMapOnlyExplored = Config.Bind("GameMap", "OnlyExplored", false, "Only pins in explored areas");
            GameMapLargeScale = Config.Bind("GameMap", "LargeMapIconScale", 0.6f, new ConfigDescription("Location icon size on the large map", new AcceptableValueRange<float>(0.2f, 1.5f)));
            GameMapSmallScale = Config.Bind("GameMap", "MinimapIconScale", 0.5f, new ConfigDescription("Location icon size on the minimap (0 = hide on minimap)", new AcceptableValueRange<float>(0f, 1.5f)));
            ZoomScaling = Config.Bind("GameMap", "ScaleWithZoom", true, "Location icons shrink when you zoom the large map out");
            ZoomMinScale = Config.Bind("GameMap", "ZoomMinScale", 0.3f, new ConfigDescription("Smallest icon size when the whole map is visible (share of normal size)", new AcceptableValueRange<float>(0.1f, 1f)));
            ZoomLabelsFrom = Config.Bind("GameMap", "ZoomLabelsFrom", 0.7f, new ConfigDescription("Labels are shown only while icons are at least this big (zoomed in enough)", new AcceptableValueRange<float>(0.1f, 1f)));
            MapPanelEnabled = Config.Bind("GameMap", "Panel", true, "Atlas panel with filters on the large map");
            MapPanelCollapsed = Config.Bind("GameMap", "PanelCollapsed", false, "Atlas panel is collapsed");
            GameMapMaxPins = Config.Bind("GameMap", "MaxPinsTotal", 6000, new ConfigDescription("Max pins on the game map (nearest are kept)", new AcceptableValueRange<int>(50, 15000)));

            // Both windows exist from Awake on, so the static members below can use Atlas and
            // Settings without null checks.
            Atlas = new AtlasWindow();
            Settings = new SettingsWindow();
            _harmony = new Harmony(GUID);
            _harmony.PatchAll(Assembly.GetExecutingAssembly());
            Logger.LogInfo($"{NAME} {VERSION} loaded");
        }

        // Registration waits until the game's localization is ready.
        private void TryRegister()
        {
            // Runs on every Update until localization exists, because the hub description goes
            // through L.T. _registered is set before the calls, so registration runs at most once.
            if (_registered || Localization.instance == null) return;
            _registered = true;
            MapRadarBridge.Init();
            // Passes OpenSettings and CloseAll as callbacks, the translated hub_desc text, and a
            // lambda that reports whether either of this mod's windows is open.
            ModHub.ModHubAPI.Register(HubId, "Atlas", OpenSettings, "Wishbone", null, null, L.T("hub_desc"), 45, null, CloseAll,
                () => Atlas.IsOpen || Settings.IsOpen);
        }

        internal static void OpenSettings()
        {
            // Closing the atlas first keeps at most one of the two windows open.
            Atlas.Close();
            Settings.Open();
        }

        /// <summary>
        /// The Enabled null check keeps this false before Awake has bound the config; a local
        /// player is also required.
        /// </summary>
        internal static bool Replacing =>
            Enabled != null && Enabled.Value && ReplaceMap.Value && Player.m_localPlayer != null;

        internal static void ToggleFromMapKey()
        {
            // A second call in the same frame returns, so two callers reacting to one key press
            // cannot open and then immediately close the atlas.
            if (Time.frameCount == _mapToggleFrame) return;
            if (TypingSomewhere() || Settings.IsRebinding) return;
            // The frame is stamped only after the typing and rebinding checks, so a rejected press
            // does not block a later call in that frame.
            _mapToggleFrame = Time.frameCount;
            if (Atlas.IsOpen) Atlas.Close();
            else if (CanOpen()) OpenAtlas();
        }

        internal static void OpenAtlasAt(Vector3 point)
        {
            // Opens through the normal path, then centers the atlas on the given world point.
            OpenAtlas();
            Atlas.FocusOn(point);
        }

        internal static void OpenAtlas()
        {
            // The settings window, the hub and the vanilla map are closed first, so the atlas is
            // the only map view on screen.
            if (!Enabled.Value) return;
            Settings.Close();
            ModHub.ModHubAPI.CloseHub();
            CloseVanillaMap();
            Atlas.Open();
        }

        internal static void CloseAll()
        {
            Atlas.Close();
            Settings.Close();
        }

        private void Update()
        {
            TryRegister();
            // With no local player, for example in menus or while loading, open windows are closed
            // and nothing below runs.
            if (Player.m_localPlayer == null)
            {
                if (Atlas.IsOpen || Settings.IsOpen) CloseAll();
                return;
            }

            // Networking and the found store tick even while the mod is disabled.
            AtlasNet.Tick();
            FoundStore.Tick();
            if (Enabled.Value)
            {
                GamePins.TickClick();
                MapRenderer.Ensure(Quality.Value, false);
                // Gets 14 while the atlas is open and 2 otherwise.
                MapRenderer.Tick(Atlas.IsOpen ? 14f : 2f);
                GamePins.Tick();
            }
            else
            {
                // While disabled, pins are removed every frame and an open atlas is closed.
                GamePins.RemoveAll();
                if (Atlas.IsOpen) Atlas.Close();
            }

            // Updates the hub input block every frame from whether the map panel's search field is
            // being typed in.
            ModHub.ModHubAPI.SetInputBlock("worldatlas_search", MapPanel.Typing);
            // While a key is being rebound, no shortcut is handled, so the captured key is not
            // also acted on.
            if (Settings.IsRebinding) return;
            // When the atlas replaces the map, the map key closes it here, because
            // ToggleFromMapKey sees the atlas as open.
            if (Atlas.IsOpen && Replacing && ZInput.GetButtonDown("Map")) ToggleFromMapKey();

            if (Enabled.Value && OpenKey.Value.IsDown() && !TypingSomewhere())
            {
                if (Atlas.IsOpen) Atlas.Close();
                else if (CanOpen()) OpenAtlas();
            }
            else if ((Atlas.IsOpen || Settings.IsOpen) && Input.GetKeyDown(KeyCode.Escape))
            {
                // The window is not closed here; LateUpdate does it after the rest of the frame's
                // input handling.
                _closeAtLateUpdate = true;
            }
        }

        private void LateUpdate()
        {
            // Restyles the minimap UI after the frame's updates.
            if (Enabled.Value && Minimap.instance != null) GamePins.StyleUi(Minimap.instance);
            if (!_closeAtLateUpdate) return;
            _closeAtLateUpdate = false;
            // If the atlas handles Escape itself, both windows stay open for this press.
            if (Atlas.IsOpen && Atlas.HandleEscape()) return;
            CloseAll();
        }

        private void OnGUI()
        {
            if (Player.m_localPlayer == null) return;
            // The atlas takes precedence over the map panel; when neither is drawn,
            // MapPanel.Hidden is called.
            if (Atlas.IsOpen) Atlas.Draw();
            else if (Enabled.Value && MapPanelEnabled.Value && Minimap.IsOpen()) MapPanel.Draw();
            else MapPanel.Hidden();
            // Drawn last, so in IMGUI the settings window appears above the atlas or panel.
            if (Settings.IsOpen) Settings.Draw();
        }

        private void OnDestroy()
        {
            GamePins.RemoveAll();
            // Unpatches only the patches registered under this plugin's GUID.
            _harmony?.UnpatchAll(GUID);
        }

        private static bool TypingSomewhere()
        {
            if (Chat.instance != null && Chat.instance.HasFocus()) return true;
            if (global::Console.IsVisible()) return true;
            if (TextInput.IsVisible()) return true;
            // A nonzero keyboardControl means an IMGUI control has keyboard focus; it counts only
            // while one of this mod's windows is open.
            if (GUIUtility.keyboardControl != 0 && (Atlas.IsOpen || Settings.IsOpen)) return true;
            return false;
        }

        private static bool CanOpen()
        {
            // Opening is refused while the menu, inventory, store or hub is showing.
            if (Menu.IsVisible()) return false;
            if (InventoryGui.IsVisible()) return false;
            if (StoreGui.IsVisible()) return false;
            if (ModHub.ModHubAPI.IsHubOpen) return false;
            return true;
        }

        internal static void CloseVanillaMap()
        {
            if (Minimap.instance == null || !Minimap.IsOpen()) return;
            // If the method is not found, the field stays null and the lookup is repeated on the
            // next call.
            if (_setMapMode == null) _setMapMode = AccessTools.Method(typeof(Minimap), "SetMapMode");
            try
            {
                if (_setMapMode == null) return;
                // Builds the argument from the method's own parameter type, so no compile-time
                // reference to that enum is needed; the enum member with underlying value 1 is
                // passed, and any exception from the reflective call is ignored.
                System.Type modeType = _setMapMode.GetParameters()[0].ParameterType;
                _setMapMode.Invoke(Minimap.instance, new object[] { System.Enum.ToObject(modeType, 1) });
            }
            catch { }
        }

        internal static bool IsTypeHidden(string key)
        {
            // Reparses only when the config string has changed; for example "Troll, Cave" becomes
            // the set {Troll, Cave}.
            if (_hidden == null || _hiddenRaw != HiddenTypes.Value)
            {
                _hiddenRaw = HiddenTypes.Value;
                _hidden = Split(_hiddenRaw);
            }
            return _hidden.Contains(key);
        }

        internal static void SetTypeHidden(string key, bool hidden)
        {
            // Parses the current config value rather than the cache. Writing Value changes the raw
            // string, so the next IsTypeHidden call rebuilds its cache.
            HashSet<string> set = Split(HiddenTypes.Value);
            if (hidden) set.Add(key);
            else set.Remove(key);
            // Join follows HashSet order, so the saved order may differ from the original;
            // duplicates and blank entries are dropped.
            HiddenTypes.Value = string.Join(",", set);
        }

        internal static void SetTypesHidden(IEnumerable<string> keys, bool hidden)
        {
            // Applies all keys to one set and writes the config once, so one change event fires
            // instead of one per key.
            HashSet<string> set = Split(HiddenTypes.Value);
            foreach (string key in keys)
            {
                if (hidden) set.Add(key);
                else set.Remove(key);
            }
            HiddenTypes.Value = string.Join(",", set);
        }

        internal static HashSet<string> GameMapCategorySet()
        {
            // Returns the shown sections, meaning Catalog.Categories minus the hidden ones. The
            // returned set is the cached instance itself.
            if (_gameCats == null || _gameCatsRaw != GameMapCategories.Value)
            {
                _gameCatsRaw = GameMapCategories.Value;
                HashSet<string> hiddenCats = Split(_gameCatsRaw);
                _gameCats = new HashSet<string>();
                foreach (string cat in Catalog.Categories)
                    if (!hiddenCats.Contains(cat)) _gameCats.Add(cat);
            }
            return _gameCats;
        }

        internal static void SetShownCategories(ICollection<string> shown)
        {
            // Saves the inverse: every catalog category not in shown is saved as hidden, and names
            // absent from the catalog are never saved.
            List<string> hiddenCats = new List<string>();
            foreach (string cat in Catalog.Categories)
                if (!shown.Contains(cat)) hiddenCats.Add(cat);
            GameMapCategories.Value = string.Join(",", hiddenCats);
        }

        /// <summary>
        /// Parses the string on every call; unlike the hidden-type and category sets, this one is
        /// not cached.
        /// </summary>
        internal static bool IsCollapsed(string cat) => Split(CollapsedCategories.Value).Contains(cat);

        internal static void ToggleCollapsed(string cat)
        {
            HashSet<string> set = Split(CollapsedCategories.Value);
            // Remove returns false when the name is absent, in which case it is added, so the call
            // toggles it.
            if (!set.Remove(cat)) set.Add(cat);
            CollapsedCategories.Value = string.Join(",", set);
        }

        internal static void SetAllCollapsed(bool collapsed) =>
            CollapsedCategories.Value = collapsed ? string.Join(",", Catalog.Categories) : "";

        internal static HashSet<string> Split(string raw)
        {
            HashSet<string> set = new HashSet<string>();
            // A null or empty string gives an empty set. Otherwise each part is trimmed and blank
            // parts are skipped, so " a, ,b,a" gives {a, b}.
            if (string.IsNullOrEmpty(raw)) return set;
            foreach (string part in raw.Split(','))
            {
                string key = part.Trim();
                if (key.Length > 0) set.Add(key);
            }
            return set;
        }

        internal static void Log(string msg)
        {
            Instance?.Logger.LogInfo(msg);
        }

        internal static void LogError(string msg)
        {
            Instance?.Logger.LogError(msg);
        }
    }
}
