// Stand-in for Unity's coroutines and yield instructions, run on the simulated clock.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>
    /// Unlike Unity's class of this name, this one is not a CustomYieldInstruction; the coroutine
    /// reads its seconds directly.
    /// </summary>
    public class WaitForSecondsRealtime
    {
        internal readonly float seconds;
        public WaitForSecondsRealtime(float time) { seconds = time; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public class AsyncOperation : YieldInstruction
    {
        [NonSerialized] internal bool done;
        [NonSerialized] internal float progressValue;
        public bool allowSceneActivation { get; set; } = true;
        public bool isDone { get { return done; } }
        public float progress { get { return progressValue; } }
    }

    public class ResourceRequest : AsyncOperation
    {
        [NonSerialized] internal Object loaded;
        public Object asset { get { return loaded; } }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal string methodName;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        object waitOn;          // what the last yield returned
        int yieldFrame;
        float until;            // for WaitForSeconds / WaitForSecondsRealtime
        internal bool atEndOfFrame;

        internal static readonly List<Coroutine> all = new List<Coroutine>();

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (owner.go == null || !owner.go.activeInHierarchy)
            {
                World.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            if (routine == null) throw new NullReferenceException("routine is null");
            var c = new Coroutine { owner = owner, methodName = name };
            c.stack.Push(routine);
            all.Add(c);
            c.Step();
            return c;
        }

        internal static void Stop(MonoBehaviour owner, string name)
        {
            foreach (var c in all.ToArray())
                if (ReferenceEquals(c.owner, owner) && (name == null || c.methodName == name)) c.Finish();
        }

        void Finish() { done = true; all.Remove(this); }

        // Runs the coroutine until its next yield (nested enumerators run in place).
        void Step()
        {
            while (!done)
            {
                IEnumerator top = stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { World.LogException(e); Finish(); return; }
                if (done) return;
                if (!moved)
                {
                    stack.Pop();
                    if (stack.Count == 0) { Finish(); return; }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { stack.Push(nested); continue; }
                waitOn = y;
                yieldFrame = World.frame;
                atEndOfFrame = y is WaitForEndOfFrame;
                if (y is WaitForSeconds ws) until = World.time + ws.seconds;
                else if (y is WaitForSecondsRealtime wr) until = World.time + wr.seconds;
                return;
            }
        }

        bool Ready()
        {
            if (World.frame <= yieldFrame && !atEndOfFrame) return false;
            switch (waitOn)
            {
                case WaitForSeconds _:
                case WaitForSecondsRealtime _: return World.time >= until - 1e-5f;
                case Coroutine c: return c.done;
                case AsyncOperation op: return op.done;
                case WWW w: return w.isDone;
                default: return true;
            }
        }

        // Resumes every waiting coroutine whose wait is over; endOfFrame picks WaitForEndOfFrame ones.
        internal static void ResumeAll(bool endOfFrame)
        {
            foreach (var c in all.ToArray())
                if (!c.done && c.atEndOfFrame == endOfFrame && c.Ready()) c.Step();
        }
    }
}
