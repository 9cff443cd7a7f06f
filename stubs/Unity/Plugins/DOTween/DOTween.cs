// Stand-in for DOTween's static API and its settings/control extension methods.
using System;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening.Plugins.Options
{
    // Only here so that `using DG.Tweening.Plugins.Options` (PanelDramaCtrl.cs) finds the namespace.
    public struct FloatOptions { }
}

namespace DG.Tweening
{
    public static class DOTween
    {
        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Tweener.Make(null, () => getter(), x => setter(x), endValue, duration, Lerp.Float, Lerp.FloatDistance);
        }

        // A virtual tween: calls the setter with the values from startValue to endValue.
        public static Tweener To(DOSetter<float> setter, float startValue, float endValue, float duration)
        {
            return Tweener.Make(null, () => startValue, x => setter(x), endValue, duration, Lerp.Float, Lerp.FloatDistance);
        }

        public static Sequence Sequence() { return new Sequence(); }

        /// <summary>
        /// Only each tween's target is compared with targetOrId here, while DOTween also matches
        /// tweens whose id equals it.
        /// </summary>
        public static int Kill(object targetOrId, bool complete = false)
        {
            int n = 0;
            foreach (var t in Tween.active.ToArray())
                if (!t.killed && t.parent == null && Equals(t.target, targetOrId)) { t.DoKill(complete); n++; }
            return n;
        }

        /// <summary>
        /// alsoCheckIfIsPlaying is ignored here, so any live unfinished tween counts; in DOTween,
        /// passing true makes a paused tween not count.
        /// </summary>
        public static bool IsTweening(object targetOrId, bool alsoCheckIfIsPlaying = false)
        {
            foreach (var t in Tween.active)
                if (!t.killed && !t.complete && Equals(t.target, targetOrId)) return true;
            return false;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; t.curve = null; return t; }

        public static T SetEase<T>(this T t, AnimationCurve animCurve) where T : Tween { t.curve = animCurve; return t; }

        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }

        public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops == 0 ? 1 : loops; return t; }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.loops = loops == 0 ? 1 : loops; t.loopType = loopType; return t; }

        public static T SetSpeedBased<T>(this T t, bool isSpeedBased = true) where T : Tween { t.speedBased = isSpeedBased; return t; }

        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { t.onStart = action; return t; }

        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { t.onUpdate = action; return t; }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }

        public static Sequence Append(this Sequence s, Tween t) { s.Add(s.appendAt, t, true); return s; }

        public static Sequence Join(this Sequence s, Tween t) { s.Add(s.lastStart, t, false); return s; }

        public static Sequence AppendInterval(this Sequence s, float interval)
        {
            s.appendAt += interval;
            s.duration = Math.Max(s.duration, s.appendAt);
            return s;
        }
    }

    public static class TweenExtensions
    {
        public static void Kill(this Tween t, bool complete = false) { if (t != null) t.DoKill(complete); }

        /// <summary>
        /// A null tween throws here and in IsPlaying below, unlike DOTween, which logs a warning
        /// and returns.
        /// </summary>
        public static void Complete(this Tween t) { t.DoKill(true); }

        public static bool IsPlaying(this Tween t) { return !t.killed && !t.complete; }
    }

    // Interpolations of the value types the shortcuts tween.
    internal static class Lerp
    {
        internal static float Float(float a, float b, float f) { return a + (b - a) * f; }

        internal static float FloatDistance(float a, float b) { return Math.Abs(b - a); }

        internal static Vector2 V2(Vector2 a, Vector2 b, float f) { return a + (b - a) * f; }

        internal static Vector3 V3(Vector3 a, Vector3 b, float f) { return a + (b - a) * f; }

        internal static float V3Distance(Vector3 a, Vector3 b) { return (b - a).magnitude; }

        internal static Color Col(Color a, Color b, float f) { return new Color(a.r + (b.r - a.r) * f, a.g + (b.g - a.g) * f, a.b + (b.b - a.b) * f, a.a + (b.a - a.a) * f); }
    }
}
