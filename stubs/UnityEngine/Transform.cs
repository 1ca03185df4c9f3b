// Stand-in for Unity's Transform and RectTransform: hierarchy, Find by path, plain position data.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        [NonSerialized] internal Transform parentT;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 localPos;
        internal Vector3 scale = Vector3.one;
        internal Vector3 euler;
        internal Quaternion rot = new Quaternion { w = 1 };

        public Transform parent { get { return parentT; } set { SetParent(value); } }
        public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
        public Vector3 localScale { get { return scale; } set { scale = value; } }
        public Vector3 localEulerAngles { get { return euler; } set { euler = value; rot = Quaternion.Euler(value.x, value.y, value.z); } }
        /// <summary>
        /// Kept as a local value and not synced back to localEulerAngles; Unity's rotation is
        /// world-space and updates localEulerAngles.
        /// </summary>
        public Quaternion rotation { get { return rot; } set { rot = value; } }

        // World position: the parents' local positions added up (scale and rotation are ignored).
        public Vector3 position
        {
            get { return parentT == null ? localPos : parentT.position + localPos; }
            set { localPos = parentT == null ? value : value - parentT.position; }
        }

        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (ReferenceEquals(p, parentT)) return;
            Vector3 world = position;
            if (parentT != null) parentT.children.Remove(this);
            parentT = p;
            if (p != null) p.children.Add(this);
            if (worldPositionStays) position = world;
            World.Refresh(go);
        }

        public Transform GetChild(int index) { return children[index]; }
        public void SetAsFirstSibling() { MoveTo(0); }
        public void SetAsLastSibling() { MoveTo(-1); }
        void MoveTo(int index)
        {
            // Root objects keep their order here; Unity also reorders roots among the scene's
            // top-level objects.
            if (parentT == null) return;
            parentT.children.Remove(this);
            if (index < 0) parentT.children.Add(this); else parentT.children.Insert(index, this);
        }

        // Direct children by name, inactive ones included; "a/b" walks down a path.
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                Transform next = null;
                foreach (var c in t.children)
                    if (c.go.objName == part && !c.go.destroyed) { next = c; break; }
                if (next == null) return null;
                t = next;
            }
            return t;
        }
    }

    // Every object's Transform is a RectTransform; anchoredPosition is localPosition's x and y.
    public class RectTransform : Transform
    {
        internal Vector2 size = new Vector2(100, 100);
        internal Vector2 offMin;

        public Vector2 anchoredPosition
        {
            get { return new Vector2(localPos.x, localPos.y); }
            set { localPos = new Vector3(value.x, value.y, localPos.z); }
        }
        public Vector2 sizeDelta { get { return size; } set { size = value; } }
        public Vector2 offsetMin { get { return offMin; } set { offMin = value; } }
        /// <summary>
        /// Always centred as if the pivot were (0.5, 0.5); Unity offsets the rect by the pivot.
        /// </summary>
        public Rect rect { get { return new Rect(-size.x / 2, -size.y / 2, size.x, size.y); } }
    }
}
