// Stand-in for Unity's Component, Behaviour and MonoBehaviour: messages, coroutines, Invoke.
using System;
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        [NonSerialized] internal GameObject go;

        internal override string GetName() { return go != null ? go.objName : objName; }
        internal override void SetName(string value) { if (go != null) go.objName = value; else objName = value; }
        internal override bool IsDestroyed() { return destroyed || (go != null && go.destroyed); }

        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public T GetComponent<T>() { return go.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        internal bool enabledFlag = true;

        public bool enabled
        {
            get { return enabledFlag; }
            set { if (enabledFlag == value) return; enabledFlag = value; if (go != null) World.Refresh(go); }
        }
        public bool isActiveAndEnabled { get { return enabledFlag && go != null && go.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, started, isOn;

        public Coroutine StartCoroutine(IEnumerator routine) { return Coroutine.Start(this, routine, null); }

        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            var m = Messages.FindMethod(GetType(), methodName);
            if (m == null) { World.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            object[] args = m.GetParameters().Length == 0 ? null : new[] { value };
            return Coroutine.Start(this, (IEnumerator)m.Invoke(this, args), methodName);
        }

        public void StopCoroutine(string methodName) { Coroutine.Stop(this, methodName); }
        public void StopAllCoroutines() { Coroutine.Stop(this, null); }

        public void Invoke(string methodName, float time)
        {
            World.invokes.Add(new World.PendingInvoke { target = this, method = methodName, due = World.time + time, frame = World.frame });
        }
    }
}
