// Stand-in for DOTween (DG.Tweening): tweens move their target's value from its start to its end
// over the duration on the engine's clock (scaled, or unscaled after SetUpdate(true)), eased, with
// loops, yoyo, relative ends, sequences, Restart, Kill and OnComplete. Only the members the game calls.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic, InQuart, OutQuart, InOutQuart, InExpo, OutExpo, InOutExpo, InBack, OutBack, InOutBack }
    public enum LoopType { Restart, Yoyo, Incremental }
    public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }
    public enum PathType { Linear, CatmullRom }
    public enum PathMode { Ignore, Full3D, TopDown2D, Sidescroller2D }
    public enum LogBehaviour { Default, Verbose, ErrorsOnly }

    public delegate void TweenCallback();
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T value);

    public abstract class Tween
    {
        internal object target;
        internal float duration;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal Ease ease = Ease.OutQuad;
        internal AnimationCurve curve;
        internal bool relative, unscaled, started, killed, completed, nested;
        internal float elapsed;
        internal TweenCallback onComplete;

        protected Tween()
        {
            TweenManager.Add(this);
        }

        /// <summary>Takes the start (and relative end) from the target: at the first update.</summary>
        internal abstract void Startup();
        /// <summary>Puts the target at eased position t (0..1) of loop number loop.</summary>
        internal abstract void Apply(float t, int loop);

        internal float Eased(float t)
        {
            return curve != null ? curve.Evaluate(t) : Easing.Evaluate(ease, t);
        }

        internal float TotalDuration { get { return loops < 0 ? float.PositiveInfinity : duration * loops; } }

        /// <summary>Moves to time position (seconds since the start, loops included).</summary>
        internal void Goto(float position)
        {
            if (!started) { started = true; Startup(); }
            elapsed = position;
            int loop = duration <= 0 ? Math.Max(loops, 1) - 1 : (int)(position / duration);
            float t = duration <= 0 ? 1f : (position - loop * duration) / duration;
            if (loops >= 0 && position >= TotalDuration) { loop = Math.Max(loops, 1) - 1; t = 1f; }
            if (loopType == LoopType.Yoyo && loop % 2 == 1) t = 1f - t;
            Apply(Eased(t), loop);
        }

        internal void Update(float dt)
        {
            Goto(elapsed + dt);
            if (loops >= 0 && elapsed >= TotalDuration) Complete();
        }

        internal void Complete()
        {
            if (completed) return;
            completed = true;
            TweenManager.Remove(this);
            onComplete?.Invoke();
        }

        public float Duration(bool includeLoops = true) { return includeLoops ? TotalDuration : duration; }
        public bool IsActive() { return !killed && !completed; }
    }

    public abstract class Tweener : Tween { }

    public sealed class TweenerCore<T> : Tweener
    {
        readonly DOGetter<T> getter;
        readonly DOSetter<T> setter;
        Func<T, T, float, T> lerp;
        Action<T, T, float> apply;
        readonly Func<T, T, T> add;
        readonly T endValue;
        T from, to;

        internal TweenerCore(object target, DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, Func<T, T, float, T> lerp, Func<T, T, T> add)
        {
            this.target = target;
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration;
            this.lerp = lerp;
            this.add = add;
        }

        internal override void Startup()
        {
            from = getter();
            to = relative && add != null ? add(from, endValue) : endValue;
        }

        /// <summary>
        /// The loop argument is unused, so LoopType.Incremental plays like Restart in this stub; in
        /// DOTween each incremental loop carries on from where the previous one ended.
        /// </summary>
        internal override void Apply(float t, int loop)
        {
            if (target is UnityEngine.Object o && !o) { TweenManager.Remove(this); return; }
            if (apply != null) apply(from, to, t);
            else setter(lerp(from, to, t));
        }

        internal TweenerCore<T> WithLerp(Func<T, T, float, T> lerp) { this.lerp = lerp; return this; }
        internal TweenerCore<T> WithApply(Action<T, T, float> apply) { this.apply = apply; return this; }
    }

    public sealed class Sequence : Tween
    {
        readonly List<(float at, Tween tween)> items = new List<(float, Tween)>();
        float lastAppendAt;

        internal Sequence() { ease = Ease.Linear; }

        public Sequence Append(Tween t) { lastAppendAt = duration; return Insert(duration, t); }
        public Sequence Join(Tween t) { return Insert(lastAppendAt, t); }
        public Sequence Insert(float atPosition, Tween t)
        {
            t.nested = true;
            TweenManager.Remove(t);
            items.Add((atPosition, t));
            duration = Math.Max(duration, atPosition + t.TotalDuration);
            return this;
        }

        internal override void Startup() { }

        internal override void Apply(float t, int loop)
        {
            float position = t * duration;
            foreach (var (at, tween) in items)
            {
                float local = Math.Max(0f, Math.Min(position - at, tween.TotalDuration));
                if (position >= at || tween.started) tween.Goto(local);
            }
        }
    }

    static class TweenManager
    {
        static readonly List<Tween> active = new List<Tween>();

        static TweenManager()
        {
            Engine.LateFrame += Update;
            Engine.Resetting += () => active.Clear();
        }

        internal static void Add(Tween t) { active.Add(t); }
        internal static void Remove(Tween t) { active.Remove(t); }
        internal static IEnumerable<Tween> Active { get { return active.ToList(); } }

        static void Update()
        {
            foreach (Tween t in active.ToList())
            {
                if (t.killed || t.completed || t.nested || !active.Contains(t)) continue;
                t.Update(t.unscaled ? Time.unscaledDeltaTime : Time.deltaTime);
            }
        }
    }

    public static class DOTween
    {
        /// <summary>
        /// Init ignores all its arguments and returns nothing in this stub; DOTween's Init sets up
        /// its engine with these options and returns an object for further settings.
        /// </summary>
        public static void Init(bool recycleAllByDefault = false, bool useSafeMode = true, LogBehaviour logBehaviour = LogBehaviour.ErrorsOnly) { }
        public static Sequence Sequence() { return new Sequence(); }

        public static TweenerCore<Vector3> To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return new TweenerCore<Vector3>(null, getter, setter, endValue, duration, Vector3.LerpUnclamped, (a, b) => a + b);
        }

        public static TweenerCore<float> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return new TweenerCore<float>(null, getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t, (a, b) => a + b);
        }

        /// <summary>
        /// Only tweens whose target equals the argument are killed here; DOTween's Kill also
        /// matches tweens by the id given with SetId.
        /// </summary>
        public static int Kill(object target, bool complete = false)
        {
            int killed = 0;
            foreach (Tween t in TweenManager.Active.Where(t => Equals(t.target, target)))
            {
                t.Kill(complete);
                killed++;
            }
            return killed;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; t.curve = null; return t; }
        public static T SetEase<T>(this T t, AnimationCurve curve) where T : Tween { t.curve = curve; return t; }
        public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops == 0 ? 1 : loops; return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.loopType = loopType; return t.SetLoops(loops); }
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.unscaled = isIndependentUpdate; return t; }
        public static T SetRelative<T>(this T t) where T : Tween { t.relative = true; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
    }

    public static class TweenExtensions
    {
        /// <summary>Back to the start values and playing again.</summary>
        public static void Restart(this Tween t, bool includeDelay = true, float changeDelayTo = -1)
        {
            if (t.started) t.Goto(0f);
            t.elapsed = 0f;
            t.completed = false;
            t.killed = false;
            if (!t.nested) { TweenManager.Remove(t); TweenManager.Add(t); }
        }

        public static void Kill(this Tween t, bool complete = false)
        {
            if (t.killed || t.completed) return;
            if (complete && t.loops >= 0) { t.Goto(t.TotalDuration); t.Complete(); }
            t.killed = true;
            TweenManager.Remove(t);
        }
    }

    static class Easing
    {
        internal static float Evaluate(Ease ease, float t)
        {
            const float s = 1.70158f, s2 = s * 1.525f;
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InSine: return 1f - (float)Math.Cos(t * Math.PI / 2);
                case Ease.OutSine: return (float)Math.Sin(t * Math.PI / 2);
                case Ease.InOutSine: return -0.5f * ((float)Math.Cos(Math.PI * t) - 1f);
                case Ease.InQuad: return t * t;
                case Ease.InOutQuad: return t < 0.5f ? 2 * t * t : 1 - 2 * (1 - t) * (1 - t);
                case Ease.InCubic: return t * t * t;
                case Ease.OutCubic: return 1 - (1 - t) * (1 - t) * (1 - t);
                case Ease.InOutCubic: return t < 0.5f ? 4 * t * t * t : 1 - 4 * (1 - t) * (1 - t) * (1 - t);
                case Ease.InQuart: return t * t * t * t;
                case Ease.OutQuart: return 1 - (float)Math.Pow(1 - t, 4);
                case Ease.InOutQuart: return t < 0.5f ? 8 * (float)Math.Pow(t, 4) : 1 - 8 * (float)Math.Pow(1 - t, 4);
                case Ease.InExpo: return t <= 0 ? 0 : (float)Math.Pow(2, 10 * (t - 1));
                case Ease.OutExpo: return t >= 1 ? 1 : 1 - (float)Math.Pow(2, -10 * t);
                case Ease.InOutExpo: return t <= 0 ? 0 : t >= 1 ? 1 : t < 0.5f ? 0.5f * (float)Math.Pow(2, 20 * t - 10) : 1 - 0.5f * (float)Math.Pow(2, -20 * t + 10);
                case Ease.InBack: return t * t * ((s + 1) * t - s);
                case Ease.OutBack: { float u = t - 1; return u * u * ((s + 1) * u + s) + 1; }
                case Ease.InOutBack:
                    {
                        float u = t * 2;
                        if (u < 1) return 0.5f * (u * u * ((s2 + 1) * u - s2));
                        u -= 2;
                        return 0.5f * (u * u * ((s2 + 1) * u + s2) + 2);
                    }
                default: return 1 - (1 - t) * (1 - t);
            }
        }
    }
}

namespace DG.Tweening.Core.Easing
{
    /// <summary>Only the namespace is used by the game.</summary>
    public static class EaseManager { }
}
