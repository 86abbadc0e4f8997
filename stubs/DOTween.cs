// Replacement for DOTween (DG.Tweening; not in this repository and not on NuGet): real tweens advanced by
// the engine stand-in's frames. The DO... shortcuts the game calls, SetEase (DOTween's default is OutQuad),
// SetDelay, OnComplete, SetTarget, DOKill and sequences. A tween takes its start value when it starts (after its delay,
// or when its sequence reaches it).
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// Only a subset of DOTween's Ease values; easings such as Sine, Expo, Elastic or Bounce are
    /// absent here.
    /// </summary>
    public enum Ease { Unset, Linear, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic, InBack, OutBack, InOutBack }

    public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }

    public abstract class Tween
    {
        internal object target;
        internal float duration;
        internal float delay;
        internal Ease ease = Ease.OutQuad;
        internal float elapsed;
        internal bool started;
        internal bool killed;
        internal bool nested;
        internal TweenCallback onComplete;

        /// <summary>Delay and duration together: the tween's length inside a sequence.</summary>
        internal float FullDuration => delay + duration;

        internal virtual void Startup() { }
        internal abstract void Apply(float t);

        /// <summary>Advances by dt; true once complete.</summary>
        internal bool Advance(float dt)
        {
            if (killed) return true;
            elapsed += dt;
            if (elapsed < delay) return false;
            if (target is UnityEngine.Object o && !o) { killed = true; return true; }
            if (!started) { started = true; Startup(); }
            float p = duration <= 0f ? 1f : Mathf.Clamp01((elapsed - delay) / duration);
            Apply(p);
            if (p < 1f) return false;
            killed = true;
            onComplete?.Invoke();
            return true;
        }

        public void Kill(bool complete = false)
        {
            if (killed) return;
            if (complete) { if (!started) { started = true; Startup(); } Apply(1f); killed = true; onComplete?.Invoke(); }
            killed = true;
        }
    }

    public class Tweener : Tween
    {
        internal Action startup;
        internal Action<float> apply;

        internal override void Startup() { startup?.Invoke(); }
        internal override void Apply(float t) { apply(Easing.Evaluate(ease, t)); }
    }

    public sealed class Sequence : Tween
    {
        readonly List<KeyValuePair<float, Tween>> items = new List<KeyValuePair<float, Tween>>();

        internal Sequence() { ease = Ease.Linear; }

        public Sequence Append(Tween t) { Add(duration, t); return this; }

        public Sequence Insert(float atPosition, Tween t) { Add(atPosition, t); return this; }

        void Add(float at, Tween t)
        {
            DOTween.active.Remove(t);
            t.nested = true;
            items.Add(new KeyValuePair<float, Tween>(at, t));
            duration = Math.Max(duration, at + t.FullDuration);
        }

        internal override void Apply(float p)
        {
            float now = p * duration;
            foreach (var item in items)
            {
                Tween t = item.Value;
                if (t.killed || now < item.Key) continue;
                float target = now - item.Key;
                t.Advance(target - t.elapsed);
            }
        }
    }

    static class Easing
    {
        const float Back = 1.70158f;

        internal static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InQuad: return t * t;
                case Ease.InOutQuad: return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
                case Ease.InCubic: return t * t * t;
                case Ease.OutCubic: { float u = t - 1f; return u * u * u + 1f; }
                case Ease.InOutCubic: return t < 0.5f ? 4f * t * t * t : 1f - 4f * (1f - t) * (1f - t) * (1f - t);
                case Ease.InBack: return t * t * ((Back + 1f) * t - Back);
                case Ease.OutBack: { float u = t - 1f; return u * u * ((Back + 1f) * u + Back) + 1f; }
                case Ease.InOutBack:
                    {
                        const float s = Back * 1.525f;
                        float u = t * 2f;
                        if (u < 1f) return 0.5f * (u * u * ((s + 1f) * u - s));
                        u -= 2f;
                        return 0.5f * (u * u * ((s + 1f) * u + s) + 2f);
                    }
                default: return 1f - (1f - t) * (1f - t); // OutQuad, DOTween's default
            }
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> active = new List<Tween>();

        static DOTween() { Engine.tickers.Add(Tick); }

        public static Sequence Sequence()
        {
            var s = new Sequence();
            active.Add(s);
            return s;
        }

        public static int Kill(object target, bool complete = false)
        {
            int n = 0;
            foreach (Tween t in active.ToArray())
                if (!t.killed && Equals(t.target, target)) { t.Kill(complete); n++; }
            active.RemoveAll(t => t.killed);
            return n;
        }

        /// <summary>
        /// Takes no complete flag and returns no count, unlike DOTween's KillAll.
        /// </summary>
        public static void KillAll() { foreach (Tween t in active) t.killed = true; active.Clear(); }

        static void Tick(float dt)
        {
            foreach (Tween t in active.ToArray())
                if (t.Advance(dt)) active.Remove(t);
        }

        internal static Tweener To(object target, float duration, Action startup, Action<float> apply)
        {
            var t = new Tweener { target = target, duration = duration, startup = startup, apply = apply };
            active.Add(t);
            return t;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static T SetTarget<T>(this T t, object target) where T : Tween { t.target = target; return t; }
    }

    public static class ShortcutExtensions
    {
        public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);

        static Tweener Vector(object target, float duration, Func<Vector3> get, Action<Vector3> set, Vector3 end)
        {
            Vector3 start = Vector3.zero;
            return DOTween.To(target, duration, () => start = get(), p => set(Vector3.LerpUnclamped(start, end, p)));
        }

        /// <summary>
        /// The snapping argument here, in DOSizeDelta and in DOMove is ignored; in DOTween it
        /// rounds the tweened values to whole numbers.
        /// </summary>
        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false) =>
            Vector(target, duration, () => target.anchoredPosition, v => target.anchoredPosition = v, endValue);

        public static Tweener DOSizeDelta(this RectTransform target, Vector2 endValue, float duration, bool snapping = false) =>
            Vector(target, duration, () => target.sizeDelta, v => target.sizeDelta = v, endValue);

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) =>
            Vector(target, duration, () => target.position, v => target.position = v, endValue);

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) =>
            Vector(target, duration, () => target.localScale, v => target.localScale = v, endValue);

        public static Tweener DOScale(this Transform target, float endValue, float duration) =>
            DOScale(target, new Vector3(endValue, endValue, endValue), duration);

        public static Tweener DOScaleY(this Transform target, float endValue, float duration)
        {
            float start = 0f;
            return DOTween.To(target, duration, () => start = target.localScale.y,
                p => target.localScale = new Vector3(target.localScale.x, Mathf.LerpUnclamped(start, endValue, p), target.localScale.z));
        }

        static Tweener Rotation(object target, float duration, Func<Quaternion> get, Action<Quaternion> set, Quaternion end)
        {
            Quaternion start = Quaternion.identity;
            return DOTween.To(target, duration, () => start = get(), p => set(Quaternion.SlerpUnclamped(start, end, p)));
        }

        public static Tweener DOLocalRotateQuaternion(this Transform target, Quaternion endValue, float duration) =>
            Rotation(target, duration, () => target.localRotation, q => target.localRotation = q, endValue);

        public static Tweener DORotateQuaternion(this Transform target, Quaternion endValue, float duration) =>
            Rotation(target, duration, () => target.rotation, q => target.rotation = q, endValue);

        /// <summary>Euler rotation the shortest way round (RotateMode.Fast), or all the way to the end value (FastBeyond360).</summary>
        static Tweener Euler(object target, float duration, Func<Vector3> get, Action<Vector3> set, Vector3 end, RotateMode mode)
        {
            Vector3 start = Vector3.zero, change = Vector3.zero;
            return DOTween.To(target, duration, () =>
            {
                start = get();
                // WorldAxisAdd and LocalAxisAdd fall through to the shortest-way rotation here,
                // whereas DOTween adds the end value as a rotation about world or local axes.
                change = mode == RotateMode.FastBeyond360 ? end - start
                    : new Vector3(Shortest(end.x - start.x), Shortest(end.y - start.y), Shortest(end.z - start.z));
            }, p => set(start + change * p));
        }

        static float Shortest(float d)
        {
            d %= 360f;
            if (d > 180f) d -= 360f;
            if (d < -180f) d += 360f;
            return d;
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
            Euler(target, duration, () => target.eulerAngles, v => target.eulerAngles = v, endValue, mode);

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
            Euler(target, duration, () => target.localEulerAngles, v => target.localEulerAngles = v, endValue, mode);

        public static Tweener DOColor(this Graphic target, Color endValue, float duration)
        {
            Color start = Color.white;
            return DOTween.To(target, duration, () => start = target.color, p => target.color = Color.LerpUnclamped(start, endValue, p));
        }

        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            float start = 0f;
            return DOTween.To(target, duration, () => start = target.color.a, p =>
            {
                Color c = target.color;
                c.a = Mathf.LerpUnclamped(start, endValue, p);
                target.color = c;
            });
        }

        public static Tweener DOFillAmount(this Image target, float endValue, float duration)
        {
            float start = 0f;
            return DOTween.To(target, duration, () => start = target.fillAmount, p => target.fillAmount = Mathf.Clamp01(Mathf.LerpUnclamped(start, endValue, p)));
        }

        /// <summary>Types the new text over the old one, a character at a time.</summary>
        public static Tweener DOText(this Text target, string endValue, float duration, bool richTextEnabled = true)
        {
            string start = "";
            // richTextEnabled is ignored: rich-text tags are typed out character by character,
            // while DOTween with it set treats them as whole tags.
            return DOTween.To(target, duration, () => start = target.text ?? "", p =>
            {
                int n = Mathf.RoundToInt(endValue.Length * Mathf.Clamp01(p));
                target.text = endValue.Substring(0, n) + (n < start.Length ? start.Substring(n) : "");
            }).SetEase(Ease.Linear);
        }
    }
}

namespace DG.Tweening.Core
{
    // DOTween's core namespace (TweenerCore and its kin); files name it in a using, none of its types is called yet.
}
