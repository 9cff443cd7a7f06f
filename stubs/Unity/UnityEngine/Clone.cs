// Stand-in for Unity's Instantiate (copies serialized fields, re-pointing references inside the clone) and for
// the inspector's filled-in fields: blank placeholders for null serialized references.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Cloner
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        // Creates a component as the engine does; a script whose only constructors take arguments gets the one with
        // the fewest, called with default values, so its field initialisers and base(...) call still run.
        public static object Construct(Type type)
        {
            if (type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
                return Activator.CreateInstance(type, true);
            ConstructorInfo best = null;
            foreach (var ctor in type.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                if (best == null || ctor.GetParameters().Length < best.GetParameters().Length) best = ctor;
            var args = Array.ConvertAll(best.GetParameters(), p => p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null);
            return best.Invoke(args);
        }

        public static Object Clone(Object original, Transform parent)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var comp = original as Component;
            var go = original as GameObject ?? (comp != null ? comp.gameObject : null);
            if (go == null)
            {
                var copy = (Object)Activator.CreateInstance(original.GetType(), true);
                CopyFields(original, copy, new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance));
                copy.name = original.name + "(Clone)";
                // Only the copy's OnAfterDeserialize runs here; Unity's Instantiate also calls
                // OnBeforeSerialize on the original first.
                if (copy is ISerializationCallbackReceiver r) r.OnAfterDeserialize();
                return copy;
            }
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var rootCopy = CreateTree(go, map, false);
            rootCopy.name = go.name + "(Clone)";
            foreach (var pair in new List<KeyValuePair<Object, Object>>(map))
                if (pair.Key is Component src && !(src is Transform)) CopyFields(src, pair.Value, map);
            foreach (var pair in map)
                if (pair.Value is Component c && !(c is Transform))
                {
                    HashSet<string> kept;
                    if (Placeholders.KeptNull.TryGetValue((Component)pair.Key, out kept)) Placeholders.KeptNull.Add(c, kept);
                    Placeholders.Fill(c, 0);
                }
            // The copy enters the scene (as a root or under the parent) and wakes there.
            rootCopy.transform.parentValue = null;
            if (parent != null) { parent.children.Add(rootCopy.transform); rootCopy.transform.parentValue = parent; }
            else
            {
                // Without a parent the copy keeps the original's place in the world.
                Host.roots.Add(rootCopy);
                rootCopy.transform.localPositionValue = go.transform.position;
                rootCopy.transform.localRotationValue = go.transform.rotation;
                rootCopy.transform.localScaleValue = go.transform.lossyScale;
            }
            foreach (var pair in map)
                if (pair.Value is Component c && !(c is Transform)) Host.Added(c);
            return comp != null ? (Object)map[comp] : rootCopy;
        }

        static GameObject CreateTree(GameObject src, Dictionary<Object, Object> map, bool placeholder)
        {
            placeholder |= src.placeholder;
            var copy = new GameObject(src.name, false) { isTemplate = false, placeholder = placeholder, layer = src.layer, tag = src.tag };
            copy.activeSelfValue = src.activeSelfValue;
            map[src] = copy;
            var st = src.transform;
            var ct = copy.transform;
            map[st] = ct;
            ct.localPositionValue = st.localPositionValue;
            ct.localRotationValue = st.localRotationValue;
            ct.localScaleValue = st.localScaleValue;
            if (st is RectTransform sr && ct is RectTransform cr)
            {
                cr.sizeDeltaValue = sr.sizeDeltaValue;
                cr.pivotValue = sr.pivotValue;
                cr.anchorMin = sr.anchorMin;
                cr.anchorMax = sr.anchorMax;
            }
            foreach (var c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                var cc = (Component)Construct(c.GetType());
                if (c is Behaviour b) ((Behaviour)cc).enabledValue = b.enabledValue;
                copy.AttachRaw(cc);
                map[c] = cc;
            }
            foreach (var child in st.children)
            {
                if (child.destroyed) continue;
                var cc = CreateTree(child.gameObject, map, placeholder);
                cc.transform.parentValue = ct;
                ct.children.Add(cc.transform);
            }
            return copy;
        }

        // Copies the serialized fields: all fields of the engine's own types, public or [SerializeField] ones of game types.
        static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
        {
            for (var t = src.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                bool engine = t.Assembly == typeof(Object).Assembly;
                foreach (var f in t.GetFields(Fields))
                {
                    if (f.IsInitOnly || f.IsLiteral || (!engine && !Placeholders.IsSerialized(f))) continue;
                    object v = f.GetValue(src);
                    object copied;
                    if (TryCopy(v, f.FieldType, map, 0, out copied)) f.SetValue(dst, copied);
                }
            }
        }

        static bool TryCopy(object v, Type type, Dictionary<Object, Object> map, int depth, out object result)
        {
            result = v;
            if (v == null) return !type.IsValueType;
            if (v is Object o) { Object m; if (map.TryGetValue(o, out m)) result = m; return true; }
            var vt = v.GetType();
            if (vt.IsPrimitive || vt.IsEnum || v is string || v is decimal) return true;
            // Data nested more than six levels deep is not copied here, so such a field keeps the
            // value the clone's constructor gave it; Unity's serializer goes down to a depth of
            // ten.
            if (v is Delegate || depth > 6) return false;
            if (vt.IsArray)
            {
                var arr = (Array)v;
                var na = Array.CreateInstance(vt.GetElementType(), arr.Length);
                for (int i = 0; i < arr.Length; i++)
                {
                    object e;
                    if (!TryCopy(arr.GetValue(i), vt.GetElementType(), map, depth + 1, out e)) return false;
                    na.SetValue(e, i);
                }
                result = na;
                return true;
            }
            if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
            {
                var nl = (IList)Activator.CreateInstance(vt);
                var et = vt.GetGenericArguments()[0];
                foreach (var item in (IList)v)
                {
                    object e;
                    if (!TryCopy(item, et, map, depth + 1, out e)) return false;
                    nl.Add(e);
                }
                result = nl;
                return true;
            }
            if (vt.IsValueType) return true;
            if (!vt.IsDefined(typeof(SerializableAttribute), false) || vt.IsGenericType) return false;
            object copy;
            try { copy = Activator.CreateInstance(vt, true); }
            catch (MissingMethodException) { copy = RuntimeHelpers.GetUninitializedObject(vt); }
            for (var t = vt; t != null && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(Fields))
                {
                    if (f.IsInitOnly || !Placeholders.IsSerialized(f)) continue;
                    object fv;
                    if (TryCopy(f.GetValue(v), f.FieldType, map, depth + 1, out fv)) f.SetValue(copy, fv);
                }
            result = copy;
            return true;
        }
    }

    internal static class Placeholders
    {
        const int DepthLimit = 3;

        // Reference fields a prefab description leaves empty on purpose ("values": {"field": null}): they stay null.
        internal static readonly ConditionalWeakTable<Component, HashSet<string>> KeptNull = new ConditionalWeakTable<Component, HashSet<string>>();

        public static bool IsSerialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
            return f.IsPublic || f.IsDefined(typeof(SerializeField), true);
        }

        // Gives each null serialized reference field of a component a blank object of its type.
        public static void Fill(object target, int depth)
        {
            var comp = target as Component;
            var stop = target is Component ? typeof(MonoBehaviour) : typeof(ScriptableObject);
            if (target.GetType().Assembly == typeof(Object).Assembly) return;
            for (var t = target.GetType(); t != null && t != stop && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    HashSet<string> kept;
                    if (!IsSerialized(f) || f.IsInitOnly || (comp != null && KeptNull.TryGetValue(comp, out kept) && kept.Contains(f.Name))) continue;
                    var ft = f.FieldType;
                    object v = f.GetValue(target);
                    if (v is IList given && (ft.IsArray || ft.IsGenericType))
                    {
                        // Slots the script sized itself (new GameObject[3]) are filled as the inspector would.
                        var et = ft.IsArray ? ft.GetElementType() : ft.GetGenericArguments()[0];
                        for (int i = 0; i < given.Count; i++)
                            if (given[i] == null && typeof(Object).IsAssignableFrom(et)) given[i] = Blank(et, f.Name + i, comp, depth);
                        continue;
                    }
                    if (v != null) continue;
                    if (ft.IsArray && ft.GetArrayRank() == 1) v = Array.CreateInstance(ft.GetElementType(), 0);
                    else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) v = Activator.CreateInstance(ft);
                    else if (typeof(Object).IsAssignableFrom(ft)) v = Blank(ft, f.Name, comp, depth);
                    else if (ft == typeof(string)) v = string.Empty;
                    if (v != null) f.SetValue(target, v);
                }
        }

        // Gives a component's array or list field that many blank elements: the size a prefab description names
        // ({"type": "X", "sizes": {"field": n}}), since only the unwritten prefab knows it.
        public static void Size(Component comp, string fieldName, int count) { Size(comp, fieldName, new string[count]); }

        // The same with the elements' object names given (null: the field's name and index), for code that reads them.
        public static void Size(Component comp, string fieldName, string[] names)
        {
            int count = names.Length;
            var f = comp.GetType().GetField(fieldName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (f == null) { Debug.LogError("Resources: no field " + fieldName + " on " + comp.GetType().Name); return; }
            var ft = f.FieldType;
            var et = ft.IsArray ? ft.GetElementType() : ft.GetGenericArguments()[0];
            var list = ft.IsArray ? (IList)Array.CreateInstance(et, count) : (IList)Activator.CreateInstance(ft);
            for (int i = 0; i < count; i++)
            {
                var item = typeof(Object).IsAssignableFrom(et) ? Blank(et, names[i] ?? fieldName + i, comp, 0) : (et.IsValueType ? Activator.CreateInstance(et) : null);
                if (ft.IsArray) list[i] = item; else list.Add(item);
            }
            f.SetValue(comp, list);
        }

        static object Blank(Type ft, string fieldName, Component owner, int depth)
        {
            if (ft.IsAbstract || ft.ContainsGenericParameters) return null;
            if (ft == typeof(GameObject) || typeof(Component).IsAssignableFrom(ft))
            {
                if (owner == null || depth >= DepthLimit) return null;
                // A game script field most likely meant the script of that type on the same object.
                if (ft.Assembly != typeof(Object).Assembly && owner.gameObject.Existing(ft) != null) return owner.gameObject.Existing(ft);
                // A child already named after the field (e.g. from a prefab description) is the one meant.
                GameObject go = null;
                foreach (var child in owner.transform.children)
                    if (!child.destroyed && string.Equals(child.gameObject.name, fieldName, StringComparison.OrdinalIgnoreCase)) { go = child.gameObject; break; }
                // Else it goes in a blank group of its own, as inspector-wired parts sit inside the screen's layout, so a
                // script that reaches the part's parent does not get the owner itself.
                if (go == null) go = owner.transform.AddBlank(fieldName).AddBlank(fieldName).gameObject;
                if (ft == typeof(GameObject)) return go;
                if (typeof(Transform).IsAssignableFrom(ft)) return go.transform;
                var existing = go.GetComponent(ft);
                if (existing != null) return existing;
                var c = (Component)Cloner.Construct(ft);
                go.AttachRaw(c);
                Fill(c, depth + 1);
                Host.Added(c);
                return c;
            }
            if (typeof(ScriptableObject).IsAssignableFrom(ft)) return ScriptableObject.CreateInstance(ft);
            var asset = (Object)Activator.CreateInstance(ft, true);
            asset.name = fieldName;
            return asset;
        }
    }
}
