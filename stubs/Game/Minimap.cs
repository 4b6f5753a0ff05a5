// Stand-in for the game's map (Minimap): the explored mask and fog texture, the map images, pins with their UI
// (an icon image with a checked mark, and a name label on its own object), the small map in the top-right corner
// and the large map over the whole screen, map modes, zoom and the left click that checks a pin.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Splatform;
using UnityEngine;
using UnityEngine.UI;

public class Minimap : MonoBehaviour
{
    public enum MapMode { None, Small, Large }

    public enum PinType { Icon0, Icon1, Icon2, Icon3, Icon4, Death, Bed, None, Player, Ping, EventArea }

    public class SpriteData
    {
        public PinType m_name;
        public Sprite m_icon;
    }

    /// <summary>A pin's name label: its own object under the name root, shown and hidden apart from the pin.</summary>
    public class PinNameData
    {
        public GameObject PinNameGameObject { get; }
        public RectTransform PinNameRectTransform { get; }
        public Text PinNameText { get; }

        public PinNameData(GameObject label)
        {
            PinNameGameObject = label;
            PinNameRectTransform = (RectTransform)label.transform;
            PinNameText = label.GetComponent<Text>();
        }
    }

    public class PinData
    {
        public string m_name;
        public PinType m_type;
        public Sprite m_icon;
        public Vector3 m_pos;
        public bool m_save;
        public bool m_checked;
        public RectTransform m_uiElement;
        public Image m_iconElement;
        public GameObject m_checkedElement;
        public PinNameData m_NamePinData;
    }

    public static Minimap instance;

    public MapMode m_mode = MapMode.Small;
    /// <summary>Explored cells per side; each cell is m_pixelSize metres, so the mask spans the whole world.</summary>
    public int m_textureSize = 256;
    public float m_pixelSize = 84f;
    public float m_exploreRadius = 150f;
    /// <summary>Share of the map's height shown: on the whole screen (large) or in the corner square (small).</summary>
    public float m_largeZoom = 0.1f;
    public float m_smallZoom = 0.03f;
    public float m_minZoom = 0.01f;
    public float m_maxZoom = 1f;
    public float m_pinSizeSmall = 20f;
    public float m_pinSizeLarge = 32f;
    public float m_smallMapSize = 240f;
    /// <summary>The world point in the middle of the shown map: the player, or where the large map was moved.</summary>
    public Vector3 m_mapCenter;
    public List<SpriteData> m_icons = new List<SpriteData>();
    public List<PinData> m_pins = new List<PinData>();
    public bool[] m_explored;
    public bool[] m_exploredOthers;
    public Texture2D m_mapTexture;
    public Texture2D m_fogTexture;
    public RawImage m_mapImageSmall;
    public RawImage m_mapImageLarge;
    public RectTransform m_pinRoot;
    public RectTransform m_pinNameRoot;

    private GameObject m_canvas;
    private RectTransform m_offMapRoot;
    private Sprite m_checkedSprite;
    private static readonly Color FogColor = new Color(0.25f, 0.23f, 0.2f, 1f);
    private static readonly Color[] IconColors =
    {
        new Color(0.9f, 0.3f, 0.25f), new Color(0.95f, 0.75f, 0.2f), new Color(0.3f, 0.75f, 0.35f), new Color(0.3f, 0.55f, 0.95f),
        new Color(0.75f, 0.4f, 0.9f),
    };

