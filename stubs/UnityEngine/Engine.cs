// Stand-in for Unity's player loop: the host API (Engine) and the world it runs (objects, frames, messages).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    // What the host (player, tests) uses to drive the stand-in engine.
    public static class Engine
    {
        public static float FrameStep = 0.02f;
        public static List<string> Errors = new List<string>();
        public static event Action<float> Ticked;
        // Raised by Reset, so other stand-ins (DOTween) can drop their state too.
        public static event Action Resetting;
        // Folder holding the Resources files; default: "Resources" beside the running program.
        public static string ResourcesPath = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources");

        public static string ActiveScene { get { return World.activeScene; } }
        public static IReadOnlyList<GameObject> Roots { get { return World.LiveRoots(); } }

        public static void RegisterScene(string name, Action build) { World.scenes[name] = build; }

        // What Unity's inspector would show: an object's components and a transform's children, in order.
        public static IReadOnlyList<Component> Components(GameObject go) { return go.components.ToArray(); }
        public static IReadOnlyList<Transform> Children(Transform t) { return t.children.ToArray(); }

        public static GameObject Build(string name, string specJson, Transform parent = null) { return Spec.Build(name, specJson, parent); }

        // Calls a Unity message (OnMouseDown, OnMouseEnter, ...) on the active object's enabled scripts.
        public static void Send(GameObject go, string message)
        {
            if (go == null || !go.activeInHierarchy) return;
            foreach (var c in go.components.ToArray())
                if (c is MonoBehaviour mb && mb.isOn) Messages.Call(mb, message);
        }

        // OnApplicationPause(paused) to every enabled script, as when the app goes to the background and back.
        public static void ApplicationPause(bool paused) { SendAll("OnApplicationPause", paused); }

        // OnApplicationQuit to every enabled script, as Unity sends it before the app quits.
        public static void ApplicationQuit() { SendAll("OnApplicationQuit"); }

        static void SendAll(string message, params object[] args)
        {
            foreach (var mb in World.behaviours.ToArray())
                if (mb.isOn) Messages.Call(mb, message, args);
        }

        public static void RunFrame() { World.RunFrame(); }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds / FrameStep - 1e-4);
            for (int i = 0; i < frames; i++) World.RunFrame();
        }

        // A fresh world: everything destroyed (without messages), clock, queues and prefs reset.
        public static void Reset(string dataPath)
        {
            foreach (var go in World.objects) { go.destroyed = true; foreach (var c in go.components) c.destroyed = true; }
            World.objects.Clear();
            World.behaviours.Clear();
            World.invokes.Clear();
            World.destroyQueue.Clear();
            World.asyncLoads.Clear();
            World.pendingScene = null;
            World.activeScene = "";
            World.time = 0; World.frame = 0; World.fixedClock = 0;
            Coroutine.all.Clear();
            WWW.pending.Clear();
            AndroidJavaProxy.Clear();
            Resources.Clear();
            Input.Clear();
            Application.OpenedURLs.Clear();
            Application.QuitRequested = false;
            Errors.Clear();
            Random.InitState(0);
            Application.dataDir = dataPath;
            PlayerPrefs.Load();
            Resetting?.Invoke();
        }

        internal static void RaiseTicked(float dt)
        {
            if (Ticked == null) return;
            foreach (Action<float> h in Ticked.GetInvocationList())
            {
                try { h(dt); } catch (Exception e) { World.LogException(e); }
            }
        }
    }

    internal static class World
    {
        internal class PendingInvoke { public MonoBehaviour target; public string method; public float due; public int frame; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
        internal static readonly List<GameObject> destroyQueue = new List<GameObject>();
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly List<KeyValuePair<string, AsyncOperation>> asyncLoads = new List<KeyValuePair<string, AsyncOperation>>();
        internal static string activeScene = "", pendingScene;
        internal static float time;
        internal static double fixedClock;
        internal static int frame;
        const float FixedStep = 0.02f;

        internal static List<GameObject> LiveObjects()
        {
            // Depth-first from the roots, in creation order.
            var list = new List<GameObject>();
            foreach (var root in LiveRoots()) Collect(root.transform, list);
            return list;
        }

        static void Collect(Transform t, List<GameObject> list)
        {
            list.Add(t.go);
            foreach (var c in t.children) if (!c.go.destroyed) Collect(c, list);
        }

        internal static List<GameObject> LiveRoots()
        {
            var list = new List<GameObject>();
            foreach (var go in objects)
                if (!go.destroyed && !go.isAsset && go.transform.parentT == null) list.Add(go);
            return list;
        }

        internal static IEnumerable<GameObject> Subtree(GameObject root)
        {
            var list = new List<GameObject>();
            Collect(root.transform, list);
            return list;
        }

        // Brings the scripts under root in line with their object's state: Awake once when first
        // active, OnEnable/OnDisable when active-and-enabled changes, coroutines stop when inactive.
        internal static void Refresh(GameObject root)
        {
            foreach (var go in Subtree(root))
                foreach (var c in go.components.ToArray())
                    if (c is MonoBehaviour mb && !mb.destroyed) Reconcile(mb);
        }

        static void Reconcile(MonoBehaviour mb)
        {
            GameObject go = mb.go;
            if (!go.activeInHierarchy)
            {
                if (mb.isOn) { mb.isOn = false; Messages.Call(mb, "OnDisable"); }
                Coroutine.Stop(mb, null);
                return;
            }
            // An object already marked for destruction is not woken or enabled again.
            for (Transform t = go.transform; t != null; t = t.parentT)
                if (t.go.destroyQueued) return;
            if (!mb.awoken) { mb.awoken = true; Messages.Call(mb, "Awake"); }
            bool on = mb.enabledFlag && go.activeInHierarchy && !mb.IsDestroyed();
            if (on && !mb.isOn) { mb.isOn = true; Messages.Call(mb, "OnEnable"); }
            else if (!on && mb.isOn) { mb.isOn = false; Messages.Call(mb, "OnDisable"); }
        }

        internal static void Destroy(Object obj, bool now)
        {
            if (Object.IsNull(obj)) return;
            if (obj is GameObject go)
            {
                if (now) DestroyObject(go);
                else if (!go.destroyQueued) { go.destroyQueued = true; destroyQueue.Add(go); }
            }
            else if (obj is Transform t) LogError("Destroying the transform component is not permitted. Destroy the GameObject '" + t.name + "' instead.");
            else if (obj is Component c)
            {
                // A component is removed at once whatever now says, unlike Unity, which delays
                // Destroy of a component to the end of the frame as it does for a GameObject;
                // components that are not scripts get no messages.
                if (c is MonoBehaviour mb)
                {
                    if (mb.isOn) { mb.isOn = false; Messages.Call(mb, "OnDisable"); }
                    if (mb.awoken) Messages.Call(mb, "OnDestroy");
                    Coroutine.Stop(mb, null);
                    behaviours.Remove(mb);
                }
                c.destroyed = true;
                c.go.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        static void DestroyObject(GameObject root)
        {
            if (root.destroyed) return;
            var all = new List<GameObject>(Subtree(root));
            foreach (var go in all)
                foreach (var c in go.components.ToArray())
                    if (c is MonoBehaviour mb && mb.isOn) { mb.isOn = false; Messages.Call(mb, "OnDisable"); }
            foreach (var go in all)
                foreach (var c in go.components.ToArray())
                    if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed) Messages.Call(mb, "OnDestroy");
            Transform p = root.transform.parentT;
            if (p != null) { p.children.Remove(root.transform); root.transform.parentT = null; }
            foreach (var go in all)
            {
                go.destroyed = true;
                objects.Remove(go);
                foreach (var c in go.components)
                {
                    c.destroyed = true;
                    if (c is MonoBehaviour mb) { Coroutine.Stop(mb, null); behaviours.Remove(mb); }
                }
            }
        }

        internal static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target is GameObject g ? g : (target as Component)?.go;
            if (Object.IsNull(go)) return;
            if (go.transform.parentT != null) { Debug.Log("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects."); return; }
            go.keepOnLoad = true;
        }

        internal static void LoadSceneNow(string name)
        {
            Action build;
            if (!scenes.TryGetValue(name, out build))
            {
                LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            foreach (var root in LiveRoots())
                if (!root.keepOnLoad) DestroyObject(root);
            activeScene = name;
            try { build(); } catch (Exception e) { LogException(e); }
        }

        internal static void RunFrame()
        {
            frame++;
            time += Engine.FrameStep;
            // Time.deltaTime is always FrameStep and the clock moves by that fixed amount each
            // frame, unlike Unity, where both follow the measured frame time.
            Time.deltaTime = Engine.FrameStep;
            Input.NextFrame();
            WWW.CompleteAll();
            AndroidJavaProxy.RunCallbacks();
            RunStarts();
            fixedClock += Engine.FrameStep;
            while (fixedClock >= FixedStep - 1e-6)
            {
                fixedClock -= FixedStep;
                foreach (var mb in behaviours.ToArray())
                    if (mb.isOn && mb.started && !mb.IsDestroyed()) Messages.Call(mb, "FixedUpdate");
            }
            foreach (var mb in behaviours.ToArray())
                if (mb.isOn && mb.started && !mb.IsDestroyed()) Messages.Call(mb, "Update");
            // No LateUpdate is sent, unlike Unity, which calls it on enabled scripts after every
            // Update.
            RunInvokes();
            Coroutine.ResumeAll(false);
            Engine.RaiseTicked(Engine.FrameStep);
            Coroutine.ResumeAll(true);
            foreach (var go in destroyQueue.ToArray()) DestroyObject(go);
            destroyQueue.Clear();
            RunSceneLoads();
        }

        static void RunStarts()
        {
            for (int pass = 0; pass < 10; pass++)
            {
                bool any = false;
                foreach (var mb in behaviours.ToArray())
                {
                    if (mb.started || !mb.isOn || mb.IsDestroyed()) continue;
                    mb.started = true; any = true;
                    Messages.Call(mb, "Start");
                }
                if (!any) break;
            }
        }

        static void RunInvokes()
        {
            foreach (var inv in invokes.ToArray())
            {
                if (time < inv.due - 1e-5f || frame <= inv.frame) continue;
                invokes.Remove(inv);
                if (inv.target.IsDestroyed()) continue;
                var m = Messages.FindMethod(inv.target.GetType(), inv.method);
                if (m == null) { LogError("Trying to Invoke method: " + inv.target.GetType().Name + "." + inv.method + " couldn't be called."); continue; }
                Messages.Invoke(inv.target, m, null);
            }
        }

        static void RunSceneLoads()
        {
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                // Loads held by allowSceneActivation = false belonged to the scene being left.
                asyncLoads.RemoveAll(l => !l.Value.allowSceneActivation);
                LoadSceneNow(name);
                return;
            }
            if (asyncLoads.Count == 0) return;
            var first = asyncLoads[0];
            AsyncOperation op = first.Value;
            // Progress jumps to 0.9 on the first frame and the scene loads on a later frame once
            // activation is allowed, so, unlike Unity, the wait never depends on the scene; only
            // the first queued load moves forward each frame.
            if (op.progressValue < 0.9f) { op.progressValue = 0.9f; return; }
            if (!op.allowSceneActivation) return;
            asyncLoads.RemoveAt(0);
            LoadSceneNow(first.Key);
            op.progressValue = 1f;
            op.done = true;
        }

        internal static void LogError(string message)
        {
            Engine.Errors.Add(message);
            Console.Error.WriteLine(message);
        }

        internal static void LogException(Exception e)
        {
            while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            var trace = new System.Text.StringBuilder();
            foreach (string line in (e.StackTrace ?? "").Split('\n'))
                if (!line.Contains(" System.Reflection.") && !line.Contains(" InvokeStub_")) trace.Append(line.TrimEnd()).Append('\n');
            LogError(e.GetType().Name + ": " + e.Message + "\n" + trace.ToString().TrimEnd());
        }
    }

    // Unity messages are found by name on the most-derived declaration, public or not.
    internal static class Messages
    {
        static readonly Dictionary<string, MethodInfo> cache = new Dictionary<string, MethodInfo>();
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static MethodInfo FindMethod(Type type, string name)
        {
            string key = type.FullName + "|" + name;
            MethodInfo found;
            if (cache.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (var m in t.GetMethods(Flags))
                    if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition) { found = m; break; }
                if (found != null) break;
            }
            cache[key] = found;
            return found;
        }

        internal static void Call(MonoBehaviour mb, string message, params object[] args)
        {
            if (mb.go == null || mb.go.isAsset) return;
            var m = FindMethod(mb.GetType(), message);
            if (m == null) return;
            Invoke(mb, m, args);
        }

        internal static void Invoke(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            object[] pass = m.GetParameters().Length == 0 ? null : (args != null && args.Length > 0 ? args : new object[] { null });
            try
            {
                object result = m.Invoke(mb, pass);
                if (result is IEnumerator routine) mb.StartCoroutine(routine);
            }
            catch (Exception e) { World.LogException(e); }
        }
    }
}
