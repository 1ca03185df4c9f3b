// Stand-in for Unity's GameObject: components, activation, tags and Find.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] internal bool activeFlag = true;
        [NonSerialized] internal bool isAsset;      // prefab asset or an object still being built: never active, no messages
        [NonSerialized] internal bool keepOnLoad;   // DontDestroyOnLoad
        [NonSerialized] internal bool destroyQueued;
        [NonSerialized] internal string tagValue = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            objName = name;
            // Every new object gets a RectTransform in this stub, while in Unity a new GameObject
            // gets a plain Transform.
            var t = new RectTransform();
            t.go = this;
            components.Add(t);
            World.objects.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        /// <summary>
        /// Any string is accepted as a tag here; Unity throws when the tag is not defined in the
        /// Tag Manager.
        /// </summary>
        public string tag { get { return tagValue; } set { tagValue = value; } }
        public bool activeSelf { get { return activeFlag; } }
        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parentT)
                    if (!t.go.activeFlag || t.go.isAsset || t.go.destroyed) return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (activeFlag == value) return;
            activeFlag = value;
            World.Refresh(this);
        }

        public T GetComponent<T>()
        {
            foreach (var c in components)
                if (c is T t && !c.destroyed) return t;
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (var c in components)
                if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            Component c = AddQuiet(type);
            World.Refresh(this);
            return c;
        }

        // Adds a component without running its messages (building and cloning).
        internal Component AddQuiet(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type)) return transform;
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            components.Add(c);
            if (c is MonoBehaviour mb) World.behaviours.Add(mb);
            return c;
        }

        // Active objects only; a path "A/B" starts at an active root named A.
        public static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
                foreach (var root in World.LiveRoots())
                {
                    if (root.objName != parts[0] || !root.activeInHierarchy) continue;
                    Transform t = root.transform.Find(parts[1]);
                    if (t != null && t.go.activeInHierarchy) return t.go;
                }
                return null;
            }
            foreach (var go in World.LiveObjects())
                if (go.objName == name && go.activeInHierarchy) return go;
            return null;
        }

        /// <summary>
        /// An undefined tag just yields an empty array in this stub, whereas Unity throws for it.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var list = new List<GameObject>();
            foreach (var go in World.LiveObjects())
                if (go.tagValue == tag && go.activeInHierarchy) list.Add(go);
            return list.ToArray();
        }
    }
}
