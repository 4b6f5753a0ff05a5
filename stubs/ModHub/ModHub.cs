// Stand-in for the ModHub mod (the maker's hub, a hard dependency): ModHubAPI, where mods register an entry and set
// input blocks, and HubWindow, the hub window that lists the entries and opens the one clicked.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace ModHub
{
    public static class ModHubAPI
    {
        public class Entry
        {
            public string Id, Title, Description;
            public int Order;
            public Action Open, Close;
            public Func<bool> IsOpen;
        }

        private static readonly List<Entry> s_entries = new List<Entry>();
        private static readonly HashSet<string> s_inputBlocks = new HashSet<string>();

        /// <summary>Registered entries in hub order (by order, then title).</summary>
        public static IEnumerable<Entry> Entries => s_entries.OrderBy(e => e.Order).ThenBy(e => e.Title).ToList();

        public static bool IsHubOpen { get; private set; }

        /// <summary>True while any owner blocks the game's input.</summary>
        public static bool IsInputBlocked => s_inputBlocks.Count > 0;

        /// <summary>Adds a mod's entry to the hub, or replaces the entry with the same id.</summary>
        public static void Register(string id, string title, Action open, string iconName, Sprite icon, string subtitle, string description,
            int order, Action settings, Action close, Func<bool> isOpen)
        {
            s_entries.RemoveAll(e => e.Id == id);
            s_entries.Add(new Entry
            {
                Id = id, Title = title, Open = open, Description = description, Order = order, Close = close, IsOpen = isOpen,
            });
        }

        /// <summary>Opens the hub; the registered mods' windows close, so the hub is the only one shown.</summary>
        public static void OpenHub()
        {
            if (IsHubOpen) return;
            foreach (Entry e in Entries)
                if (e.IsOpen != null && e.IsOpen()) e.Close?.Invoke();
            IsHubOpen = true;
        }

        public static void CloseHub() => IsHubOpen = false;

        /// <summary>Kept per owner: the game's input stays blocked while any owner blocks it.</summary>
        public static void SetInputBlock(string owner, bool block)
        {
            if (block) s_inputBlocks.Add(owner);
            else s_inputBlocks.Remove(owner);
        }

        internal static void Activate(Entry e)
        {
            CloseHub();
            e.Open?.Invoke();
        }
    }

    /// <summary>Draws the hub while it is open: one row per entry (title button and description); Escape closes it.</summary>
    public class HubWindow : MonoBehaviour
    {
        private void Update()
        {
            if (ModHubAPI.IsHubOpen && Input.GetKeyDown(KeyCode.Escape)) ModHubAPI.CloseHub();
        }

        private void OnGUI()
        {
            if (!ModHubAPI.IsHubOpen) return;
            Vector2 screen = HubUI.BeginScaled();
            try
            {
                var entries = ModHubAPI.Entries.ToList();
                float h = 130f + Mathf.Max(1, entries.Count) * 74f;
                var card = new Rect((screen.x - 720f) * 0.5f, (screen.y - h) * 0.5f, 720f, h);
                HubUI.Window(card);
                if (HubUI.CloseButton(card))
                {
                    ModHubAPI.CloseHub();
                    return;
                }
                GUI.Label(new Rect(card.x + 30f, card.y + 18f, card.width - 100f, 50f), "MOD HUB", HubUI.TitleStyle);
                float y = card.y + 90f;
                if (entries.Count == 0) HubUI.LabelDim(new Rect(card.x + 30f, y, card.width - 60f, 30f), "No mods registered");
                foreach (ModHubAPI.Entry e in entries)
                {
                    var row = new Rect(card.x + 30f, y, card.width - 60f, 64f);
                    HubUI.Slot(row, row.Contains(Event.current.mousePosition), e.IsOpen != null && e.IsOpen());
                    bool clicked = HubUI.Button(new Rect(row.x + 10f, row.y + 12f, 200f, 40f), e.Title);
                    HubUI.LabelDim(new Rect(row.x + 226f, row.y + 4f, row.width - 236f, 56f), e.Description ?? "");
                    if (clicked)
                    {
                        ModHubAPI.Activate(e);
                        return;
                    }
                    y += 74f;
                }
            }
            finally
            {
                HubUI.EndScaled();
            }
        }
    }
}
