// Stand-in for Unity's Resources: text assets, prefabs from Prefabs.json, sprite sets, all from Engine.ResourcesPath.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        static Dictionary<string, string> prefabSpecs;

        internal static void Clear() { cache.Clear(); prefabSpecs = null; }

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        public static ResourceRequest LoadAsync(string path)
        {
            // Loads at once and reports done with progress 1; Unity's request loads in the
            // background and isDone becomes true later.
            return new ResourceRequest { loaded = Load(path), done = true, progressValue = 1f };
        }

        /// <summary>
        /// Does nothing here and the cache keeps the asset; Unity frees the asset's memory.
        /// </summary>
        public static void UnloadAsset(Object assetToUnload) { }

        static Object Load(string path, Type type)
        {
            path = path.Replace('\\', '/');
            Object asset;
            string key = typeof(ScriptableObject).IsAssignableFrom(type) ? path + "|" + type.Name : path;
            if (!cache.TryGetValue(key, out asset) || Object.IsNull(asset))
            {
                asset = LoadNew(path, type);
                if (asset == null) return null;
                cache[key] = asset;
            }
            if (typeof(Component).IsAssignableFrom(type)) return ((GameObject)asset).GetComponent(type);
            return type.IsInstanceOfType(asset) ? asset : null;
        }

        static Object LoadNew(string path, Type type)
        {
            string spec;
            if (Prefabs().TryGetValue(path, out spec) && (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type)))
                return Spec.BuildInactive(Path.GetFileName(path), spec, null);
            string file = null;
            // Only .txt and .json files are found here; Unity also loads TextAssets from other
            // text extensions such as .xml, .csv and .bytes.
            foreach (string ext in new[] { ".txt", ".json" })
                if (File.Exists(Path.Combine(Engine.ResourcesPath, path + ext))) { file = Path.Combine(Engine.ResourcesPath, path + ext); break; }
            if (file == null) return null;
            if (typeof(ScriptableObject).IsAssignableFrom(type) && type != typeof(ScriptableObject))
                return SpriteSet(type, Path.GetFileName(path), file);
            if (!type.IsAssignableFrom(typeof(TextAsset))) return null;
            return new TextAsset(Path.GetFileName(path), File.ReadAllText(file));
        }

        // A ScriptableObject of the game's type whose List<Sprite> holds one blank sprite per line of the file.
        static Object SpriteSet(Type type, string name, string file)
        {
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.objName = name;
            foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (f.FieldType != typeof(List<Sprite>)) continue;
                var list = new List<Sprite>();
                foreach (string line in File.ReadAllLines(file))
                    if (line.Trim().Length > 0) list.Add(new Sprite { objName = line.Trim() });
                f.SetValue(so, list);
            }
            return so;
        }

        // Resources/Prefabs.json: prefab path -> spec node (kept as JSON text).
        static Dictionary<string, string> Prefabs()
        {
            if (prefabSpecs != null) return prefabSpecs;
            prefabSpecs = new Dictionary<string, string>();
            string file = Path.Combine(Engine.ResourcesPath, "Prefabs.json");
            if (!File.Exists(file)) return prefabSpecs;
            using (var doc = JsonDocument.Parse(File.ReadAllText(file)))
                foreach (var p in doc.RootElement.EnumerateObject())
                    prefabSpecs[p.Name.Replace('\\', '/')] = p.Value.GetRawText();
            return prefabSpecs;
        }
    }
}
