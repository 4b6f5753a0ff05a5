// Stand-in for Unity's player loop and OS input: StubEngine drives frames (Start/Update/LateUpdate/OnGUI) and feeds
// queued keyboard and mouse input to Input and to IMGUI Events; also Time, Screen, Input, KeyCode.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public static class Screen
    {
        /// <summary>
        /// The screen is fixed at 1920 by 1080 in this stub, unlike Unity, where Screen.width and
        /// Screen.height follow the real window or display.
        /// </summary>
        public static int width => 1920;
        public static int height => 1080;
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        // Bottom-left origin, as in Unity.
        public static Vector3 mousePosition { get; internal set; }
        public static Vector2 mouseScrollDelta { get; internal set; }
        public static bool GetKey(KeyCode k) => held.Contains(k);
        public static bool GetKeyDown(KeyCode k) => down.Contains(k);
        public static bool GetMouseButton(int b) => held.Contains(KeyCode.Mouse0 + b);
        public static bool GetMouseButtonDown(int b) => down.Contains(KeyCode.Mouse0 + b);
        public static bool GetMouseButtonUp(int b) => up.Contains(KeyCode.Mouse0 + b);
        internal static void Press(KeyCode k) { if (held.Add(k)) down.Add(k); }
        internal static void Release(KeyCode k) { if (held.Remove(k)) up.Add(k); }
    }

    public static class StubEngine
    {
        static readonly List<MonoBehaviour> _all = new List<MonoBehaviour>();
        static int _serial;
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly List<(int frame, Action act)> _queue = new List<(int, Action)>();
        static readonly List<Event> _events = new List<Event>();
        static readonly string[] Names = { "Awake", "OnEnable", "Start", "Update", "LateUpdate", "OnGUI", "OnDisable", "OnDestroy" };
        const int Awake = 0, OnEnable = 1, Start = 2, Update = 3, LateUpdate = 4, OnGUI = 5, OnDisable = 6, OnDestroy = 7;
        static readonly Dictionary<Type, MethodInfo[]> _methods = new Dictionary<Type, MethodInfo[]>();

        public static IEnumerable<MonoBehaviour> Behaviours => _all.Where(b => b).ToList();

        static MethodInfo[] Methods(Type t)
        {
            if (_methods.TryGetValue(t, out var m)) return m;
            m = new MethodInfo[Names.Length];
            for (var c = t; c != null && c != typeof(MonoBehaviour); c = c.BaseType)
                for (int i = 0; i < Names.Length; i++)
                    m[i] ??= c.GetMethod(Names[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            return _methods[t] = m;
        }

        // Like Unity, an exception in one script is logged and the loop goes on.
        static void Call(MonoBehaviour b, int which)
        {
            var mi = Methods(b.GetType())[which];
            if (mi == null) return;
            try { mi.Invoke(b, null); }
            catch (TargetInvocationException e) { System.Console.Error.WriteLine(e.InnerException); }
        }

        internal static void Register(MonoBehaviour b)
        {
            b.serial = ++_serial;
            b.addedFrame = Time.frameCount;
            _all.Add(b);
            if (b.gameObject.activeInHierarchy) ActiveChanged(b, true);
        }

        internal static void Unregister(MonoBehaviour b)
        {
            if (b.onEnableCalled) { b.onEnableCalled = false; Call(b, OnDisable); }
            if (b.awoken) Call(b, OnDestroy);
            _all.Remove(b);
        }

        // Awake on first activation, then OnEnable / OnDisable as the behaviour becomes live or stops being live.
        internal static void ActiveChanged(MonoBehaviour b, bool on)
        {
            if (on && b.gameObject.activeInHierarchy)
            {
                if (!b.awoken) { b.awoken = true; Call(b, Awake); }
                if (b.enabled && !b.onEnableCalled && b) { b.onEnableCalled = true; Call(b, OnEnable); }
            }
            else if (!on && b.onEnableCalled) { b.onEnableCalled = false; Call(b, OnDisable); }
        }

        static void ProcessDestroys()
        {
            while (pendingDestroy.Count > 0)
            {
                var o = pendingDestroy[0];
                pendingDestroy.RemoveAt(0);
                if (o) o.DestroyNow();
            }
        }

        static bool Live(MonoBehaviour b) => b && b.enabled && b.awoken && b.gameObject.activeInHierarchy && b.addedFrame < Time.frameCount;

        public static void Frame(float dt = 1f / 30)
        {
            Time.frameCount++;
            // Time.time and Time.unscaledTime always advance by the same step here, since the stub
            // has no time scale, unlike Unity, where Time.time is scaled by Time.timeScale.
            Time.time += dt;
            Time.unscaledTime += dt;
            Input.down.Clear();
            Input.up.Clear();
            Input.mouseScrollDelta = Vector2.zero;
            _events.Clear();
            var due = _queue.Where(q => q.frame <= Time.frameCount).ToList();
            _queue.RemoveAll(q => q.frame <= Time.frameCount);
            foreach (var q in due) q.act();
            ProcessDestroys();

            var live = _all.ToList();
            foreach (var b in live) if (Live(b) && !b.started) { b.started = true; Call(b, Start); }
            foreach (var b in live) if (Live(b) && b.started) Call(b, Update);
            foreach (var b in live) if (Live(b) && b.started) Call(b, LateUpdate);
            ProcessDestroys();

            var passes = new List<Event> { new Event(EventType.Layout) };
            passes.AddRange(_events);
            passes.Add(new Event(EventType.Repaint));
            var gui = live.Where(b => Methods(b.GetType())[OnGUI] != null).ToList();
            foreach (var e in passes)
            {
                if (e.type == EventType.Repaint) GUI.Drawn.Clear();
                GUIUtility.BeginPass(e);
                foreach (var b in gui)
                {
                    if (!Live(b) || !b.started) continue;
                    GUIUtility.BeginBehaviour(b.serial);
                    Call(b, OnGUI);
                    if (e.type == EventType.Used) break;
                }
                GUIUtility.EndPass(e);
            }
            Event.current = null;   // as in Unity, there is no current event outside OnGUI
            ProcessDestroys();
        }

        static int Next => Time.frameCount + 1;
        static void At(int frame, Action a) => _queue.Add((frame, a));
        static void Post(Event e) => _events.Add(e);
        static Vector2 Mouse => new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
        static void SetMouse(float x, float y) => Input.mousePosition = new Vector3(x, Screen.height - y, 0);

        public static void PressKey(KeyCode k, char ch = '\0')
        {
            At(Next, () => { Input.Press(k); Post(new Event(EventType.KeyDown, Mouse) { keyCode = k, character = ch }); });
            At(Next + 1, () => { Input.Release(k); Post(new Event(EventType.KeyUp, Mouse) { keyCode = k }); });
        }

        // One KeyDown event per character; Input's key state is left alone.
        public static void TypeText(string s) => At(Next, () =>
        {
            foreach (char c in s)
            {
                var k = c switch
                {
                    >= 'a' and <= 'z' => KeyCode.A + (c - 'a'), >= 'A' and <= 'Z' => KeyCode.A + (c - 'A'), >= '0' and <= '9' => KeyCode.Alpha0 + (c - '0'),
                    ' ' => KeyCode.Space, '\n' or '\r' => KeyCode.Return, '\b' => KeyCode.Backspace, '\t' => KeyCode.Tab, _ => KeyCode.None,
                };
                Post(new Event(EventType.KeyDown, Mouse) { keyCode = k, character = c == '\b' ? '\0' : c == '\r' ? '\n' : c });
            }
        });

        public static void MouseMove(float x, float y) => At(Next, () =>
        {
            var from = Mouse;
            SetMouse(x, y);
            bool drag = Enumerable.Range(0, 7).Any(Input.GetMouseButton);
            Post(new Event(drag ? EventType.MouseDrag : EventType.MouseMove, Mouse) { delta = Mouse - from, button = drag ? Enumerable.Range(0, 7).First(Input.GetMouseButton) : 0 });
        });

        public static void MouseDown(int button, float x, float y) => At(Next, () => MouseEdge(button, x, y, true));
        public static void MouseUp(int button, float x, float y) => At(Next, () => MouseEdge(button, x, y, false));
        public static void Click(int button, float x, float y)
        {
            At(Next, () => MouseEdge(button, x, y, true));
            At(Next + 1, () => MouseEdge(button, x, y, false));
        }

        static void MouseEdge(int button, float x, float y, bool press)
        {
            SetMouse(x, y);
            if (press) Input.Press(KeyCode.Mouse0 + button); else Input.Release(KeyCode.Mouse0 + button);
            Post(new Event(press ? EventType.MouseDown : EventType.MouseUp, Mouse) { button = button });
        }

        // delta > 0 scrolls down (Event.delta.y); Input.mouseScrollDelta.y has the opposite sign, as in Unity.
        public static void Scroll(float x, float y, float delta) => At(Next, () =>
        {
            SetMouse(x, y);
            Input.mouseScrollDelta = new Vector2(0, -delta);
            Post(new Event(EventType.ScrollWheel, Mouse) { delta = new Vector2(0, delta) });
        });
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32, Exclaim = 33, DoubleQuote = 34, Hash = 35,
        Dollar = 36, Percent = 37, Ampersand = 38, Quote = 39, LeftParen = 40, RightParen = 41, Asterisk = 42, Plus = 43, Comma = 44, Minus = 45,
        Period = 46, Slash = 47, Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9, Colon = 58, Semicolon = 59,
        Less = 60, Equals = 61, Greater = 62, Question = 63, At = 64, LeftBracket = 91, Backslash = 92, RightBracket = 93, Caret = 94,
        Underscore = 95, BackQuote = 96, A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        LeftCurlyBracket = 123, Pipe = 124, RightCurlyBracket = 125, Tilde = 126, Delete = 127,
        Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9, KeypadPeriod = 266, KeypadDivide = 267,
        KeypadMultiply = 268, KeypadMinus = 269, KeypadPlus = 270, KeypadEnter = 271, KeypadEquals = 272, UpArrow = 273, DownArrow = 274,
        RightArrow = 275, LeftArrow = 276, Insert = 277, Home = 278, End = 279, PageUp = 280, PageDown = 281,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12, F13, F14, F15,
        Numlock = 300, CapsLock = 301, ScrollLock = 302, RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306,
        RightAlt = 307, LeftAlt = 308, RightCommand = 309, RightApple = 309, LeftCommand = 310, LeftApple = 310, LeftWindows = 311,
        RightWindows = 312, AltGr = 313, Help = 315, Print = 316, SysReq = 317, Break = 318, Menu = 319,
        Mouse0 = 323, Mouse1, Mouse2, Mouse3, Mouse4, Mouse5, Mouse6,
        JoystickButton0 = 330, JoystickButton1, JoystickButton2, JoystickButton3, JoystickButton4, JoystickButton5, JoystickButton6,
        JoystickButton7, JoystickButton8, JoystickButton9, JoystickButton10, JoystickButton11, JoystickButton12, JoystickButton13,
        JoystickButton14, JoystickButton15, JoystickButton16, JoystickButton17, JoystickButton18, JoystickButton19,
    }
}
