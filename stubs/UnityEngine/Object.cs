// Stand-in for Unity's Object: fake null, Destroy, Instantiate, DontDestroyOnLoad.
using System;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal bool destroyed;
        [NonSerialized] internal string objName = "";

        public string name { get { return GetName(); } set { SetName(value); } }
        internal virtual string GetName() { return objName; }
        internal virtual void SetName(string value) { objName = value; }

        // Unity's fake null: a destroyed object compares equal to null.
        internal static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.IsDestroyed(); }
        internal virtual bool IsDestroyed() { return destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        public override string ToString() { return IsNull(this) ? "null" : name + " (" + GetType().Name + ")"; }

        public static void Destroy(Object obj) { World.Destroy(obj, false); }
        public static void DestroyImmediate(Object obj) { World.Destroy(obj, true); }
        public static void DontDestroyOnLoad(Object target) { World.DontDestroyOnLoad(target); }

        public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Instantiate(original, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Cloner.Instantiate(original, parent); }
        /// <summary>
        /// The third argument is dropped, so this acts like the two-argument overload; in Unity,
        /// true keeps the original's world position instead of placing it relative to the new
        /// parent.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Cloner.Instantiate(original, parent); }
    }

    public class ScriptableObject : Object { }
    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class TextAsset : Object
    {
        [NonSerialized] internal string content = "";
        public TextAsset() { }
        internal TextAsset(string name, string text) { objName = name; content = text; }
        public string text { get { return content; } }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }
}
