// Stand-in for DOTween's tweens and sequences: they run on the host's player loop (Host.FrameHooks).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// Only some of DOTween's eases are here, so each member after OutSine has a lower number than
    /// in DOTween, where InOutSine follows OutSine; an ease stored or cast as a number gives
    /// another curve here.
    /// </summary>
    public enum Ease { Unset, Linear, InSine, OutSine, InQuad, OutQuad, InOutQuad, InCubic, InQuart, InOutExpo, OutCirc, InBack, OutBack, InOutBack, OutBounce }

    /// <summary>
    /// DOTween's Incremental loop type has no counterpart here.
    /// </summary>
    public enum LoopType { Restart, Yoyo }

    /// <summary>
    /// DOTween's WorldAxisAdd is missing, so LocalAxisAdd is 2 here rather than DOTween's 3.
    /// </summary>
    public enum RotateMode { Fast, FastBeyond360, LocalAxisAdd }

    /// <summary>
    /// Only Linear of DOTween's path types; CatmullRom and CubicBezier are missing.
    /// </summary>
    public enum PathType { Linear }

    /// <summary>
    /// Only Full3D of DOTween's path modes, and it is 0 here, while in DOTween Ignore comes first.
    /// </summary>
    public enum PathMode { Full3D }

    public abstract class Tween
    {
        // Every live tween, nested ones too; the loop steps the top-level ones.
        internal static readonly List<Tween> active = new List<Tween>();

        internal object target;
        internal float delay, duration, elapsed;
        internal int loops = 1, lastLoop;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;
        internal AnimationCurve curve;
        internal bool speedBased, killed, started, complete;
        internal Sequence parent;
        internal TweenCallback onStart, onUpdate, onComplete;

        static Tween() { Host.FrameHooks += Update; }

        internal Tween() { active.Add(this); }

        // Delay plus all loops (an endless loop counts once inside a sequence).
        internal float FullDuration { get { return delay + duration * Math.Max(loops, 1); } }

        internal bool TargetGone { get { var o = target as UnityEngine.Object; return target is UnityEngine.Object && o == null; } }

        // Sets the state at time t after this tween's own start (its delay included).
        internal void Seek(float t)
        {
            float p = t - delay;
            if (p < 0f)
            {
                if (started && parent != null) { Render(Evaluate(0f)); complete = false; lastLoop = 0; }
                return;
            }
            if (!started)
            {
                started = true;
                Startup();
                // As DOTween's safe mode: an error inside the start callback is logged and the tween goes on.
                try { if (onStart != null) onStart(); }
                catch (Exception e) { Debug.LogWarning("DOTween: an error inside a tween's start callback: " + e.Message); }
            }
            bool done = false;
            int index = 0;
            float local;
            if (duration <= 0f) { done = loops >= 0; local = 0f; index = Math.Max(loops, 1) - 1; }
            else
            {
                if (loops >= 0 && p >= duration * loops) { done = true; index = Math.Max(loops, 1) - 1; local = duration; }
                else { index = (int)(p / duration); local = p - index * duration; }
            }
            if (done && complete) return;
            // A loop passed over in one step still shows its end first (nested callbacks fire every loop).
            if (index > lastLoop && duration > 0f) Render(Evaluate(loopType == LoopType.Yoyo && lastLoop % 2 == 1 ? 0f : 1f));
            lastLoop = index;
            float f = duration <= 0f ? 1f : local / duration;
            if (loopType == LoopType.Yoyo && index % 2 == 1) f = 1f - f;
            Render(Evaluate(f));
            if (onUpdate != null) onUpdate();
            complete = done;
            if (done)
            {
                if (onComplete != null) onComplete();
                if (parent == null) Stop();
            }
        }

        internal virtual void Startup() { }

        internal abstract void Render(float f);

        internal float Evaluate(float t)
        {
            if (curve != null) return curve.Evaluate(t);
            const float s = 1.70158f;
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InSine: return 1f - (float)Math.Cos(t * Math.PI / 2);
                case Ease.OutSine: return (float)Math.Sin(t * Math.PI / 2);
                case Ease.InQuad: return t * t;
                case Ease.InOutQuad: return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
                case Ease.InCubic: return t * t * t;
                case Ease.InQuart: return t * t * t * t;
                case Ease.InOutExpo:
                    if (t <= 0f || t >= 1f) return t;
                    return t < 0.5f ? (float)Math.Pow(2, 20 * t - 10) / 2f : (2f - (float)Math.Pow(2, -20 * t + 10)) / 2f;
                case Ease.OutCirc: return (float)Math.Sqrt(1f - (t - 1f) * (t - 1f));
                case Ease.InBack: return t * t * ((s + 1f) * t - s);
                case Ease.OutBack: t -= 1f; return t * t * ((s + 1f) * t + s) + 1f;
                case Ease.InOutBack:
                    const float s2 = s * 1.525f;
                    if (t < 0.5f) return 2f * t * t * ((s2 + 1f) * 2f * t - s2);
                    t = 2f * t - 2f;
                    return (t * t * ((s2 + 1f) * t + s2) + 2f) / 2f;
                case Ease.OutBounce:
                    if (t < 1f / 2.75f) return 7.5625f * t * t;
                    if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
                    if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
                    t -= 2.625f / 2.75f;
                    return 7.5625f * t * t + 0.984375f;
                default: return t * (2f - t);
            }
        }

        // Takes the tween (and its nested tweens) off the loop.
        internal virtual void Stop()
        {
            killed = true;
            active.Remove(this);
        }

        internal void DoKill(bool completeFirst)
        {
            if (killed) return;
            if (completeFirst && !complete)
            {
                // An endless tween completed by a kill is played to the end of one loop here,
                // whereas DOTween's Complete has no effect on a tween with infinite loops.
                if (loops < 0) loops = 1;
                Seek(FullDuration);
            }
            Stop();
        }

        static void Update()
        {
            float dt = Time.deltaTime;
            foreach (var t in active.ToArray())
            {
                if (t.killed || t.parent != null) continue;
                if (t.TargetGone) { t.Stop(); continue; }
                try
                {
                    t.elapsed += dt;
                    t.Seek(t.elapsed);
                }
                catch (Exception e)
                {
                    // As DOTween's safe mode: a tween whose target broke is killed, the others go on.
                    Debug.LogWarning("DOTween: a tween was killed after an error: " + e);
                    t.Stop();
                }
            }
        }
    }

    public class Tweener : Tween
    {
        internal Action startup;
        internal Action<float> render;
        internal Func<float> distance;

        internal override void Startup()
        {
            startup();
            if (speedBased && distance != null) duration = duration > 0f ? distance() / duration : 0f;
        }

        internal override void Render(float f)
        {
            if (!TargetGone) render(f);
        }

        // A tween from the getter's value at start (or the fixed start value) to the end value.
        internal static Tweener Make<T>(object target, Func<T> getter, Action<T> setter, T endValue, float duration, Func<T, T, float, T> lerp, Func<T, T, float> distance = null)
        {
            var t = new Tweener { target = target, duration = duration };
            T from = default(T);
            t.startup = () => from = getter();
            t.render = f => setter(lerp(from, endValue, f));
            if (distance != null) t.distance = () => distance(from, endValue);
            return t;
        }
    }

    public sealed class Sequence : Tween
    {
        internal readonly List<KeyValuePair<float, Tween>> children = new List<KeyValuePair<float, Tween>>();
        internal float appendAt, lastStart;

        internal Sequence() { ease = Ease.Linear; }

        internal void Add(float at, Tween t, bool advance)
        {
            if (t == null) return;
            t.parent = this;
            children.Add(new KeyValuePair<float, Tween>(at, t));
            lastStart = at;
            if (advance) appendAt = at + t.FullDuration;
            duration = Math.Max(duration, at + t.FullDuration);
        }

        internal override void Render(float f)
        {
            float time = f * duration;
            // Children not reached yet go back to their start, latest first, so earlier ones win.
            for (int i = children.Count - 1; i >= 0; i--)
                if (time < children[i].Key) children[i].Value.Seek(time - children[i].Key);
            // At the end every child reaches its own end (time - start can fall a rounding short of it).
            foreach (var c in children)
                if (time >= c.Key && !c.Value.killed) c.Value.Seek(f >= 1f ? c.Value.FullDuration : time - c.Key);
        }

        internal override void Stop()
        {
            base.Stop();
            foreach (var c in children) c.Value.Stop();
        }
    }
}
