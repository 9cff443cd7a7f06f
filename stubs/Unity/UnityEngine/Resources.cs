// Stand-in for Unity's Resources, ScriptableObject, TextAsset and ResourceRequest: loads the files under
// Host.ResourcesRoot (.txt/.json/.bytes/.xml, .asset.json, .prefab.json) or gives a blank placeholder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public static class Resources
    {
        static Dictionary<string, string> index;
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        static readonly List<KeyValuePair<GameObject, string[]>> clicks = new List<KeyValuePair<GameObject, string[]>>();
        static readonly List<Tuple<Component, FieldInfo, string>> rootRefs = new List<Tuple<Component, FieldInfo, string>>();

        internal static void ClearCache() { index = null; cache.Clear(); }

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        public static Object Load(string path, Type systemTypeInstance)
        {
            var type = systemTypeInstance ?? typeof(Object);
            var key = Norm(path);
            string file;
            if (Index().TryGetValue(key, out file))
            {
                Object asset;
                if (!cache.TryGetValue(key, out asset))
                {
                    asset = LoadFile(file, key);
                    cache[key] = asset;
                }
                if (asset is GameObject go && typeof(Component).IsAssignableFrom(type)) return go.GetComponent(type);
                return type.IsInstanceOfType(asset) ? asset : null;
            }
            // A path with no matching file gives a blank placeholder of the asked type, cached per
            // path and type so that later calls return the same object; Unity's Resources.Load
            // gives null for a missing asset.
            var pkey = key + "|" + type.FullName;
            Object blank;
            if (!cache.TryGetValue(pkey, out blank))
            {
                blank = Blank(type, LastSegment(path));
                cache[pkey] = blank;
            }
            return blank;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            // Only keys under this path plus "/" are collected, so a path naming a single file, or
            // the empty path (whose prefix "/" no key starts with), yields an empty array here,
            // whereas Unity returns that one asset, or every asset under Resources for the empty
            // path.
            var prefix = Norm(path) + "/";
            var keys = new List<string>();
            foreach (var k in Index().Keys) if (k.StartsWith(prefix, StringComparison.Ordinal)) keys.Add(k);
            keys.Sort(StringComparer.Ordinal);
            var list = new List<T>();
            foreach (var k in keys)
                if (Load(k, typeof(T)) is T t) list.Add(t);
            return list.ToArray();
        }

        public static ResourceRequest LoadAsync(string path) { return LoadAsync(path, typeof(Object)); }

        public static ResourceRequest LoadAsync<T>(string path) where T : Object { return LoadAsync(path, typeof(T)); }

        public static ResourceRequest LoadAsync(string path, Type type)
        {
            // The load runs at once and the request is already done when returned, whereas Unity's
            // LoadAsync completes over later frames.
            var r = new ResourceRequest { assetValue = Load(path, type) };
            r.isDone = true;
            return r;
        }

        /// <summary>
        /// Nothing is unloaded and the cache keeps every loaded asset; the operation comes back
        /// already done, whereas Unity frees unreferenced assets over time.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { var op = new AsyncOperation(); op.isDone = true; return op; }

        static string Norm(string path) { return path.Replace('\\', '/').Trim('/').ToLowerInvariant(); }

        static string LastSegment(string path)
        {
            var p = path.Replace('\\', '/').TrimEnd('/');
            int i = p.LastIndexOf('/');
            return i < 0 ? p : p.Substring(i + 1);
        }

        static Dictionary<string, string> Index()
        {
            if (index != null) return index;
            index = new Dictionary<string, string>();
            var root = Host.ResourcesRoot;
            if (!Directory.Exists(root)) return index;
            foreach (var f in Directory.GetFiles(root, "*", SearchOption.AllDirectories))
            {
                var rel = Path.GetRelativePath(root, f).Replace('\\', '/');
                var lower = rel.ToLowerInvariant();
                string key = null;
                foreach (var ext in new[] { ".asset.json", ".prefab.json", ".txt", ".json", ".bytes", ".xml" })
                    if (lower.EndsWith(ext, StringComparison.Ordinal)) { key = lower.Substring(0, lower.Length - ext.Length); break; }
                if (key != null && (!index.ContainsKey(key) || lower.EndsWith(".asset.json") || lower.EndsWith(".prefab.json"))) index[key] = f;
            }
            return index;
        }

        static Object LoadFile(string file, string key)
        {
            var lower = file.ToLowerInvariant();
            var name = Path.GetFileName(file);
            name = name.Substring(0, name.Length - (lower.EndsWith(".asset.json") || lower.EndsWith(".prefab.json") ? Path.GetExtension(Path.GetFileNameWithoutExtension(file)).Length + 5 : Path.GetExtension(file).Length));
            if (lower.EndsWith(".asset.json"))
            {
                using (var doc = JsonDocument.Parse(File.ReadAllText(file)))
                {
                    var cls = doc.RootElement.GetProperty("$class").GetString();
                    var so = ScriptableObject.CreateInstance(FindType(cls));
                    Json.Fill(so, doc.RootElement);
                    so.name = name;
                    if (so is ISerializationCallbackReceiver r) r.OnAfterDeserialize();
                    return so;
                }
            }
            if (lower.EndsWith(".prefab.json"))
            {
                using (var doc = JsonDocument.Parse(File.ReadAllText(file)))
                {
                    var go = new GameObject(name, false) { placeholder = true };
                    Build(go, doc.RootElement);
                    // Calls to a component the button's object lacks go to the nearest parent holding it (an item's buttons call the item).
                    foreach (var click in clicks)
                    {
                        var type = FindType(click.Value[0]);
                        var t = click.Key.transform;
                        while (t.parentValue != null && t.gameObject.components.Find(c => type.IsInstanceOfType(c)) == null) t = t.parentValue;
                        click.Key.GetComponent<UI.Button>().onClick.persistentCalls.Add(new Events.PersistentCall { target = t.gameObject.GetComponent(type), method = click.Value[1] });
                    }
                    clicks.Clear();
                    foreach (var r in rootRefs)
                    {
                        r.Item2.SetValue(r.Item1, Part(go.transform.Find(r.Item3), r.Item2.FieldType));
                    }
                    rootRefs.Clear();
                    return go;
                }
            }
            var bytes = File.ReadAllBytes(file);
            return new TextAsset(bytes) { name = name };
        }

        /// <summary>A described part as a field of this type takes it: its object, its transform or its component.</summary>
        static object Part(Transform part, Type fieldType)
        {
            return fieldType == typeof(GameObject) ? part.gameObject : typeof(Transform).IsAssignableFrom(fieldType) ? part : (object)part.GetComponent(fieldType);
        }

        static void Build(GameObject go, JsonElement e)
        {
            JsonElement list;
            if (e.TryGetProperty("layer", out list)) go.layer = list.GetInt32();
            if (e.TryGetProperty("active", out list)) go.activeSelfValue = list.GetBoolean();
            if (e.TryGetProperty("template", out list)) go.isTemplate = list.GetBoolean();
            if (e.TryGetProperty("children", out list))
                foreach (var c in list.EnumerateArray())
                {
                    JsonElement n;
                    var child = new GameObject(c.TryGetProperty("name", out n) ? n.GetString() : "GameObject", false) { isTemplate = false, placeholder = true };
                    child.transform.parentValue = go.transform;
                    go.transform.children.Add(child.transform);
                    Build(child, c);
                }
            if (e.TryGetProperty("components", out list))
                foreach (var c in list.EnumerateArray())
                {
                    JsonElement sizes;
                    string typeName = c.ValueKind == JsonValueKind.String ? c.GetString() : c.GetProperty("type").GetString();
                    var t = FindType(typeName);
                    if (t == null) { Debug.LogError("Resources: no component type " + typeName); continue; }
                    var added = (Component)Cloner.Construct(t);
                    go.AttachRaw(added);
                    // Fields given a part counted from the description's root ("/path": a row's field for the screen it sits in)
                    // get no blank part; they are set once the whole prefab is built.
                    var fromRoot = c.ValueKind == JsonValueKind.Object && c.TryGetProperty("refs", out sizes) ? new HashSet<string>(sizes.EnumerateObject().Where(r => r.Value.ValueKind == JsonValueKind.String && r.Value.GetString().StartsWith("/")).Select(r => r.Name)) : null;
                    if (fromRoot != null && fromRoot.Count > 0) Placeholders.KeptNull.Add(added, fromRoot);
                    Placeholders.Fill(added, 0);
                    Host.Added(added);
                    if (c.ValueKind == JsonValueKind.Object && c.TryGetProperty("sizes", out sizes))
                        foreach (var size in sizes.EnumerateObject())
                            if (size.Value.ValueKind == JsonValueKind.Array) Placeholders.Size(added, size.Name, size.Value.EnumerateArray().Select(n => n.GetString()).ToArray());
                            else Placeholders.Size(added, size.Name, size.Value.GetInt32());
                    // Fields pointing at a described part ({"type": "X", "refs": {"field": "child/path"}}): the part's object, transform or component.
                    if (c.ValueKind == JsonValueKind.Object && c.TryGetProperty("refs", out sizes))
                        foreach (var r in sizes.EnumerateObject())
                        {
                            var f = t.GetField(r.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                            if (fromRoot.Contains(r.Name)) { rootRefs.Add(Tuple.Create(added, f, r.Value.GetString())); continue; }
                            // A component array field takes a list of paths ({"field": ["a", "b/c"]}).
                            if (r.Value.ValueKind == JsonValueKind.Array)
                            {
                                var parts = r.Value.EnumerateArray().Select(p => go.transform.Find(p.GetString())).ToArray();
                                var array = Array.CreateInstance(f.FieldType.GetElementType(), parts.Length);
                                for (int i = 0; i < parts.Length; i++) array.SetValue(parts[i].GetComponent(f.FieldType.GetElementType()), i);
                                f.SetValue(added, array);
                                continue;
                            }
                            f.SetValue(added, Part(go.transform.Find(r.Value.GetString()), f.FieldType));
                        }
                    // Plain inspector values of the component ({"type": "X", "values": {"field": value}}).
                    if (c.ValueKind == JsonValueKind.Object && c.TryGetProperty("values", out sizes))
                    {
                        Json.Fill(added, sizes);
                        // An engine component's inspector value kept behind a property (an Image's "sprite") is set through it.
                        foreach (var v in sizes.EnumerateObject())
                            if (t.Assembly == typeof(Object).Assembly && t.GetProperty(v.Name) is PropertyInfo p && p.CanWrite) p.SetValue(added, Json.Convert(v.Value, p.PropertyType, 0));
                        var kept = new HashSet<string>(sizes.EnumerateObject().Where(v => v.Value.ValueKind == JsonValueKind.Null).Select(v => v.Name));
                        if (kept.Count > 0) Placeholders.KeptNull.Add(added, kept);
                    }
                }
            // A button's persistent onClick call, "Component.method" on the same object (or a parent), wired once the whole prefab is built.
            if (e.TryGetProperty("onClick", out list))
                clicks.Add(new KeyValuePair<GameObject, string[]>(go, list.GetString().Split('.')));
            // The described children keep their order after the blank parts the components' fields added.
            if (e.TryGetProperty("children", out list))
                foreach (var c in list.EnumerateArray())
                {
                    JsonElement n;
                    var child = go.transform.children.Find(t => t.gameObject.name == (c.TryGetProperty("name", out n) ? n.GetString() : "GameObject"));
                    go.transform.children.Remove(child);
                    go.transform.children.Add(child);
                }
            // A child marked "template" is a prefab of its own that the fields point at (a list's item prefab): it leaves the hierarchy.
            foreach (var child in go.transform.children.ToArray())
                if (child.gameObject.isTemplate)
                {
                    go.transform.children.Remove(child);
                    child.parentValue = null;
                }
        }

        internal static Type FindType(string name)
        {
            Type t;
            if (types.TryGetValue(name, out t)) return t;
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] all;
                try { all = asm.GetTypes(); } catch (ReflectionTypeLoadException ex) { all = ex.Types; }
                foreach (var c in all)
                    if (c != null && (c.FullName == name || (t == null && c.Name == name))) { t = c; if (c.FullName == name) break; }
                if (t != null && t.FullName == name) break;
            }
            types[name] = t;
            return t;
        }

        // A blank object of the asked type, named after the path's last segment.
        static Object Blank(Type type, string name)
        {
            if (type == typeof(Object) || type == typeof(GameObject)) return new GameObject(name, false) { placeholder = true };
            if (type.IsAbstract || type.ContainsGenericParameters) return null;
            if (typeof(Component).IsAssignableFrom(type))
            {
                var go = new GameObject(name, false) { placeholder = true };
                return go.AddComponent(type);
            }
            Object o = typeof(ScriptableObject).IsAssignableFrom(type) ? ScriptableObject.CreateInstance(type) : (Object)Activator.CreateInstance(type, true);
            o.name = name;
            return o;
        }
    }

    // Sets an object's serialized fields from JSON (numbers, strings, bools, enums, nested classes/structs, arrays, lists).
    internal static class Json
    {
        public static void Fill(object target, JsonElement e)
        {
            var props = new Dictionary<string, JsonElement>(StringComparer.OrdinalIgnoreCase);
            foreach (var p in e.EnumerateObject()) if (!props.ContainsKey(p.Name)) props[p.Name] = p.Value;
            for (var t = target.GetType(); t != null && t != typeof(ScriptableObject) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    JsonElement v;
                    if (f.IsInitOnly || !Placeholders.IsSerialized(f)) continue;
                    if (!TryExact(e, f.Name, out v) && !props.TryGetValue(f.Name, out v)) continue;
                    f.SetValue(target, Convert(v, f.FieldType, 0));
                }
        }

        static bool TryExact(JsonElement e, string name, out JsonElement v) { return e.TryGetProperty(name, out v); }

        public static object Convert(JsonElement e, Type t, int depth)
        {
            if (e.ValueKind == JsonValueKind.Null || e.ValueKind == JsonValueKind.Undefined) return t.IsValueType ? Activator.CreateInstance(t) : null;
            var nullable = Nullable.GetUnderlyingType(t);
            if (nullable != null) t = nullable;
            if (t == typeof(string)) return e.ValueKind == JsonValueKind.String ? e.GetString() : e.GetRawText();
            if (t == typeof(bool)) return e.ValueKind == JsonValueKind.True || (e.ValueKind == JsonValueKind.Number && e.GetDouble() != 0) || (e.ValueKind == JsonValueKind.String && (e.GetString() == "1" || string.Equals(e.GetString(), "true", StringComparison.OrdinalIgnoreCase)));
            if (t.IsEnum)
            {
                if (e.ValueKind == JsonValueKind.String)
                {
                    long n;
                    var s = e.GetString();
                    return long.TryParse(s, out n) ? Enum.ToObject(t, n) : Enum.Parse(t, s, true);
                }
                return Enum.ToObject(t, e.GetInt64());
            }
            if (t.IsPrimitive || t == typeof(decimal))
            {
                if (t == typeof(char)) { var s = e.GetString(); return s.Length > 0 ? s[0] : '\0'; }
                if (e.ValueKind == JsonValueKind.String)
                    return System.Convert.ChangeType(double.Parse(e.GetString(), System.Globalization.CultureInfo.InvariantCulture), t, System.Globalization.CultureInfo.InvariantCulture);
                if (t == typeof(float) || t == typeof(double) || t == typeof(decimal)) return System.Convert.ChangeType(e.GetDouble(), t);
                if (t == typeof(ulong)) return e.GetUInt64();
                long l;
                if (e.TryGetInt64(out l)) return System.Convert.ChangeType(l, t);
                return System.Convert.ChangeType(Math.Round(e.GetDouble()), t);
            }
            if (typeof(Object).IsAssignableFrom(t))
                return e.ValueKind == JsonValueKind.String ? Resources.Load(e.GetString(), t) : null;
            if (t.IsArray)
            {
                var et = t.GetElementType();
                var items = new List<object>();
                foreach (var x in e.EnumerateArray()) items.Add(Convert(x, et, depth + 1));
                var arr = Array.CreateInstance(et, items.Count);
                for (int i = 0; i < items.Count; i++) arr.SetValue(items[i], i);
                return arr;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var et = t.GetGenericArguments()[0];
                var list = (IList)Activator.CreateInstance(t);
                foreach (var x in e.EnumerateArray()) list.Add(Convert(x, et, depth + 1));
                return list;
            }
            if (e.ValueKind != JsonValueKind.Object || depth > 20) return t.IsValueType ? Activator.CreateInstance(t) : null;
            object obj;
            try { obj = Activator.CreateInstance(t, true); }
            catch (MissingMethodException) { obj = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t); }
            Fill(obj, e);
            return obj;
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }

        public static ScriptableObject CreateInstance(string className) { return CreateInstance(Resources.FindType(className)); }

        public static ScriptableObject CreateInstance(Type type)
        {
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            foreach (var n in new[] { "Awake", "OnEnable" })
                for (var t = type; t != null && t != typeof(ScriptableObject); t = t.BaseType)
                {
                    var m = t.GetMethod(n, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                    if (m != null) { Host.Call(so, m, null); break; }
                }
            return so;
        }
    }

    public interface ISerializationCallbackReceiver
    {
        void OnBeforeSerialize();
        void OnAfterDeserialize();
    }

    public class TextAsset : Object
    {
        readonly byte[] data;

        public TextAsset() : this(string.Empty) { }

        public TextAsset(string text) { data = Encoding.UTF8.GetBytes(text ?? string.Empty); }

        internal TextAsset(byte[] bytes) { data = bytes; }

        public string text
        {
            get
            {
                int skip = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(data, skip, data.Length - skip);
            }
        }

        public byte[] bytes { get { return data; } }

        public override string ToString() { return text; }
    }

    public class ResourceRequest : AsyncOperation
    {
        internal Object assetValue;
        public Object asset { get { return assetValue; } }
    }
}
