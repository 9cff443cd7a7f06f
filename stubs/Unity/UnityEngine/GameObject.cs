// Stand-in for Unity's GameObject, Component and Behaviour: components, activity, hierarchy searches, SendMessage.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;
        internal bool isTemplate;
        // Its structure comes from an unwritten prefab or scene: missing parts are made blank on demand.
        internal bool placeholder;
        Transform transformValue;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, true) { }

        public GameObject(string name, params Type[] components) : this(name, true)
        {
            foreach (var t in components) AddComponent(t);
        }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            // Every object gets a RectTransform here; in Unity a new GameObject gets a plain
            // Transform.
            transformValue = new RectTransform();
            AttachRaw(transformValue);
            if (inScene) Host.roots.Add(this);
            else isTemplate = true;
        }

        public Transform transform { get { return transformValue; } }

        public GameObject gameObject { get { return this; } }

        public int layer { get; set; }

        public string tag { get; set; } = "Untagged";

        public bool activeSelf { get { return activeSelfValue; } }

        public bool activeInHierarchy
        {
            get { return activeSelfValue && (transformValue.parentValue == null || transformValue.parentValue.gameObject.activeInHierarchy); }
        }

        // True when the object is in the scene (not under a loaded prefab template) and active there.
        internal bool IsLive
        {
            get
            {
                if (destroyed) return false;
                var t = transformValue;
                while (true)
                {
                    if (!t.gameObject.activeSelfValue) return false;
                    if (t.parentValue == null) return !t.gameObject.isTemplate;
                    t = t.parentValue;
                }
            }
        }

        public void SetActive(bool value)
        {
            if (destroyed || activeSelfValue == value) return;
            bool was = IsLive;
            activeSelfValue = value;
            Host.ActivityChanged(this, was);
        }

        internal void AttachRaw(Component c)
        {
            c.gameObjectValue = this;
            components.Add(c);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type componentType)
        {
            if (typeof(Transform).IsAssignableFrom(componentType)) return transformValue;
            var c = (Component)Cloner.Construct(componentType);
            AttachRaw(c);
            Placeholders.Fill(c, 0);
            Host.Added(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (var c in components)
                if (!c.destroyed && c is T t) return t;
            return OnDemand(typeof(T)) is T d ? d : default(T);
        }

        public Component GetComponent(Type type) { return Existing(type) ?? OnDemand(type); }

        internal Component Existing(Type type)
        {
            foreach (var c in components)
                if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }

        // A placeholder lacks the engine components its unwritten prefab would carry: one is added blank when asked
        // for. Game components (and abstract engine types) stay absent.
        Component OnDemand(Type type)
        {
            if (!placeholder || destroyed || type.IsAbstract || !typeof(Component).IsAssignableFrom(type) || type.Assembly != typeof(Component).Assembly) return null;
            var added = AddComponent(type);
            // The unwritten prefab's image or sprite renderer shows its art: a blank sprite named after the object.
            if (added is UI.Image image && image.sprite == null) image.sprite = new Sprite { name = name };
            if (added is SpriteRenderer renderer) renderer.sprite = new Sprite { name = name };
            return added;
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (var c in components)
                if (!c.destroyed && c is T t) list.Add(t);
            return list.ToArray();
        }

        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            var all = new List<T>();
            Collect(this, includeInactive, all, true);
            return all.Count > 0 ? all[0] : OnDemand(typeof(T)) is T d ? d : default(T);
        }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var all = new List<T>();
            Collect(this, includeInactive, all, false);
            return all.ToArray();
        }

        public T GetComponentInParent<T>()
        {
            for (var t = transformValue; t != null; t = t.parentValue)
            {
                if (!t.gameObject.activeInHierarchy) continue;
                if (t.gameObject.Existing(typeof(T)) is T c) return c;
            }
            return default(T);
        }

        static bool Collect<T>(GameObject go, bool includeInactive, List<T> all, bool firstOnly)
        {
            if (go.destroyed || (!includeInactive && !go.activeSelfValue)) return false;
            foreach (var c in go.components)
                if (!c.destroyed && c is T t)
                {
                    all.Add(t);
                    if (firstOnly) return true;
                }
            foreach (var child in go.transformValue.children.ToArray())
                if (Collect(child.gameObject, includeInactive, all, firstOnly) && firstOnly) return true;
            return false;
        }

        public static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                var parts = name.TrimStart('/').Split(new[] { '/' }, 2);
                foreach (var root in Host.roots.ToArray())
                    if (root.name == parts[0] && root.IsLive)
                    {
                        var t = parts.Length > 1 ? root.transform.Find(parts[1]) : root.transform;
                        if (t != null && t.gameObject.IsLive) return t.gameObject;
                    }
                return null;
            }
            foreach (var go in Host.AllSceneObjects())
                if (go.name == name && go.IsLive) return go;
            return null;
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }

        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (var c in components.ToArray())
            {
                if (!(c is MonoBehaviour) || c.destroyed) continue;
                for (var type = c.GetType(); type != null && type != typeof(MonoBehaviour); type = type.BaseType)
                {
                    MethodInfo m = null;
                    foreach (var cand in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (cand.Name == methodName && cand.GetParameters().Length <= 1) { m = cand; break; }
                    if (m == null) continue;
                    received = true;
                    Host.Call(c, m, m.GetParameters().Length == 0 ? null : new[] { value });
                    break;
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Component : Object
    {
        internal GameObject gameObjectValue;

        public GameObject gameObject { get { return gameObjectValue; } }

        public Transform transform { get { return gameObjectValue.transform; } }

        public override string name { get { return gameObjectValue != null ? gameObjectValue.name : base.name; } set { if (gameObjectValue != null) gameObjectValue.name = value; else base.name = value; } }

        public string tag { get { return gameObjectValue.tag; } set { gameObjectValue.tag = value; } }

        public T GetComponent<T>() { return gameObjectValue.GetComponent<T>(); }

        public Component GetComponent(Type type) { return gameObjectValue.GetComponent(type); }

        public T[] GetComponents<T>() { return gameObjectValue.GetComponents<T>(); }

        public T GetComponentInChildren<T>() { return gameObjectValue.GetComponentInChildren<T>(); }

        public T GetComponentInChildren<T>(bool includeInactive) { return gameObjectValue.GetComponentInChildren<T>(includeInactive); }

        public T[] GetComponentsInChildren<T>() { return gameObjectValue.GetComponentsInChildren<T>(); }

        public T[] GetComponentsInChildren<T>(bool includeInactive) { return gameObjectValue.GetComponentsInChildren<T>(includeInactive); }

        public T GetComponentInParent<T>() { return gameObjectValue.GetComponentInParent<T>(); }

        public void SendMessage(string methodName) { gameObjectValue.SendMessage(methodName); }

        public void SendMessage(string methodName, object value) { gameObjectValue.SendMessage(methodName, value); }
    }

    public class Behaviour : Component
    {
        internal bool enabledValue = true;

        public bool enabled
        {
            get { return enabledValue; }
            set
            {
                if (enabledValue == value) return;
                enabledValue = value;
                Host.EnabledChanged(this);
            }
        }

        public bool isActiveAndEnabled { get { return enabledValue && gameObjectValue != null && gameObjectValue.activeInHierarchy; } }
    }
}