    private void Awake()
    {
        instance = this;
        m_explored = new bool[m_textureSize * m_textureSize];
        m_exploredOthers = new bool[m_textureSize * m_textureSize];
        foreach (PinType t in Enum.GetValues(typeof(PinType)))
        {
            StubArt.Shape shape = t <= PinType.Icon4 || t == PinType.Player || t == PinType.Ping || t == PinType.None ? StubArt.Shape.Disc
                : t == PinType.Death ? StubArt.Shape.Cross : t == PinType.Bed || t == PinType.EventArea ? StubArt.Shape.Square : StubArt.Shape.Diamond;
            Color color = t <= PinType.Icon4 ? IconColors[(int)t] : StubArt.ColorOf(t.ToString());
            m_icons.Add(new SpriteData { m_name = t, m_icon = StubArt.Make("mapicon_" + t.ToString().ToLowerInvariant(), shape, color) });
        }
        m_checkedSprite = StubArt.Make("mapicon_checked", StubArt.Shape.Cross, new Color(0.85f, 0.2f, 0.15f));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Start()
    {
        int s = m_textureSize;
        m_mapTexture = new Texture2D(s, s, TextureFormat.RGBA32, false) { name = "Minimap_Map", wrapMode = TextureWrapMode.Clamp };
        m_fogTexture = new Texture2D(s, s, TextureFormat.RGBA32, false) { name = "Minimap_Fog", wrapMode = TextureWrapMode.Clamp };
        var map = new Color32[s * s];
        var fog = new Color32[s * s];
        WorldGenerator gen = WorldGenerator.instance;
        for (int y = 0; y < s; y++)
        for (int x = 0; x < s; x++)
        {
            int i = y * s + x;
            float wx = CellCenter(x), wz = CellCenter(y);
            Heightmap.Biome b = gen != null ? gen.GetBiome(wx, wz) : Heightmap.Biome.None;
            map[i] = b == Heightmap.Biome.Ocean || gen != null && gen.GetBiomeHeight(b, wx, wz, out _) < WorldGenerator.WaterLevel
                ? new Color(0.15f, 0.3f, 0.6f) : StubArt.ColorOf(b.ToString());
            fog[i] = m_explored[i] || m_exploredOthers[i] ? Color.clear : FogColor;
        }
        m_mapTexture.SetPixels32(map);
        m_mapTexture.Apply();
        m_fogTexture.SetPixels32(fog);
        m_fogTexture.Apply();

        m_canvas = new GameObject("Minimap_Canvas", typeof(Canvas));
        m_canvas.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceOverlay;
        var root = (RectTransform)m_canvas.transform;
        m_mapImageLarge = MapImage("map_large", root);
        Stretch((RectTransform)m_mapImageLarge.transform);
        m_mapImageSmall = MapImage("map_small", root);
        var small = (RectTransform)m_mapImageSmall.transform;
        small.anchorMin = small.anchorMax = small.pivot = Vector2.one;
        small.sizeDelta = new Vector2(m_smallMapSize, m_smallMapSize);
        small.anchoredPosition = new Vector2(-10f, -10f);
        m_pinRoot = Stretch((RectTransform)new GameObject("pins", typeof(RectTransform)).transform, root);
        m_pinNameRoot = Stretch((RectTransform)new GameObject("pin_names", typeof(RectTransform)).transform, root);
        // Pins and labels off the shown map wait in here, as a mask would hide them.
        m_offMapRoot = Stretch((RectTransform)new GameObject("off_map", typeof(RectTransform)).transform, root);
        m_offMapRoot.gameObject.SetActive(false);
        ApplyMode();
    }

    private RawImage MapImage(string name, RectTransform parent)
    {
        var go = new GameObject(name, typeof(RectTransform), typeof(RawImage));
        go.transform.SetParent(parent, false);
        var img = go.GetComponent<RawImage>();
        img.texture = m_mapTexture;
        img.material = new Material(Shader.Find("Minimap"));
        img.material.SetTexture("_FogTex", m_fogTexture);
        return img;
    }

    private static RectTransform Stretch(RectTransform rt, RectTransform parent = null)
    {
        if (parent != null) rt.SetParent(parent, false);
        rt.anchorMin = Vector2.zero;
        rt.anchorMax = Vector2.one;
        rt.sizeDelta = rt.anchoredPosition = Vector2.zero;
        return rt;
    }

    private void OnDestroy()
    {
        if (m_canvas != null) Destroy(m_canvas);
        if (instance == this) instance = null;
    }

    public static bool IsOpen() => instance != null && instance.m_mode == MapMode.Large;

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Update()
    {
        Player player = Player.m_localPlayer;
        if (player != null)
        {
            Explore(player.transform.position, m_exploreRadius);
            if (m_mode != MapMode.Large) m_mapCenter = player.transform.position;
        }
        if (ZInput.GetButtonDown("Map")) SetMapMode(m_mode == MapMode.Large ? MapMode.Small : MapMode.Large);
        if (m_mode == MapMode.Large)
        {
            if (Input.mouseScrollDelta.y != 0f) m_largeZoom = Mathf.Clamp(m_largeZoom * Mathf.Pow(0.8f, Input.mouseScrollDelta.y), m_minZoom, m_maxZoom);
            if (Input.GetMouseButtonDown(0)) OnMapLeftClick();
        }
        // The shown part of the map texture.
        RawImage img = m_mode == MapMode.Large ? m_mapImageLarge : m_mapImageSmall;
        if (img != null)
        {
            Rect area = MapArea();
            float zoom = Zoom, mapSize = m_textureSize * m_pixelSize;
            img.uvRect = new Rect(m_mapCenter.x / mapSize + 0.5f - zoom * area.width / area.height * 0.5f, m_mapCenter.z / mapSize + 0.5f - zoom * 0.5f,
                zoom * area.width / area.height, zoom);
        }
        UpdatePins();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetMapMode(MapMode mode)
    {
        if (mode == m_mode) return;
        if (mode == MapMode.Large && Player.m_localPlayer != null) m_mapCenter = Player.m_localPlayer.transform.position;
        m_mode = mode;
        ApplyMode();
    }

    private void ApplyMode()
    {
        if (m_canvas == null) return;
        m_mapImageLarge.gameObject.SetActive(m_mode == MapMode.Large);
        m_mapImageSmall.gameObject.SetActive(m_mode == MapMode.Small);
        m_pinRoot.gameObject.SetActive(m_mode != MapMode.None);
        m_pinNameRoot.gameObject.SetActive(m_mode != MapMode.None);
    }

    /// <summary>Opens the large map centred on the point.</summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ShowPointOnMap(Vector3 point)
    {
        SetMapMode(MapMode.Large);
        m_mapCenter = point;
    }

    /// <summary>
    /// ownerID and author are ignored here, so a pin never records who owns or placed it, unlike
    /// the game, which stores both on the pin.
    /// </summary>
    public PinData AddPin(Vector3 pos, PinType type, string name, bool save, bool isChecked, long ownerID = 0L, PlatformUserID author = default)
    {
        var pin = new PinData
        {
            m_name = name ?? "", m_type = type, m_pos = pos, m_save = save, m_checked = isChecked,
            m_icon = m_icons.Find(i => i.m_name == type)?.m_icon,
        };
        m_pins.Add(pin);
        return pin;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RemovePin(PinData pin)
    {
        if (pin == null) return;
        if (pin.m_uiElement != null) Destroy(pin.m_uiElement.gameObject);
        if (pin.m_NamePinData != null) Destroy(pin.m_NamePinData.PinNameGameObject);
        pin.m_uiElement = null;
        pin.m_NamePinData = null;
        m_pins.Remove(pin);
    }

    /// <summary>Gives every pin its UI and puts it where the shown map has the pin's point; pins off the map are hidden.</summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdatePins()
    {
        if (m_canvas == null) return;
        Rect area = MapArea();
        float size = m_mode == MapMode.Large ? m_pinSizeLarge : m_pinSizeSmall;
        foreach (PinData pin in m_pins)
        {
            if (pin.m_uiElement == null) CreatePinUi(pin);
            Vector2 sp = WorldToScreen(pin.m_pos);
            bool inside = area.Contains(sp);
            if (pin.m_uiElement.parent != (inside ? m_pinRoot : m_offMapRoot)) pin.m_uiElement.SetParent(inside ? m_pinRoot : m_offMapRoot, false);
            pin.m_uiElement.anchoredPosition = sp;
            pin.m_uiElement.sizeDelta = new Vector2(size, size);
            pin.m_iconElement.sprite = pin.m_icon;
            if (pin.m_checkedElement.activeSelf != pin.m_checked) pin.m_checkedElement.SetActive(pin.m_checked);
            PinNameData label = pin.m_NamePinData;
            label.PinNameText.text = pin.m_name;
            if (label.PinNameRectTransform.parent != (inside ? m_pinNameRoot : m_offMapRoot))
                label.PinNameRectTransform.SetParent(inside ? m_pinNameRoot : m_offMapRoot, false);
            label.PinNameRectTransform.anchoredPosition = sp - new Vector2(0f, size * 0.5f + 10f);
        }
    }

    private void CreatePinUi(PinData pin)
    {
        var go = new GameObject("pin", typeof(RectTransform), typeof(Image));
        var rt = (RectTransform)go.transform;
        rt.SetParent(m_pinRoot, false);
        rt.anchorMin = rt.anchorMax = Vector2.zero;
        pin.m_uiElement = rt;
        pin.m_iconElement = go.GetComponent<Image>();
        var mark = new GameObject("checked", typeof(RectTransform), typeof(Image));
        Stretch((RectTransform)mark.transform, rt);
        mark.GetComponent<Image>().sprite = m_checkedSprite;
        pin.m_checkedElement = mark;
        var label = new GameObject("name", typeof(RectTransform), typeof(Text));
        var lrt = (RectTransform)label.transform;
        lrt.SetParent(m_pinNameRoot, false);
        lrt.anchorMin = lrt.anchorMax = Vector2.zero;
        lrt.sizeDelta = new Vector2(200f, 20f);
        pin.m_NamePinData = new PinNameData(label);
    }

    /// <summary>Large map: checks or unchecks the pin under the mouse.</summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnMapLeftClick()
    {
        Vector3 p = ScreenToWorldPoint(Input.mousePosition);
        float radius = m_pinSizeLarge * 0.5f / PixelsPerMeter;
        PinData best = null;
        float bestD = radius * radius;
        foreach (PinData pin in m_pins)
        {
            if (pin.m_uiElement == null || !pin.m_uiElement.gameObject.activeInHierarchy) continue;
            float dx = pin.m_pos.x - p.x, dz = pin.m_pos.z - p.z;
            if (dx * dx + dz * dz <= bestD) { bestD = dx * dx + dz * dz; best = pin; }
        }
        if (best != null) best.m_checked = !best.m_checked;
    }

    /// <summary>Marks the cells within radius of the point explored and clears their fog; true when any was new.</summary>
    public bool Explore(Vector3 p, float radius)
    {
        int s = m_textureSize;
        int cx = Mathf.FloorToInt(p.x / m_pixelSize + s * 0.5f), cy = Mathf.FloorToInt(p.z / m_pixelSize + s * 0.5f);
        int r = Mathf.CeilToInt(radius / m_pixelSize);
        bool changed = false;
        for (int y = cy - r; y <= cy + r; y++)
        for (int x = cx - r; x <= cx + r; x++)
        {
            if (x < 0 || y < 0 || x >= s || y >= s || m_explored[y * s + x]) continue;
            float dx = CellCenter(x) - p.x, dz = CellCenter(y) - p.z;
            if (dx * dx + dz * dz > radius * radius && (x != cx || y != cy)) continue;
            m_explored[y * s + x] = true;
            if (m_fogTexture != null) m_fogTexture.SetPixel(x, y, Color.clear);
            changed = true;
        }
        if (changed && m_fogTexture != null) m_fogTexture.Apply();
        return changed;
    }

    /// <summary>The world point under a screen point (pixels, bottom-left origin) on the shown map.</summary>
    public Vector3 ScreenToWorldPoint(Vector3 screen)
    {
        Vector2 c = MapArea().center;
        float k = PixelsPerMeter;
        return new Vector3(m_mapCenter.x + (screen.x - c.x) / k, 0f, m_mapCenter.z + (screen.y - c.y) / k);
    }

    private Vector2 WorldToScreen(Vector3 p) => MapArea().center + new Vector2(p.x - m_mapCenter.x, p.z - m_mapCenter.z) * PixelsPerMeter;

    // Screen pixels (bottom-left origin) of the shown map: the corner square, or the whole screen.
    private Rect MapArea() => m_mode == MapMode.Small
        ? new Rect(Screen.width - 10f - m_smallMapSize, Screen.height - 10f - m_smallMapSize, m_smallMapSize, m_smallMapSize)
        : new Rect(0f, 0f, Screen.width, Screen.height);

    private float Zoom => m_mode == MapMode.Small ? m_smallZoom : m_largeZoom;
    private float PixelsPerMeter => MapArea().height / (m_textureSize * m_pixelSize * Zoom);
    private float CellCenter(int cell) => (cell + 0.5f - m_textureSize * 0.5f) * m_pixelSize;
}
