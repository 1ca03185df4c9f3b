// Stand-in for Unity's scene/prefab deserialization: objects built from the spec JSON, inspector
// fields filled with placeholders, and Instantiate's clone with references remapped into the copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    internal static class Spec
    {
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        static readonly HashSet<Assembly> scanned = new HashSet<Assembly>();
        const int MaxFillDepth = 3;
        // Objects made by the fill itself -> how many such levels deep (the nesting is capped).
        static readonly Dictionary<GameObject, int> autoDepth = new Dictionary<GameObject, int>();

        internal static GameObject Build(string name, string specJson, Transform parent)
        {
            GameObject root = BuildInactive(name, specJson, parent);
            foreach (var go in World.Subtree(root)) go.isAsset = false;
            World.Refresh(root);
            return root;
        }

        // The tree with its fields filled but no messages run (isAsset set on every object).
        internal static GameObject BuildInactive(string name, string specJson, Transform parent)
        {
            if (string.IsNullOrWhiteSpace(specJson)) specJson = "{}";
            // A spec written with single quotes (handy in C# strings) is read as JSON with double quotes.
            if (specJson.IndexOf('"') < 0) specJson = specJson.Replace('\'', '"');
            named.Clear();
            using (var doc = JsonDocument.Parse(specJson))
            {
                var lens = new Dictionary<GameObject, JsonElement>();
                GameObject root = Create(name, doc.RootElement, parent, lens);
                // Placeholders add objects and scripts, so repeat until every game script is filled.
                var filled = new HashSet<Component>();
                for (bool more = true; more;)
                {
                    more = false;
                    foreach (var go in World.Subtree(root))
                        foreach (var c in go.components.ToArray())
                            if (IsGameType(c.GetType()) && filled.Add(c))
                            {
                                more = true;
                                int depth;
                                autoDepth.TryGetValue(go, out depth);
                                Fill(c, go, lens.TryGetValue(go, out var l) ? l : default(JsonElement), depth);
                            }
                }
                autoDepth.Clear();
                named.Clear();
                return root;
            }
        }

        // Objects the spec names, by name: a field with no child of its name refers to one of these.
        static readonly Dictionary<string, Transform> named = new Dictionary<string, Transform>();

        static GameObject Create(string name, JsonElement node, Transform parent, Dictionary<GameObject, JsonElement> lens)
        {
            var go = new GameObject(name) { isAsset = true };
            if (!named.ContainsKey(name)) named[name] = go.transform;
            if (parent != null) { go.transform.parentT = parent; parent.children.Add(go.transform); }
            if (node.ValueKind != JsonValueKind.Object) return go;
            JsonElement e;
            if (node.TryGetProperty("off", out e) && e.ValueKind == JsonValueKind.True) go.activeFlag = false;
            if (node.TryGetProperty("tag", out e)) go.tagValue = e.GetString();
            if (node.TryGetProperty("len", out e)) lens[go] = e.Clone();
            if (node.TryGetProperty("c", out e))
                foreach (var c in e.EnumerateArray()) go.AddQuiet(ResolveType(c.GetString()));
            if (node.TryGetProperty("kids", out e))
                foreach (var kid in e.EnumerateObject()) Create(kid.Name, kid.Value, go.transform, lens);
            return go;
        }

        internal static Type ResolveType(string name)
        {
            Type t;
            if (types.TryGetValue(name, out t)) return t;
            // The game is looked up in the load context of the engine itself (a host may load several worlds).
            var context = System.Runtime.Loader.AssemblyLoadContext.GetLoadContext(typeof(Object).Assembly);
            try { context.LoadFromAssemblyName(new AssemblyName("Game")); } catch (Exception) { }
            // Index the component types of every assembly not seen yet (first name wins).
            foreach (var asm in context.Assemblies)
            {
                if (!scanned.Add(asm) || asm.FullName.StartsWith("System") || asm.FullName.StartsWith("Microsoft")) continue;
                Type[] all;
                try { all = asm.GetTypes(); } catch (ReflectionTypeLoadException ex) { all = ex.Types; }
                foreach (var c in all)
                    if (c != null && typeof(Component).IsAssignableFrom(c) && !types.ContainsKey(c.Name)) types[c.Name] = c;
            }
            if (types.TryGetValue(name, out t)) return t;
            throw new ArgumentException("spec: no component type named " + name);
        }

        internal static bool IsGameType(Type t) { return t.Assembly != typeof(Object).Assembly; }

        // Fields Unity would serialize: public or [SerializeField], not static, not [NonSerialized].
        internal static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (Type t = type; t != null && IsGameType(t); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsInitOnly) yield return f;
        }

        static int Len(JsonElement lens, string field)
        {
            JsonElement e;
            return lens.ValueKind == JsonValueKind.Object && lens.TryGetProperty(field, out e) ? e.GetInt32() : 0;
        }

        // Inspector fill: every empty serialized field gets a blank placeholder (see the brief).
        static void Fill(object target, GameObject owner, JsonElement lens, int depth)
        {
            foreach (var f in SerializedFields(target.GetType()))
            {
                object current = f.GetValue(target);
                if (current is Object o ? !Object.IsNull(o) : current != null) continue;
                Type ft = f.FieldType;
                object value = null;
                if (ft.IsArray && ft.GetArrayRank() == 1)
                {
                    Type et = ft.GetElementType();
                    int n = Len(lens, f.Name);
                    var arr = Array.CreateInstance(et, n);
                    for (int i = 0; i < n; i++) arr.SetValue(Placeholder(et, f.Name + "[" + i + "]", owner, depth), i);
                    value = arr;
                }
                else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
                {
                    Type et = ft.GetGenericArguments()[0];
                    int n = Len(lens, f.Name);
                    var list = (IList)Activator.CreateInstance(ft);
                    for (int i = 0; i < n; i++) list.Add(Placeholder(et, f.Name + "[" + i + "]", owner, depth));
                    value = list;
                }
                else value = Placeholder(ft, f.Name, owner, depth);
                if (value != null) f.SetValue(target, value);
            }
        }

        static object Placeholder(Type t, string name, GameObject owner, int depth)
        {
            if (t == typeof(string)) return "";
            if (t.IsValueType) return Activator.CreateInstance(t);
            if (t == typeof(GameObject))
            {
                // An unassigned GameObject field gets a child of the field's name, or the spec
                // object with that name, unlike Unity, where a reference left empty in the
                // inspector stays null.
                bool isNew = owner.transform.Find(name) == null && !named.ContainsKey(name);
                GameObject child = Child(owner, name, false).gameObject;
                if (isNew) autoDepth[child] = depth + 1;
                return child;
            }
            // Unassigned component fields likewise get a component on such a child, added without
            // messages, where Unity would leave them null; abstract types and game scripts past
            // the depth cap stay null.
            if (typeof(Component).IsAssignableFrom(t))
            {
                if (t.IsAbstract) return null;
                bool own = IsGameType(t), isNew = owner.transform.Find(name) == null && !named.ContainsKey(name);
                if (own && isNew && depth >= MaxFillDepth) return null;
                Transform child = Child(owner, name, own && isNew);
                if (isNew) autoDepth[child.gameObject] = depth + 1;
                Component c = child.gameObject.GetComponent(t);
                return c != null ? c : child.gameObject.AddQuiet(t);
            }
            // Other engine objects get a fresh blank instance named after the field, where Unity
            // would leave the field null.
            if (typeof(Object).IsAssignableFrom(t))
            {
                if (t.IsAbstract) return null;
                var asset = (Object)Activator.CreateInstance(t, true);
                asset.objName = name;
                return asset;
            }
            if (t.IsDefined(typeof(SerializableAttribute), false) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null)
            {
                object inst = Activator.CreateInstance(t);
                if (depth < MaxFillDepth) Fill(inst, owner, default(JsonElement), depth + 1);
                return inst;
            }
            return null;
        }

        // The spec child of that name, or a new one (inactive when asked) still under construction.
        static Transform Child(GameObject owner, string name, bool inactive)
        {
            Transform t = owner.transform.Find(name);
            if (t != null || named.TryGetValue(name, out t)) return t;
            var go = new GameObject(name) { isAsset = true, activeFlag = !inactive };
            go.transform.parentT = owner.transform;
            owner.transform.children.Add(go.transform);
            return go.transform;
        }
    }

    internal static class Cloner
    {
        internal static Object Instantiate(Object original, Transform parent)
        {
            if (Object.IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original is GameObject g ? g : (original as Component)?.go;
            if (src == null) return CloneAsset(original);
            var map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(src, parent, map);
            copy.objName = src.objName + "(Clone)";
            foreach (var pair in map)
                if (pair.Key is Component c) CopyFields(c, pair.Value, map);
            foreach (var go in World.Subtree(copy)) go.isAsset = false;
            World.Refresh(copy);
            return map[original];
        }

        static Object CloneAsset(Object original)
        {
            var copy = (Object)Activator.CreateInstance(original.GetType(), true);
            CopyFields(original, copy, new Dictionary<Object, Object>());
            copy.objName = original.objName + "(Clone)";
            return copy;
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.objName) { isAsset = true, activeFlag = src.activeFlag, tagValue = src.tagValue };
            if (parent != null) { go.transform.parentT = parent; parent.children.Add(go.transform); }
            map[src] = go;
            map[src.transform] = go.transform;
            foreach (var c in src.components)
                if (!(c is Transform) && !c.destroyed) map[c] = go.AddQuiet(c.GetType());
            foreach (var child in src.transform.children)
                if (!child.go.destroyed) CloneTree(child.go, go.transform, map);
            return go;
        }

        // Engine components copy all their state; game scripts copy what Unity serializes.
        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                bool engine = !Spec.IsGameType(t);
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly) continue;
                    if (!engine && !(f.IsPublic || f.IsDefined(typeof(SerializeField), false))) continue;
                    if (!engine && !Serializable(f.FieldType)) continue;
                    f.SetValue(to, CopyValue(f.GetValue(from), map));
                }
            }
        }

        static bool Serializable(Type t)
        {
            if (t.IsArray) return t.GetArrayRank() == 1 && !t.GetElementType().IsArray && Serializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
                || (t.IsDefined(typeof(SerializableAttribute), false) && !t.IsGenericType && !typeof(Delegate).IsAssignableFrom(t));
        }

        static object CopyValue(object v, Dictionary<Object, Object> map)
        {
            if (v == null || v is string || v is Delegate || v.GetType().IsPrimitive || v.GetType().IsEnum) return v;
            if (v is Object o) { Object m; return map.TryGetValue(o, out m) ? m : o; }
            if (v is Array a)
            {
                var copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) copy.SetValue(CopyValue(a.GetValue(i), map), i);
                return copy;
            }
            if (v is IList list && v.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(v.GetType());
                foreach (var item in list) copy.Add(CopyValue(item, map));
                return copy;
            }
            if (v.GetType().IsValueType) return v;
            object inst = Activator.CreateInstance(v.GetType(), true);
            CopyFields(v, inst, map);
            return inst;
        }
    }
}
