/*
 * Builds a throwaway world for one test and drives the example host with text commands. The
 * constructor writes the world file, sends console output to a buffer, then creates the host, so
 * startup messages land in Output. Run slices the buffer to return only new text. Click turns a
 * drawn label into a click command, and Dispose shuts the host and restores the console.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using WorldAtlasHost;

namespace WorldAtlas.Tests
{
    /// <summary>Runs the example host on a world text in a fresh config folder, capturing what it prints.</summary>
    public sealed class TestHost : IDisposable
    {
        public const string World = "seed T 42\nplayer Me 10 20\nother Bob 300 -150\nitem TrophyEikthyr\n" +
            "loc StartTemple 0 30 0\nloc Eikthyrnir 420 32 -310\nloc Crypt2 900 34 700\nloc Crypt3 -1100 36 1250\n" +
            "loc MyMod_WizardTower 2800 44 -500\nloc ShipWreck01 7200 0 4100\n";
        public readonly string Dir;
        public readonly Host Host;
        private readonly StringWriter _out = new StringWriter();
        private readonly TextWriter _old = System.Console.Out;

        public TestHost(string world = World, string language = null, string dir = null)
        {
            // A default folder gets a new Guid in "N" form (32 hex digits, no hyphens), so
            // parallel or repeated tests never share a config.
            Dir = dir ?? Path.Combine(Path.GetTempPath(), "wa-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            File.WriteAllText(Path.Combine(Dir, "world.txt"), world);
            // Resets keyboard focus so none carries over from an earlier test.
            GUIUtility.keyboardControl = 0;
            System.Console.SetOut(_out);
            Host = new Host(Path.Combine(Dir, "world.txt"), Path.Combine(Dir, "config"), language, _out);
        }

        public string Output => _out.ToString();

        /// <summary>Runs the commands and returns what they printed.</summary>
        public string Run(params string[] commands)
        {
            // If 120 characters were already printed, Substring(120) returns only what these
            // commands print.
            int from = _out.GetStringBuilder().Length;
            foreach (string c in commands) Host.Run(c);
            return _out.ToString().Substring(from);
        }

        public bool Drawn(string text) => GUI.Drawn.Any(r => r.Text == text);

        /// <summary>
        /// Last picks the most recent match, and it throws if nothing with that text (and kind,
        /// when given) was drawn.
        /// </summary>
        public Rect RectOf(string text, string kind = null) =>
            GUI.Drawn.Last(r => r.Text == text && (kind == null || r.Kind == kind)).Rect;

        public string Click(string text, string kind = null, bool right = false)
        {
            Rect r = RectOf(text, kind);
            // Clicks the centre of the label's rectangle and appends " right" only for a right
            // click.
            return Run($"click {r.center.x} {r.center.y}{(right ? " right" : "")}");
        }

        public void Dispose()
        {
            Host.Shutdown();
            System.Console.SetOut(_old);
        }
    }
}
