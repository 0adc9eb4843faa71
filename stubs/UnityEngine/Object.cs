// Stand-in for UnityEngine's object model (Object, GameObject, Component, Transform, Behaviour,
// MonoBehaviour): a plain hierarchy with the MonoBehaviour life cycle, driven by Host's frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        private string _name;

        public virtual string name { get { return _name; } set { _name = value; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object other)
        {
            if (other == null) return IsNull(this);
            return ReferenceEquals(this, other);
        }
        public override int GetHashCode() { return base.GetHashCode(); }
        /// <summary>
        /// Writes the bare type name, unlike Unity, which writes the full name such as
        /// UnityEngine.GameObject.
        /// </summary>
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            Host.Schedule(t, false, () => DestroyImmediate(obj));
        }
        public static void DestroyImmediate(Object obj)
        {
            if (IsNull(obj)) return;
            var go = obj as GameObject;
            if (go != null) { go.DestroyTree(); return; }
            var c = obj as Component;
            // A Transform is removed like any other component here, unlike Unity, which refuses to
            // destroy a Transform and logs an error.
            if (c != null) c.gameObject.RemoveComponent(c);
            else obj.destroyed = true;
        }
        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.sceneName = null;
        }
        public static T FindObjectOfType<T>() where T : class { return FindObjectsOfType<T>().FirstOrDefault(); }
        public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
        public static T[] FindObjectsOfType<T>() where T : class { return FindObjectsOfType(typeof(T)).OfType<T>().ToArray(); }
        /// <summary>
        /// Only components are searched, so asking for GameObject gives an empty array here, unlike
        /// Unity, which returns the active GameObjects.
        /// </summary>
        public static Object[] FindObjectsOfType(Type type)
        {
            return GameObject.All.Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components).Where(c => type.IsInstanceOfType(c)).Cast<Object>().ToArray();
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Clone(original, parent); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var copy = Instantiate(original);
            var t = copy is GameObject g ? g.transform : ((Component)(object)copy).transform;
            t.position = position;
            t.rotation = rotation;
            return copy;
        }

        // Copies a GameObject tree with its components' serialized fields, as Unity does; references
        // into the copied tree are pointed at the copies.
        static Object Clone(Object original, Transform parent)
        {
            // Any Object that is neither a GameObject nor a Component throws an
            // InvalidCastException here, unlike Unity, which clones such objects too.
            var srcGo = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var pending = new List<Component>();
            CopyTree(srcGo, parent, map, pending);
            foreach (var c in pending) RemapFields(c, map);
            foreach (var c in pending) c.gameObject.Awaken(c);
            return map[original];
        }

        static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<Component> pending)
        {
            var rect = src.transform as RectTransform;
            // The copy keeps the source name, unlike Unity, which appends (Clone) to the name of
            // the copied root.
            var go = rect == null ? new GameObject(src.name) : new GameObject(src.name, typeof(RectTransform));
            go.tag = src.tag;
            go.layer = src.layer;
            if (rect != null)
                foreach (var f in typeof(RectTransform).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                    f.SetValue(go.transform, f.GetValue(rect));
            go.SetActiveSilently(src.activeSelf);
            map[src] = go;
            map[src.transform] = go.transform;
            go.transform.SetParent(parent, false);
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            go.transform.localScale = src.transform.localScale;
            foreach (var c in src.components)
            {
                if (c is Transform) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType());
                foreach (var f in SerializedFields(c.GetType())) f.SetValue(copy, CopyValue(f.GetValue(c)));
                if (c is Behaviour b) ((Behaviour)copy).SetEnabledSilently(b.enabled);
                go.Attach(copy, false);
                map[c] = copy;
                pending.Add(copy);
            }
            foreach (var child in src.transform.children.ToList())
                CopyTree(child.gameObject, go.transform, map, pending);
            return go;
        }

        static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        // Serialized values are copied as Unity copies them: arrays, lists and [Serializable]
        // objects anew; references to engine objects as they are (remapped afterwards).
        static object CopyValue(object v)
        {
            if (v == null || v is Object || v is string || v.GetType().IsValueType) return v;
            if (v is Array a)
            {
                var copy = (Array)a.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(CopyValue(copy.GetValue(i)), i);
                return copy;
            }
            if (v is IList l && v.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(v.GetType());
                foreach (var e in l) copy.Add(CopyValue(e));
                return copy;
            }
            // A [Serializable] object is copied shallowly, so arrays, lists and nested objects
            // inside it stay shared with the original, and engine references inside it are not
            // remapped, unlike Unity, whose serialization copies them deeply and remaps them.
            return v.GetType().IsSerializable ? memberwiseClone.Invoke(v, null) : v;
        }

        internal static IEnumerable<FieldInfo> SerializedFields(Type t)
        {
            for (; t != null && t != typeof(Component) && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsNotSerialized && !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)))
                        yield return f;
        }

        static void RemapFields(Component c, Dictionary<Object, Object> map)
        {
            foreach (var f in SerializedFields(c.GetType()))
            {
                var v = f.GetValue(c);
                if (v is Object o && !ReferenceEquals(o, null) && map.TryGetValue(o, out var m)) f.SetValue(c, m);
                else if (v is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
                {
                    var copy = (Array)a.Clone();
                    for (int i = 0; i < copy.Length; i++)
                        if (copy.GetValue(i) is Object e && map.TryGetValue(e, out var me)) copy.SetValue(me, i);
                    f.SetValue(c, copy);
                }
                else if (v is IList l && f.FieldType.IsGenericType && typeof(Object).IsAssignableFrom(f.FieldType.GetGenericArguments()[0]))
                {
                    var copy = (IList)Activator.CreateInstance(f.FieldType);
                    foreach (var e in l) copy.Add(e is Object oe && map.TryGetValue(oe, out var me) ? me : e);
                    f.SetValue(c, copy);
                }
            }
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> All = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal string sceneName;
        private bool _active = true;
        private Transform _transform;

        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            sceneName = SceneManager.LoadingSceneName;
            All.Add(this);
            _transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            Attach(_transform, false);
            foreach (var t in components.Where(t => t != typeof(RectTransform))) AddComponent(t);
        }

        public Transform transform { get { return _transform; } }
        public GameObject gameObject { get { return this; } }
        public Scene scene { get { return new Scene(transform.root.gameObject.sceneName); } }
        public bool activeSelf { get { return _active; } }
        public bool activeInHierarchy
        {
            get { return !destroyed && _active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (_active == value) return;
            bool was = activeInHierarchy;
            _active = value;
            if (was != activeInHierarchy) transform.ActivationChanged(!was);
        }
        internal void SetActiveSilently(bool value) { _active = value; }

        public bool CompareTag(string t) { return tag == t; }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            if (type == typeof(Transform) || type == typeof(RectTransform))
            {
                if (type == typeof(RectTransform) && !(transform is RectTransform)) ReplaceTransform(new RectTransform());
                return transform;
            }
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
            var c = (Component)Activator.CreateInstance(type);
            Attach(c, true);
            return c;
        }

        void ReplaceTransform(Transform t)
        {
            var old = _transform;
            t.CopyFrom(old);
            components[components.IndexOf(old)] = t;
            t.gameObject = this;
            _transform = t;
            old.destroyed = true;
        }

        internal void Attach(Component c, bool awaken)
        {
            c.gameObject = this;
            c.name = name;
            components.Add(c);
            if (awaken) Awaken(c);
        }

        internal void Awaken(Component c)
        {
            var mb = c as MonoBehaviour;
            if (mb == null || mb.awoken || !activeInHierarchy || SceneManager.Building) return;
            mb.RunAwake();
            if (mb.enabled) mb.RunEnable();
        }

        internal void RemoveComponent(Component c)
        {
            if (c.destroyed) return;
            var mb = c as MonoBehaviour;
            if (mb != null)
            {
                if (mb.isActiveAndEnabled && mb.awoken) mb.RunDisable();
                if (mb.awoken) Host.Call(mb, "OnDestroy");
                mb.StopAllCoroutines();
            }
            c.destroyed = true;
            components.Remove(c);
        }

        internal void DestroyTree()
        {
            if (destroyed) return;
            if (activeInHierarchy) transform.ActivationChanged(false);
            foreach (var child in transform.children.ToList()) child.gameObject.DestroyTree();
            foreach (var c in components.ToList())
            {
                if (c is MonoBehaviour mb && mb.awoken) Host.Call(mb, "OnDestroy");
                c.destroyed = true;
            }
            if (transform.parent != null) transform.parent.children.Remove(transform);
            destroyed = true;
            All.Remove(this);
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
        public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
        public T GetComponentInChildren<T>(bool includeInactive = false) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            if (!includeInactive && !activeInHierarchy) return new T[0];
            return components.OfType<T>()
                .Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>(includeInactive))).ToArray();
        }
        public T GetComponentInParent<T>() { return GetComponentsInParent<T>().FirstOrDefault(); }
        public T[] GetComponentsInParent<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            for (var t = transform; t != null; t = t.parent)
                if (includeInactive || t.gameObject.activeInHierarchy) list.AddRange(t.gameObject.components.OfType<T>());
            return list.ToArray();
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (var mb in components.OfType<MonoBehaviour>().ToList())
                received |= Host.Call(mb, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name)
        {
            var path = name.TrimStart('/').Split('/');
            foreach (var root in All.Where(g => g.transform.parent == null && g.activeInHierarchy).ToList())
            {
                if (path.Length == 1)
                {
                    var hit = root.transform.Descendants().FirstOrDefault(t => t.name == name && t.gameObject.activeInHierarchy);
                    if (hit != null) return hit.gameObject;
                }
                else if (root.name == path[0])
                {
                    var hit = root.transform.Find(string.Join("/", path.Skip(1)));
                    if (hit != null && hit.gameObject.activeInHierarchy) return hit.gameObject;
                }
            }
            return null;
        }
    }

    public class Component : Object
    {
        private GameObject _gameObject;
        public GameObject gameObject { get { return _gameObject; } internal set { _gameObject = value; } }
        public Transform transform { get { return _gameObject.transform; } }
        public override string name { get { return _gameObject != null ? _gameObject.name : base.name; } set { if (_gameObject != null) _gameObject.name = value; else base.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public bool CompareTag(string t) { return gameObject.CompareTag(t); }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
        public T[] GetComponentsInParent<T>(bool includeInactive = false) { return gameObject.GetComponentsInParent<T>(includeInactive); }
        public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { gameObject.SendMessage(methodName, value, options); }
    }

    public class Behaviour : Component
    {
        private bool _enabled = true;
        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                var mb = this as MonoBehaviour;
                if (mb == null || !mb.awoken || !gameObject.activeInHierarchy) return;
                if (value) mb.RunEnable(); else mb.RunDisable();
            }
        }
        internal void SetEnabledSilently(bool value) { _enabled = value; }
        public bool isActiveAndEnabled { get { return _enabled && gameObject != null && gameObject.activeInHierarchy; } }
    }

    public class Coroutine : YieldInstruction
    {
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal MonoBehaviour owner;
        internal bool done;
        internal object waitingFor;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        internal void RunAwake()
        {
            if (awoken) return;
            awoken = true;
            Host.Register(this);
            Host.Call(this, "Awake");
        }
        internal void RunEnable() { Host.Call(this, "OnEnable"); }
        internal void RunDisable() { Host.Call(this, "OnDisable"); }

        public Coroutine StartCoroutine(string methodName)
        {
            var m = Host.FindMethod(GetType(), methodName, 0);
            return StartCoroutine((IEnumerator)m.Invoke(this, null));
        }
        /// <summary>
        /// The coroutine starts even when the GameObject is inactive, unlike Unity, which logs an
        /// error and does not start it.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine { owner = this };
            co.stack.Push(routine);
            coroutines.Add(co);
            Host.Step(co);
            return co;
        }
        public void StopAllCoroutines() { foreach (var c in coroutines.ToList()) Stop(c); }
        void Stop(Coroutine c) { c.done = true; coroutines.Remove(c); }

        public void Invoke(string methodName, float time) { Host.Schedule(time, true, () => Host.Call(this, methodName), this); }

        public static void print(object message) { Debug.Log(message); }
    }
}
