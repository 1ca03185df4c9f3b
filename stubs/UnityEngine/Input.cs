// Stand-in for Unity's Input: mouse and keys set by the host, seen by the game one frame at a time.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { None = 0, Escape = 27 }

    public static class Input
    {
        struct MouseState { public Vector3 position; public bool held; }

        static readonly Queue<MouseState> mouseQueue = new Queue<MouseState>();
        static readonly HashSet<KeyCode> keysQueued = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>();
        static bool held, down, up;
        static Vector3 position;

        public static bool multiTouchEnabled { get; set; }
        public static Vector3 mousePosition { get { return position; } }
        public static int touchCount { get { return held ? 1 : 0; } }
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

        // Host: the pointer at position, pressed or not. Each call is seen in its own next frame,
        // so a press and a release given together become a down frame and then an up frame.
        public static void HostMouse(Vector3 position, bool held) { mouseQueue.Enqueue(new MouseState { position = position, held = held }); }

        // Host: the key is down in the next frame.
        public static void HostKey(KeyCode key) { keysQueued.Add(key); }

        internal static void NextFrame()
        {
            down = up = false;
            if (mouseQueue.Count > 0)
            {
                MouseState s = mouseQueue.Dequeue();
                position = s.position;
                down = s.held && !held;
                up = !s.held && held;
                held = s.held;
            }
            keysDown.Clear();
            keysDown.UnionWith(keysQueued);
            keysQueued.Clear();
        }

        internal static void Clear()
        {
            mouseQueue.Clear(); keysQueued.Clear(); keysDown.Clear();
            held = down = up = false;
            position = Vector3.zero;
        }
    }
}
