// Stand-in for DOTween's settings, controls and shortcut extensions (DG.Tweening) that the scripts call.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    // Settings; they take effect before the tween starts. A null or killed tween is left as it is.
    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { if (t != null && !t.killed) t.onComplete = action; return t; }
        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { if (t != null && !t.killed) t.onUpdate = action; return t; }
        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { if (t != null && !t.killed) t.onStart = action; return t; }
        public static T OnPause<T>(this T t, TweenCallback action) where T : Tween { if (t != null && !t.killed) t.onPause = action; return t; }
        public static T SetTarget<T>(this T t, object target) where T : Tween { if (t != null && !t.killed) t.target = target; return t; }
        public static T SetEase<T>(this T t, Ease ease) where T : Tweener { if (t != null && !t.killed) t.ease = ease; return t; }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
        {
            if (t == null || t.killed || t.started) return t;
            t.loops = loops == 0 ? 1 : loops;
            t.loopType = loopType;
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            if (t != null && !t.killed && !t.started) t.delay = Math.Max(0, delay);
            return t;
        }

        public static T From<T>(this T t) where T : Tweener
        {
            if (t != null && !t.killed && !t.started) t.MakeFrom();
            return t;
        }

        // Only a sequence that has not started yet takes new steps; otherwise the tween plays on its own.
        public static Sequence Append(this Sequence s, Tween t)
        {
            if (s == null || t == null || s.killed || s.started || t.killed || t.started || t.parent != null) return s;
            s.Add(t);
            return s;
        }

        public static Sequence AppendInterval(this Sequence s, float interval)
        {
            if (s != null && !s.killed && !s.started) s.duration += interval;
            return s;
        }
    }

    // Controls on a running top-level tween. A null or killed tween is left as it is.
    public static class TweenExtensions
    {
        public static T Pause<T>(this T t) where T : Tween
        {
            if (t == null || t.killed || t.parent != null || t.paused) return t;
            t.paused = true;
            DOTween.Fire(t.onPause);
            return t;
        }

        public static T Play<T>(this T t) where T : Tween
        {
            if (t != null && !t.killed && t.parent == null) t.paused = false;
            return t;
        }

        // Back to the start values and plays again; OnStart is not fired again.
        public static void Restart(this Tween t, bool includeDelay = true, float changeDelayTo = -1)
        {
            if (t == null || t.killed || t.parent != null) return;
            if (changeDelayTo >= 0) t.delay = changeDelayTo;
            t.delayDone = includeDelay ? 0 : t.delay;
            t.Rewind();
            t.paused = false;
        }

        // Stops the tween without callbacks (after completing it when complete is true).
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || t.killed || t.parent != null) return;
            if (complete) t.CompleteNow();
            t.killed = true;
        }

        // Jumps to the end and fires OnComplete; a tween looping forever is left running.
        public static void Complete(this Tween t) { if (t != null) t.CompleteNow(); }
    }

    public static class ShortcutExtensions
    {
        static Vector3 V3(Vector3 a, Vector3 b, float f) { return new Vector3(a.x + (b.x - a.x) * f, a.y + (b.y - a.y) * f, a.z + (b.z - a.z) * f); }

        static Tweener Make<T>(object target, Func<T> get, Action<T> set, Func<T, T, float, T> lerp, T end, float duration)
        {
            return DOTween.Register(new TweenerOf<T>(target, get, set, lerp, end, duration));
        }

        static Tweener Axis(Transform t, Func<Vector3> get, Action<Vector3> set, int axis, float end, float duration)
        {
            return Make<float>(t, () => axis == 0 ? get().x : axis == 1 ? get().y : get().z, v =>
            {
                Vector3 c = get();
                if (axis == 0) c.x = v; else if (axis == 1) c.y = v; else c.z = v;
                set(c);
            }, DOTween.Lerp, end, duration);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) { return Make(target, () => target.localScale, v => target.localScale = v, V3, endValue, duration); }
        public static Tweener DOScale(this Transform target, float endValue, float duration) { return DOScale(target, new Vector3(endValue, endValue, endValue), duration); }
        public static Tweener DOScaleX(this Transform target, float endValue, float duration) { return Axis(target, () => target.localScale, v => target.localScale = v, 0, endValue, duration); }
        public static Tweener DOScaleY(this Transform target, float endValue, float duration) { return Axis(target, () => target.localScale, v => target.localScale = v, 1, endValue, duration); }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration) { return Make(target, () => target.localPosition, v => target.localPosition = v, V3, endValue, duration); }
        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration) { return Axis(target, () => target.localPosition, v => target.localPosition = v, 0, endValue, duration); }
        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration) { return Axis(target, () => target.localPosition, v => target.localPosition = v, 1, endValue, duration); }
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration) { return Make(target, () => target.position, v => target.position = v, V3, endValue, duration); }
        public static Tweener DOMoveY(this Transform target, float endValue, float duration) { return Axis(target, () => target.position, v => target.position = v, 1, endValue, duration); }

        // Rotations tween the Euler angles: FastBeyond360 goes to the angles as given, Fast the shortest way round.
        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            Func<Vector3, Vector3, float, Vector3> lerp = V3;
            if (mode == RotateMode.Fast)
                lerp = (a, b, f) => V3(a, new Vector3(a.x + Shortest(b.x - a.x), a.y + Shortest(b.y - a.y), a.z + Shortest(b.z - a.z)), f);
            return Make(target, () => target.localEulerAngles, v => target.localEulerAngles = v, lerp, endValue, duration);
        }

        // The stand-in has no rotated parents that matter, so world rotation is tweened as the local one.
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) { return DOLocalRotate(target, endValue, duration, mode); }

        static float Shortest(float d) { d %= 360; return d > 180 ? d - 360 : d < -180 ? d + 360 : d; }

        // The tweens whose target is this component: killed without callbacks (completed first when complete is true).
        public static int DOKill(this Component target, bool complete = false) { return DOTween.ForTarget(target, t => { t.Kill(complete); return true; }); }
        // The tweens whose target is this component jump to their end and fire OnComplete.
        public static int DOComplete(this Component target, bool withCallbacks = false) { return DOTween.ForTarget(target, t => t.CompleteNow()); }
    }

    public static class DOTweenModuleUI
    {
        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            return DOTween.Register(new TweenerOf<float>(target, () => target.color.a, a => { Color c = target.color; c.a = a; target.color = c; }, DOTween.Lerp, endValue, duration));
        }

        public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration, bool snapping = false)
        {
            return DOTween.Register(new TweenerOf<float>(target, () => target.anchoredPosition.x, x => target.anchoredPosition = new Vector2(snapping ? (float)Math.Round(x) : x, target.anchoredPosition.y), DOTween.Lerp, endValue, duration));
        }

        public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration, bool snapping = false)
        {
            return DOTween.Register(new TweenerOf<float>(target, () => target.anchoredPosition.y, y => target.anchoredPosition = new Vector2(target.anchoredPosition.x, snapping ? (float)Math.Round(y) : y), DOTween.Lerp, endValue, duration));
        }
    }
}
