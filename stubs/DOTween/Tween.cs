// Stand-in for DOTween's core (DG.Tweening): tweens and sequences that move their values over the simulated clock.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    /// <summary>
    /// Only six curves exist here, a small part of DOTween's Ease. In DOTween the enum begins with
    /// Unset and then Linear, so an int cast to Ease picks a different curve here.
    /// </summary>
    public enum Ease { Linear, OutQuad, InOutQuad, OutCubic, OutBack, OutElastic }
    /// <summary>
    /// DOTween's Incremental loop type is absent in this stub.
    /// </summary>
    public enum LoopType { Restart, Yoyo }
    /// <summary>
    /// DOTween's RotateMode also has WorldAxisAdd and LocalAxisAdd, which are absent here.
    /// </summary>
    public enum RotateMode { Fast, FastBeyond360 }

    public abstract class Tween
    {
        internal object target;
        internal float delay, delayDone, pos;       // pos: time played, loops included, delay excluded
        internal int loops = 1;                     // -1: forever
        internal LoopType loopType;
        internal TweenCallback onStart, onUpdate, onComplete, onPause;
        internal bool started, paused, killed, done;
        internal Sequence parent;
        const float Eps = 1e-4f;                   // frame sums of the fixed step land within this of the planned time

        internal abstract float Duration { get; }   // one loop
        internal float Total { get { return loops < 0 ? float.PositiveInfinity : Duration * loops; } }
        internal abstract void Startup();
        internal abstract void Render(float t);     // the state at time t of one loop
        internal abstract void RewindValues();
        internal abstract bool TargetDestroyed();
        internal virtual void LoopRestarted() { }

        int LoopOf(float p)
        {
            float d = Duration;
            if (d <= 0) return 0;
            int k = (int)Math.Floor(p / d);
            return loops >= 0 && k >= loops ? loops - 1 : k;
        }

        void RenderLoop(int k, float t) { Render(loopType == LoopType.Yoyo && k % 2 == 1 ? Duration - t : t); }

        // Moves to position p, firing OnStart (first time), OnUpdate, and OnComplete when the end is reached.
        // A callback that throws stops it there, and the caller kills the tween, as DOTween does.
        internal void Goto(float p)
        {
            if (!started) { started = true; Startup(); onStart?.Invoke(); }
            if (p > Total - Eps) p = Total;
            int to = LoopOf(p);
            if (p >= pos)
                for (int k = LoopOf(pos); k < to; k++)
                {
                    RenderLoop(k, Duration);
                    if (loopType == LoopType.Restart) LoopRestarted();
                }
            RenderLoop(to, p - to * Duration);
            pos = p;
            onUpdate?.Invoke();
            if (p >= Total && !done) { done = true; onComplete?.Invoke(); }
        }

        internal void Rewind()
        {
            if (started) RewindValues();
            pos = 0;
            done = false;
        }

        // One frame of a top-level tween.
        internal void Step(float dt)
        {
            if (paused) return;
            if (TargetDestroyed()) { killed = true; return; }
            if (delayDone < delay)
            {
                delayDone += dt;
                if (delayDone < delay - Eps) return;
                dt = Math.Max(0, delayDone - delay);
                delayDone = delay;
            }
            Goto(pos + dt);
            if (done) killed = true;
        }

        internal bool CompleteNow()
        {
            if (killed || loops < 0 || parent != null) return false;
            delayDone = delay;
            try { Goto(Total); } catch (Exception e) { World.LogException(e); }
            killed = true;
            return true;
        }
    }

    public class Tweener : Tween
    {
        internal float duration;
        internal Ease ease = Ease.OutQuad;
        internal override float Duration { get { return duration; } }
        internal override void Startup() { }
        internal override void Render(float t) { }
        internal override void RewindValues() { }
        internal virtual void MakeFrom() { }
        internal override bool TargetDestroyed() { return target is UnityEngine.Object o && o == null; }
    }

    // A tweener of one value of type T, read and written through a getter and a setter.
    sealed class TweenerOf<T> : Tweener
    {
        readonly Func<T> get;
        readonly Action<T> set;
        readonly Func<T, T, float, T> lerp;
        T start, end;
        bool fromSet;

        internal TweenerOf(object target, Func<T> get, Action<T> set, Func<T, T, float, T> lerp, T end, float duration)
        {
            this.target = target; this.get = get; this.set = set; this.lerp = lerp; this.end = end; this.duration = duration;
        }

        internal override void Startup() { if (!fromSet) start = get(); }
        internal override void Render(float t) { set(lerp(start, end, DOTween.Evaluate(ease, duration > 0 ? t / duration : 1))); }
        internal override void RewindValues() { set(start); }
        // From(): starts at the given value (set at once) and ends at the current one.
        internal override void MakeFrom() { start = end; end = get(); fromSet = true; set(start); }
    }

    public class Sequence : Tween
    {
        readonly List<KeyValuePair<float, Tween>> items = new List<KeyValuePair<float, Tween>>();  // start time, tween
        internal float duration, lastT;

        internal override float Duration { get { return duration; } }
        internal override void Startup() { }

        internal void Add(Tween t)
        {
            t.parent = this;
            items.Add(new KeyValuePair<float, Tween>(duration, t));
            duration += t.delay + t.Total;
        }

        // Plays the nested tweens the time from lastT to t passes through, in the direction it goes.
        internal override void Render(float t)
        {
            if (t >= lastT)
            {
                foreach (var it in items)
                {
                    float cp = t - it.Key - it.Value.delay;
                    if (cp < 0) break;
                    cp = Math.Min(cp, it.Value.Total);
                    if (!it.Value.started || it.Value.pos != cp) it.Value.Goto(cp);
                }
            }
            else
            {
                for (int i = items.Count - 1; i >= 0; i--)
                {
                    Tween c = items[i].Value;
                    if (!c.started) continue;
                    float cp = Math.Max(0, Math.Min(t - items[i].Key - c.delay, c.Total));
                    if (c.pos != cp) c.Goto(cp);
                }
            }
            lastT = t;
        }

        internal override void LoopRestarted() { RewindValues(); }

        internal override void RewindValues()
        {
            for (int i = items.Count - 1; i >= 0; i--) items[i].Value.Rewind();
            lastT = 0;
        }

        internal override bool TargetDestroyed()
        {
            foreach (var it in items) if (it.Value.started && it.Value.TargetDestroyed()) return true;
            return false;
        }
    }

    public static class DOTween
    {
        static readonly List<Tween> active = new List<Tween>();
        static bool hooked;

        public static Sequence Sequence() { return Register(new Sequence()); }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Register(new TweenerOf<float>(null, () => getter(), x => setter(x), Lerp, endValue, duration));
        }

        // Completes every running tween (those looping forever are left), firing OnComplete.
        public static int CompleteAll()
        {
            int n = 0;
            foreach (var t in active.ToArray()) if (t.CompleteNow()) n++;
            return n;
        }

        internal static int ForTarget(object target, Func<Tween, bool> act)
        {
            int n = 0;
            foreach (var t in active.ToArray())
                if (!t.killed && t.parent == null && ReferenceEquals(t.target, target) && act(t)) n++;
            return n;
        }

        internal static T Register<T>(T t) where T : Tween
        {
            if (!hooked)
            {
                hooked = true;
                Engine.Ticked += Tick;
                Engine.Resetting += () => active.Clear();
            }
            active.Add(t);
            return t;
        }

        // Once per frame: every top-level tween moves on by dt; tweens made meanwhile start next frame.
        static void Tick(float dt)
        {
            foreach (var t in active.ToArray())
            {
                if (t.killed || t.parent != null) continue;
                try { t.Step(dt); }
                catch (Exception e) { t.killed = true; World.LogException(e); }
            }
            active.RemoveAll(t => t.killed || t.parent != null);
        }

        internal static void Fire(TweenCallback cb)
        {
            if (cb == null) return;
            try { cb(); } catch (Exception e) { World.LogException(e); }
        }

        internal static float Lerp(float a, float b, float f) { return a + (b - a) * f; }

        internal static float Evaluate(Ease ease, float t)
        {
            if (t >= 1) return 1;
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InOutQuad: return t < 0.5f ? 2 * t * t : 1 - (-2 * t + 2) * (-2 * t + 2) / 2;
                case Ease.OutCubic: return 1 - (1 - t) * (1 - t) * (1 - t);
                case Ease.OutBack: { const float s = 1.70158f; float u = t - 1; return 1 + (s + 1) * u * u * u + s * u * u; }
                case Ease.OutElastic: return t <= 0 ? 0 : (float)(Math.Pow(2, -10 * t) * Math.Sin((t * 10 - 0.75) * (2 * Math.PI / 3)) + 1);
                default: return 1 - (1 - t) * (1 - t);  // OutQuad, the default
            }
        }
    }
}
