// The example host: it plays the part of the game and of BepInEx for the WorldAtlas plugin, with the
// stand-ins in stubs/. It builds the game's objects from a world file, loads ModHub and the plugin as BepInEx
// would, starts the map, the network and the game, runs frames and carries out typed commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using BepInEx;
using BepInEx.Bootstrap;
using UnityEngine;
using WorldAtlas;

namespace WorldAtlasHost
{
    public class Host
    {
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        private readonly TextWriter _out;
        private readonly List<string[]> _radar = new List<string[]>();

        /// <summary>Without the plugin (plugin false) the game runs as it does where the mod is not installed.</summary>
        public Host(string worldFile, string configDir, string language, TextWriter output, bool plugin = true)
        {
            _out = output;
            Paths.ConfigPath = Path.GetFullPath(configDir);
            Directory.CreateDirectory(Paths.ConfigPath);
            Localization.instance = new Localization();
            Localization.instance.SetLanguage(language ?? "English");
            LoadWorld(worldFile);

            // BepInEx: the hub mod first (the plugin's hard dependency), then the plugin.
            new GameObject("ModHub").AddComponent<ModHub.HubWindow>();
            if (plugin) Chainloader.PluginInfos[Plugin.GUID] = new PluginInfo { Instance = new GameObject("BepInEx_Manager").AddComponent<Plugin>() };

            // The game: the map, the network and the game itself, as a world is entered.
            new GameObject("_GameMain").AddComponent<ZNet>();
            new GameObject("Minimap").AddComponent<Minimap>();
            new GameObject("Game").AddComponent<Game>();
            Frames(2);
            // The MapRadar mod's spots, once the map exists: radar <resource|mob> <type> <x> <z> [stars] [count]
            foreach (string[] w in _radar)
                MapRadar.RadarTracker.AddSpot(w[1], w[2], new Vector3(F(w[3]), 0f, F(w[4])),
                    w.Length > 5 ? int.Parse(w[5], Inv) : 0, w.Length > 6 ? int.Parse(w[6], Inv) : 1);
            if (_radar.Count > 0) Frames(1);
        }

        private void LoadWorld(string file)
        {
            var zone = new GameObject("_ZoneSystem").AddComponent<ZoneSystem>();
            new GameObject("ObjectDB").AddComponent<ObjectDB>();
            foreach (string raw in File.ReadAllLines(file))
            {
                string line = raw.Split('#')[0].Trim();
                if (line.Length == 0) continue;
                string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                switch (w[0])
                {
                    case "seed": WorldGenerator.Initialize(w[1], int.Parse(w[2], Inv)); break;
                    case "player": Player.Create(w[1], new Vector3(F(w[2]), 0f, F(w[3]))); break;
                    case "other": ZNet.AddOtherPlayer(w[1], new Vector3(F(w[2]), 0f, F(w[3]))); break;
                    case "item": ObjectDB.instance.AddItem(w[1]); break;
                    case "radar":
                        // The MapRadar mod is installed: BepInEx loads it before WorldAtlas.
                        if (_radar.Count == 0)
                            Chainloader.PluginInfos[MapRadar.MapRadarPlugin.GUID] = new PluginInfo { Instance = new GameObject("MapRadar").AddComponent<MapRadar.MapRadarPlugin>() };
                        _radar.Add(w);
                        break;
                    case "loc": zone.AddLocation(w[1], new Vector3(F(w[2]), F(w[3]), F(w[4]))); break;
                    default: throw new FormatException("world file: unknown entry '" + w[0] + "'");
                }
            }
        }

        private static float F(string s) => float.Parse(s, Inv);

        public void Frames(int n)
        {
            for (int i = 0; i < n; i++) StubEngine.Frame();
        }

