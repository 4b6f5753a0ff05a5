// Stand-in for UnityEngine's scene objects: Object, GameObject, Component, Transform, RectTransform, Behaviour,
// MonoBehaviour, Canvas, Camera, RectTransformUtility.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [Flags]
    public enum HideFlags { HideAndDontSave = 61 }

    public class Object
    {
        static int _nextId;
        readonly int _id = ++_nextId;
        internal bool destroyed;
        string _name = "";
        public virtual string name { get => _name; set => _name = value ?? ""; }
        public HideFlags hideFlags { get; set; }

        // Unity's null check: a destroyed object equals null.
        public static implicit operator bool(Object o) => o is not null && !o.destroyed;
        public static bool operator ==(Object a, Object b) => a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object x ? this == x : o == null && destroyed;
        public override int GetHashCode() => _id;
        public override string ToString() => $"{name} ({GetType().FullName})";

        // Destroy waits for the end of the current frame, as in Unity; DestroyImmediate does not.
        public static void Destroy(Object o) { if (o) StubEngine.pendingDestroy.Add(o); }
        public static void DestroyImmediate(Object o) { if (o) o.DestroyNow(); }
        internal virtual void DestroyNow() => destroyed = true;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool _active = true;

        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            bool rect = types.Any(t => typeof(RectTransform).IsAssignableFrom(t) || typeof(UI.Graphic).IsAssignableFrom(t) || t == typeof(Canvas));
            components.Add(rect ? new RectTransform() : new Transform());
            components[0].gameObject = this;
            foreach (var t in types) if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
        }

        public Transform transform => (Transform)components[0];
        public bool activeSelf => _active;
        public bool activeInHierarchy => _active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (_active == value) return;
            bool was = activeInHierarchy;
            _active = value;
            if (was != activeInHierarchy) transform.ActiveChanged(!was);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type t)
        {
            if (typeof(Transform).IsAssignableFrom(t))
            {
                if (t == typeof(RectTransform) && transform is not RectTransform) MakeRect();
                return transform;
            }
            if (typeof(UI.Graphic).IsAssignableFrom(t) || t == typeof(Canvas)) MakeRect();
            var c = (Component)Activator.CreateInstance(t);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour mb) StubEngine.Register(mb);
            return c;
        }

        // Unity swaps the Transform for a RectTransform when a UI component needs one.
        void MakeRect()
        {
            var old = transform;
            if (old is RectTransform) return;
            var rt = new RectTransform { gameObject = this };
            rt.localPosition = old.localPosition; rt.localScale = old.localScale;
            rt.children.AddRange(old.children);
            foreach (var ch in old.children) ch._parent = rt;
            if (old._parent != null) old._parent.children[old._parent.children.IndexOf(old)] = rt;
            rt._parent = old._parent;
            components[0] = rt;
            old.destroyed = true;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            void Walk(Transform t)
            {
                if (!includeInactive && !t.gameObject.activeInHierarchy) return;
                list.AddRange(t.gameObject.components.OfType<T>());
                foreach (var ch in t.children) Walk(ch);
            }
            Walk(transform);
            return list.ToArray();
        }
        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
                if (t.gameObject.activeInHierarchy && t.gameObject.GetComponent<T>() is T c && c != null) return c;
            return default;
        }

        internal override void DestroyNow()
        {
            if (destroyed) return;
            if (activeInHierarchy) transform.ActiveChanged(false);
            foreach (var ch in transform.children.ToArray()) ch.gameObject.DestroyNow();
            foreach (var c in components.Skip(1).ToArray()) c.DestroyNow();
            transform._parent?.children.Remove(transform);
            destroyed = transform.destroyed = true;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject != null ? gameObject.name : base.name; set { if (gameObject != null) gameObject.name = value; else base.name = value; } }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();
        internal override void DestroyNow()
        {
            if (destroyed || this is Transform) return;   // a Transform goes only with its GameObject
            if (this is MonoBehaviour mb) StubEngine.Unregister(mb);
            gameObject.components.Remove(this);
            destroyed = true;
        }
    }

    public class Transform : Component
    {
        internal Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 _localPosition;
        public virtual Vector3 localPosition { get => _localPosition; set => _localPosition = value; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Transform parent => _parent;
        public int childCount => children.Count;

        public Vector3 position
        {
            get => _parent == null ? localPosition : _parent.TransformPoint(localPosition);
            set => localPosition = _parent == null ? value : _parent.InverseTransformPoint(value);
        }

        /// <summary>
        /// Only scale and position are applied here; Unity's TransformPoint also applies the
        /// transform's rotation, which this stub does not model.
        /// </summary>
        public Vector3 TransformPoint(Vector3 p)
        {
            p = Vector3.Scale(p, localScale) + localPosition;
            return _parent == null ? p : _parent.TransformPoint(p);
        }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            if (_parent != null) p = _parent.InverseTransformPoint(p);
            p -= localPosition;
            return new Vector3(localScale.x != 0 ? p.x / localScale.x : 0, localScale.y != 0 ? p.y / localScale.y : 0, localScale.z != 0 ? p.z / localScale.z : 0);
        }

        /// <summary>
        /// With worldPositionStays only the world position is kept in this stub; Unity also adjusts
        /// rotation and scale so that they stay the same in world space.
        /// </summary>
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == _parent) return;
            for (var t = p; t != null; t = t._parent) if (t == this) return;
            Vector3 world = position;
            bool was = gameObject.activeInHierarchy;
            _parent?.children.Remove(this);
            _parent = p;
            p?.children.Add(this);
            if (worldPositionStays) position = world;
            if (was != gameObject.activeInHierarchy) ActiveChanged(!was);
        }

        public void SetAsFirstSibling() => SetSiblingIndex(0);
        public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);
        public void SetSiblingIndex(int i)
        {
            // On a root transform this stub does nothing, whereas Unity reorders the scene's root
            // objects.
            if (_parent == null) return;
            _parent.children.Remove(this);
            _parent.children.Insert(Mathf.Clamp(i, 0, _parent.children.Count), this);
        }

        // Direct child by name, or a path "a/b".
        public Transform Find(string path)
        {
            var t = this;
            foreach (var part in path.Split('/'))
                if ((t = t.children.FirstOrDefault(c => c.name == part)) == null) return null;
            return t;
        }

        internal void ActiveChanged(bool nowActive)
        {
            foreach (var c in gameObject.components.ToArray())
                if (c is MonoBehaviour mb) StubEngine.ActiveChanged(mb, nowActive);
            foreach (var ch in children.ToArray())
                if (ch.gameObject.activeSelf) ch.ActiveChanged(nowActive);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
        public Vector2 anchoredPosition { get; set; }
        float _z;

        // A root overlay canvas spans the screen, as Unity drives it.
        bool ScreenCanvas => _parent == null && gameObject?.GetComponent<Canvas>() is Canvas c && c.renderMode != RenderMode.WorldSpace;
        Rect ParentRect => _parent is RectTransform p ? p.rect : new Rect(0, 0, 0, 0);

        Vector2 AnchorPoint
        {
            get
            {
                var pr = ParentRect;
                var a = anchorMin + Vector2.Scale(anchorMax - anchorMin, pivot);
                return pr.position + Vector2.Scale(pr.size, a);
            }
        }

        public Rect rect
        {
            get
            {
                var size = ScreenCanvas ? new Vector2(Screen.width, Screen.height) : Vector2.Scale(ParentRect.size, anchorMax - anchorMin) + sizeDelta;
                return new Rect(-pivot.x * size.x, -pivot.y * size.y, size.x, size.y);
            }
        }

        public override Vector3 localPosition
        {
            get
            {
                if (ScreenCanvas) return new Vector3(Screen.width * pivot.x, Screen.height * pivot.y, 0);
                var p = AnchorPoint + anchoredPosition;
                return new Vector3(p.x, p.y, _z);
            }
            set { anchoredPosition = (Vector2)value - AnchorPoint; _z = value.z; }
        }

        public Vector2 offsetMin
        {
            get => anchoredPosition - Vector2.Scale(sizeDelta, pivot);
            set { var d = value - offsetMin; sizeDelta -= d; anchoredPosition += Vector2.Scale(d, Vector2.one - pivot); }
        }
        public Vector2 offsetMax
        {
            get => anchoredPosition + Vector2.Scale(sizeDelta, Vector2.one - pivot);
            set { var d = value - offsetMax; sizeDelta += d; anchoredPosition += Vector2.Scale(d, pivot); }
        }

        public void GetWorldCorners(Vector3[] c)
        {
            var r = rect;
            c[0] = new Vector3(r.xMin, r.yMin); c[1] = new Vector3(r.xMin, r.yMax); c[2] = new Vector3(r.xMax, r.yMax); c[3] = new Vector3(r.xMax, r.yMin);
            for (int i = 0; i < 4; i++) c[i] = TransformPoint(c[i]);
        }
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        public bool enabled
        {
            get => _enabled;
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (this is MonoBehaviour mb && gameObject.activeInHierarchy) StubEngine.ActiveChanged(mb, value);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal int serial, addedFrame;
        internal bool awoken, started, onEnableCalled;
    }

    public enum RenderMode { ScreenSpaceOverlay, WorldSpace }

    public sealed class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }
        /// <summary>
        /// worldCamera has no setter in this stub and always reads null; in Unity it can be
        /// assigned.
        /// </summary>
        public Camera worldCamera { get; }
        public Canvas rootCanvas
        {
            get
            {
                Canvas top = this;
                for (var t = transform.parent; t != null; t = t.parent)
                    if (t.gameObject.GetComponent<Canvas>() is Canvas c) top = c;
                return top;
            }
        }
    }

    public sealed class Camera : Behaviour
    {
        /// <summary>
        /// Fixed at 5, Unity's default, with no setter; in Unity orthographicSize can be assigned.
        /// </summary>
        public float orthographicSize { get; } = 5f;
        // Orthographic view along +z from the camera's position: orthographicSize is half the screen height in world units.
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var d = p - transform.position;
            float k = Screen.height / 2f / orthographicSize;
            return new Vector3(Screen.width / 2f + d.x * k, Screen.height / 2f + d.y * k, d.z);
        }
    }

    public static class RectTransformUtility
    {
        // A null camera means a screen-space overlay canvas, whose world space is screen pixels.
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 world) => cam == null ? (Vector2)world : (Vector2)cam.WorldToScreenPoint(world);
    }
}
