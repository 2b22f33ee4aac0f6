// Replacement for the DOTween tween library (namespace DG.Tweening), written from how the game's
// scripts call it: tweens of transforms and sprite alpha, and sequences, updated every frame.
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace DG.Tweening
{
    /// <summary>
    /// Only Restart and Yoyo exist here; DOTween's LoopType also has Incremental.
    /// </summary>
    public enum LoopType { Restart, Yoyo }

    /// <summary>
    /// Only ErrorsOnly exists here; DOTween's LogBehaviour also has Default and Verbose.
    /// </summary>
    public enum LogBehaviour { ErrorsOnly }

    public class Tween
    {
        internal Object target;
        internal float duration, elapsed;
        internal int loops = 1;
        internal LoopType loopType;
        internal bool relative, started;

        /// <summary>
        /// Returns the length of one loop here, ignoring SetLoops; DOTween's Duration() includes
        /// loops by default.
        /// </summary>
        public float Duration() => duration;

        public Tween SetRelative()
        {
            relative = true;
            return this;
        }

        // -1 loops forever.
        public Tween SetLoops(int loops, LoopType loopType)
        {
            this.loops = loops;
            this.loopType = loopType;
            return this;
        }

        // Moves the tween on by dt; false once it has ended.
        internal bool Advance(float dt)
        {
            elapsed += dt;
            if (loops >= 0 && elapsed >= loops * duration)
            {
                Apply(loopType == LoopType.Yoyo && loops % 2 == 0 ? 0 : 1);
                return false;
            }
            int n = (int)(elapsed / duration);
            float p = elapsed / duration - n;
            Apply(loopType == LoopType.Yoyo && n % 2 == 1 ? 1 - p : p);
            return true;
        }

        // Puts the target where the tween is at progress p of one loop.
        internal virtual void Apply(float p) { }
    }

    public class Tweener : Tween
    {
        readonly Func<Vector3> get;
        readonly Action<Vector3> set;
        readonly Vector3 value;
        readonly bool[] axes;
        Vector3 from, to;
        internal float jumpPower;
        internal int jumps;

        internal Tweener(Object target, Func<Vector3> get, Action<Vector3> set, Vector3 value, float duration, params bool[] axes)
        {
            this.target = target;
            this.get = get;
            this.set = set;
            this.value = value;
            this.duration = duration;
            this.axes = axes.Length == 0 ? new[] { true, true, true } : axes;
            if (duration <= 0) Apply(1);
            else DOTween.tweens.Add(this);
        }

        // Start values are read when the tween starts; only the tweened axes are written.
        internal override void Apply(float p)
        {
            if (!started)
            {
                started = true;
                from = get();
                to = new Vector3(End(0, from.x, value.x), End(1, from.y, value.y), End(2, from.z, value.z));
            }
            float e = jumps > 0 ? p : 1 - (1 - p) * (1 - p);
            Vector3 v = p >= 1 ? to : from + (to - from) * e;
            if (jumps > 0 && p < 1) v.y += jumpPower * (float)Math.Abs(Math.Sin(Math.PI * jumps * p));
            Vector3 now = get();
            set(new Vector3(axes[0] ? v.x : now.x, axes[1] ? v.y : now.y, axes[2] ? v.z : now.z));
        }

        float End(int axis, float start, float given) =>
            axes[axis] ? (relative ? start + given : given) : start;
    }

    public class Sequence : Tween
    {
        readonly List<(float at, Tween tween)> items = new List<(float, Tween)>();
        float lastAt;

        public Sequence Append(Tween t)
        {
            lastAt = duration;
            return Insert(lastAt, t);
        }

        public Sequence Join(Tween t) => Insert(lastAt, t);

        public Sequence Insert(float atPosition, Tween t)
        {
            DOTween.tweens.Remove(t);
            items.Add((atPosition, t));
            duration = Math.Max(duration, atPosition + t.duration);
            target = target ?? t.target;
            return this;
        }

        internal override void Apply(float p)
        {
            started = true;
            foreach (var (at, t) in items)
                if (t.started || p * duration >= at)
                    t.Apply(t.duration <= 0 ? 1 : Math.Min(Math.Max((p * duration - at) / t.duration, 0), 1));
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();

        static DOTween()
        {
            Engine.Ticking += Tick;
            Engine.Resetting += tweens.Clear;
        }

        /// <summary>
        /// Does nothing with its three arguments here; DOTween's Init initializes the library,
        /// applies the recycling, safe-mode and log settings, and returns an object for further
        /// settings instead of void.
        /// </summary>
        public static void Init(bool recycleAllByDefault, bool useSafeMode, LogBehaviour logBehaviour) { }

        public static Tweener To(Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration) =>
            new Tweener(null, getter, setter, endValue, duration);

        public static Sequence Sequence()
        {
            var s = new Sequence();
            tweens.Add(s);
            return s;
        }

        // Safe mode: a tween whose target was destroyed is dropped without a word.
        static void Tick()
        {
            foreach (var t in tweens.ToArray())
                if ((t.target is not null && !t.target) || !t.Advance(Time.deltaTime)) tweens.Remove(t);
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform t, Vector3 endValue, float duration) =>
            new Tweener(t, () => t.position, v => t.position = v, endValue, duration);

        public static Tweener DOMoveX(this Transform t, float endValue, float duration) =>
            new Tweener(t, () => t.position, v => t.position = v, new Vector3(endValue, 0), duration, true, false, false);

        public static Tweener DOMoveY(this Transform t, float endValue, float duration) =>
            new Tweener(t, () => t.position, v => t.position = v, new Vector3(0, endValue), duration, false, true, false);

        public static Tweener DOLocalMoveX(this Transform t, float endValue, float duration) =>
            new Tweener(t, () => t.localPosition, v => t.localPosition = v, new Vector3(endValue, 0), duration, true, false, false);

        public static Tweener DORotate(this Transform t, Vector3 endValue, float duration) =>
            new Tweener(t, () => t.eulerAngles, v => t.eulerAngles = v, endValue, duration);

        public static Tweener DOScaleY(this Transform t, float endValue, float duration) =>
            new Tweener(t, () => t.localScale, v => t.localScale = v, new Vector3(0, endValue), duration, false, true, false);

        // numJumps arcs of height jumpPower on the way to endValue.
        public static Sequence DOJump(this Transform t, Vector3 endValue, float jumpPower, int numJumps, float duration)
        {
            var s = DOTween.Sequence();
            var move = new Tweener(t, () => t.position, v => t.position = v, endValue, duration) { jumpPower = jumpPower, jumps = numJumps };
            s.Append(move);
            return s;
        }

        public static Tweener DOFade(this SpriteRenderer r, float endValue, float duration) =>
            new Tweener(r, () => new Vector3(r.color.a, 0), v => r.color = new Color(r.color.r, r.color.g, r.color.b, v.x), new Vector3(endValue, 0), duration, true, false, false);
    }
}
