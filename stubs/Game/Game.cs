// Stand-in for the game's smaller classes: Game, Player, MessageHud, ZInput, the GUI visibility classes (Chat,
// Console, TextInput, Menu, InventoryGui, StoreGui), Localization, ObjectDB with ItemDrop, Splatform's user id,
// and StubArt, the plain generated sprites that stand in for the game's icon art.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using UnityEngine;

public class Game : MonoBehaviour
{
    public static Game instance;

    private void Awake() => instance = this;

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Start() { }

    private void OnDestroy()
    {
        if (instance == this) instance = null;
    }
}

public class MessageHud
{
    public enum MessageType { TopLeft = 1 }
}

public class Player : MonoBehaviour
{
    public static Player m_localPlayer;
    public string m_name = "";

    /// <summary>Creates the local player at a position (the host calls it when the world is entered).</summary>
    public static Player Create(string name, Vector3 position)
    {
        var go = new GameObject("Player");
        go.transform.position = position;
        var p = go.AddComponent<Player>();
        p.m_name = name;
        m_localPlayer = p;
        return p;
    }

    public string GetPlayerName() => m_name;

    /// <summary>Shows a message on the HUD: printed as "[Message TopLeft] text".</summary>
    public void Message(MessageHud.MessageType type, string msg, int amount = 0, Sprite icon = null)
        => System.Console.Out.WriteLine($"[Message {type}] {msg}" + (amount != 0 ? " x" + amount : ""));

    private void OnDestroy()
    {
        if (m_localPlayer == this) m_localPlayer = null;
    }
}

public static class ZInput
{
    private static readonly Dictionary<string, KeyCode> s_buttons = new Dictionary<string, KeyCode> { ["Map"] = KeyCode.M };

    /// <summary>True in the frame the button's key goes down.</summary>
    public static bool GetButtonDown(string name) => s_buttons.TryGetValue(name, out KeyCode k) && Input.GetKeyDown(k);
}

public class Chat : MonoBehaviour
{
    public static Chat instance;
    /// <summary>Whether the chat input has the keyboard (the host sets it).</summary>
    public bool m_hasFocus;

    private void Awake() => instance = this;
    public bool HasFocus() => m_hasFocus;

    private void OnDestroy()
    {
        if (instance == this) instance = null;
    }
}

// The GUI visibility classes: each flag is set by the host.
public class Console
{
    public static bool m_visible;
    public static bool IsVisible() => m_visible;
}

public class TextInput
{
    public static bool m_visible;
    public static bool IsVisible() => m_visible;
}

public class Menu
{
    public static bool m_visible;
    public static bool IsVisible() => m_visible;
}

public class InventoryGui
{
    public static bool m_visible;
    public static bool IsVisible() => m_visible;
}

public class StoreGui
{
    public static bool m_visible;
    public static bool IsVisible() => m_visible;
}

public class Localization
{
    public static Localization instance;
    private string m_language = "English";
    private static readonly Regex s_token = new Regex(@"\$(\w+)");

    public string GetSelectedLanguage() => m_language;
    public void SetLanguage(string language) => m_language = language;

    /// <summary>Replaces every "$token" in the text with "[token]", as the game shows a token it has no translation for.</summary>
    public string Localize(string text)
    {
        if (string.IsNullOrEmpty(text)) return text;
        return s_token.Replace(text, m => "[" + m.Groups[1].Value + "]");
    }
}

public class ItemDrop : MonoBehaviour
{
    public class ItemData
    {
        public class SharedData
        {
            public Sprite[] m_icons = new Sprite[0];
        }

        public SharedData m_shared = new SharedData();
    }

    public ItemData m_itemData = new ItemData();
}

public class ObjectDB : MonoBehaviour
{
    public static ObjectDB instance;
    public List<GameObject> m_items = new List<GameObject>();

    private void Awake() => instance = this;

    private void OnDestroy()
    {
        if (instance == this) instance = null;
    }

    /// <summary>Adds an item prefab with an ItemDrop whose icon is a plain generated sprite.</summary>
    public GameObject AddItem(string name)
    {
        GameObject old = GetItemPrefab(name);
        if (old != null) return old;
        var go = new GameObject(name);
        go.SetActive(false);
        go.transform.SetParent(transform, false);
        var drop = go.AddComponent<ItemDrop>();
        drop.m_itemData.m_shared.m_icons = new[] { StubArt.Make(name, StubArt.Shape.Square, StubArt.ColorOf(name)) };
        m_items.Add(go);
        return go;
    }

    public GameObject GetItemPrefab(string name) => m_items.Find(g => g != null && g.name == name);
}

namespace Splatform
{
    public struct PlatformUserID
    {
    }
}

/// <summary>Plain generated 32 px sprites in place of the game's art.</summary>
internal static class StubArt
{
    public enum Shape { Disc, Square, Diamond, Cross }

    public static Sprite Make(string name, Shape shape, Color color)
    {
        const int size = 32;
        var tex = new Texture2D(size, size, TextureFormat.RGBA32, false) { name = name, wrapMode = TextureWrapMode.Clamp };
        var px = new Color32[size * size];
        Color rim = new Color(0.08f, 0.07f, 0.06f, 1f);
        for (int j = 0; j < size; j++)
        for (int i = 0; i < size; i++)
        {
            float x = (i + 0.5f) * 2f / size - 1f, y = (j + 0.5f) * 2f / size - 1f;
            float ax = Math.Abs(x), ay = Math.Abs(y);
            // Distance inside the shape's edge: > 0 inside.
            float inside = shape switch
            {
                Shape.Disc => 0.9f - Mathf.Sqrt(x * x + y * y),
                Shape.Square => 0.85f - Math.Max(ax, ay),
                Shape.Diamond => 0.95f - (ax + ay),
                _ => Math.Min(0.22f - Math.Abs(ax - ay) * 0.7071f, 0.85f - Math.Max(ax, ay)),
            };
            px[j * size + i] = inside < 0f ? new Color32(0, 0, 0, 0) : inside < 0.12f ? (Color32)rim : (Color32)color;
        }
        tex.SetPixels32(px);
        tex.Apply();
        var sprite = Sprite.Create(tex, new Rect(0, 0, size, size), new Vector2(0.5f, 0.5f));
        sprite.name = name;
        return sprite;
    }

    /// <summary>A steady colour for a name (the same every run).</summary>
    public static Color ColorOf(string name)
    {
        uint h = 2166136261;
        foreach (char c in name) h = unchecked((h ^ c) * 16777619);
        return new Color(0.35f + (h & 255) / 425f, 0.35f + ((h >> 8) & 255) / 425f, 0.35f + ((h >> 16) & 255) / 425f, 1f);
    }
}