        /// <summary>Carries out one command; false once the command is "quit".</summary>
        public bool Run(string line)
        {
            string[] w = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0 || w[0].StartsWith("#")) return true;
            string rest = line.Trim().Substring(w[0].Length).Trim();
            switch (w[0])
            {
                case "frames": Frames(int.Parse(w[1], Inv)); break;
                case "wait":
                    // Frames in real time (one each 1/30 s) for that many milliseconds, while peers' calls arrive.
                    for (DateTime end = DateTime.Now.AddMilliseconds(int.Parse(w[1], Inv)); DateTime.Now < end; System.Threading.Thread.Sleep(33)) Frames(1);
                    break;
                case "net":
                    _out.WriteLine((ZNet.instance.IsServer() ? "server" : "client") + $", peers {ZNet.instance.m_peers.Count}, players: " +
                        string.Join(", ", ZNet.instance.GetPlayerList().Select(p => string.Format(Inv, "{0} {1:0} {2:0}", p.m_name, p.m_position.x, p.m_position.z))));
                    break;
                case "key": StubEngine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true)); Frames(3); break;
                case "type": StubEngine.TypeText(rest); Frames(2); break;
                case "move": StubEngine.MouseMove(F(w[1]), F(w[2])); Frames(2); break;
                case "click": StubEngine.Click(w.Length > 3 && w[3] == "right" ? 1 : 0, F(w[1]), F(w[2])); Frames(3); break;
                case "drag":
                    StubEngine.MouseMove(F(w[1]), F(w[2]));
                    StubEngine.MouseDown(0, F(w[1]), F(w[2]));
                    Frames(2);
                    for (int s = 1; s <= 4; s++)
                    {
                        StubEngine.MouseMove(F(w[1]) + (F(w[3]) - F(w[1])) * s / 4f, F(w[2]) + (F(w[4]) - F(w[2])) * s / 4f);
                        Frames(1);
                    }
                    StubEngine.MouseUp(0, F(w[3]), F(w[4]));
                    Frames(2);
                    break;
                case "wheel": StubEngine.Scroll(F(w[1]), F(w[2]), F(w[3])); Frames(2); break;
                case "walk":
                    Player.m_localPlayer.transform.position = new Vector3(F(w[1]), 0f, F(w[2]));
                    Frames(40);
                    break;
                case "map": Minimap.instance.SetMapMode(w[1] == "large" ? Minimap.MapMode.Large : Minimap.MapMode.Small); Frames(2); break;
                case "showpoint": Minimap.instance.ShowPointOnMap(new Vector3(F(w[1]), 0f, F(w[2]))); Frames(2); break;
                case "hub": ModHub.ModHubAPI.OpenHub(); Frames(2); break;
                case "screen": PrintScreen(); break;
                case "pins": PrintPins(); break;
                case "quit": return false;
                default: _out.WriteLine("unknown command: " + w[0]); break;
            }
            return true;
        }

        public void PrintScreen()
        {
            foreach (GUIRecord r in GUI.Drawn)
                _out.WriteLine(string.Format(Inv, "{0,-8} {1,5:0} {2,5:0} {3,5:0} {4,5:0}  {5}{6}", r.Kind, r.Rect.x, r.Rect.y, r.Rect.width, r.Rect.height,
                    r.On ? "[on] " : "", (r.Text ?? "").Replace("\n", " | ")));
        }

        public void PrintPins()
        {
            foreach (Minimap.PinData p in Minimap.instance.m_pins)
            {
                bool shown = p.m_uiElement != null && p.m_uiElement.gameObject.activeInHierarchy;
                var img = p.m_uiElement != null ? p.m_uiElement.GetComponent<UnityEngine.UI.Image>() : null;
                string marks = string.Join(",", (p.m_uiElement != null ? p.m_uiElement.GetComponentsInChildren<UnityEngine.UI.Image>() : new UnityEngine.UI.Image[0])
                    .Where(i => i != img && i.gameObject.activeSelf && i.enabled && i.sprite != null).Select(i => i.sprite.name));
                // Shown pins give their screen point in IMGUI coordinates, ready for a click.
                Vector2 at = shown ? p.m_uiElement.anchoredPosition : Vector2.zero;
                _out.WriteLine(string.Format(Inv, "{0,-28} {1,-6} {2,7:0} {3,7:0}  {4}{5}{6}", p.m_name == "" ? "(no name)" : p.m_name, p.m_type,
                    p.m_pos.x, p.m_pos.z, shown ? $"shown at {at.x:0} {Screen.height - at.y:0}" : "hidden", p.m_checked ? " checked" : "",
                    marks.Length > 0 ? " [" + marks + "]" : ""));
            }
        }

        /// <summary>Ends the plugin and every game object, as quitting the game does.</summary>
        public void Shutdown()
        {
            // Leaving the world removes the player first; the plugin then closes its windows.
            if (Player.m_localPlayer != null)
            {
                UnityEngine.Object.Destroy(Player.m_localPlayer.gameObject);
                Frames(1);
            }
            foreach (MonoBehaviour b in StubEngine.Behaviours) UnityEngine.Object.Destroy(b.gameObject);
            Frames(1);
        }

        public static int Main(string[] args)
        {
            string world = null, config = "config", language = null;
            bool plugin = true;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--no-plugin") plugin = false;
                else if (i + 1 == args.Length) break;
                else if (args[i] == "--world") world = args[++i];
                else if (args[i] == "--config") config = args[++i];
                else if (args[i] == "--language") language = args[++i];
                else if (args[i] == "--listen") ZNet.ListenPort = int.Parse(args[++i], Inv);
                else if (args[i] == "--connect") ZNet.ConnectPort = int.Parse(args[++i], Inv);
                else if (args[i] == "--server-host") ZNet.ServerHost = args[++i];
            }
            if (world == null)
            {
                System.Console.Error.WriteLine("usage: Host.exe --world FILE [--config DIR] [--language NAME] [--listen PORT | --connect PORT [--server-host HOST]] [--no-plugin] < commands");
                return 2;
            }
            var host = new Host(world, config, language, System.Console.Out, plugin);
            // Commands are read on their own thread; a server or client runs frames while none is waiting, so its
            // peers are served.
            bool net = ZNet.ListenPort >= 0 || ZNet.ConnectPort > 0;
            var lines = new System.Collections.Concurrent.BlockingCollection<string>();
            new System.Threading.Thread(() =>
            {
                for (string l; (l = System.Console.In.ReadLine()) != null;) lines.Add(l);
                lines.CompleteAdding();
            }) { IsBackground = true }.Start();
            while (!lines.IsCompleted)
            {
                if (!lines.TryTake(out string line, net ? 33 : -1)) { if (net) host.Frames(1); continue; }
                System.Console.Out.WriteLine("> " + line);
                if (!host.Run(line)) break;
            }
            host.Shutdown();
            return 0;
        }
    }
}
