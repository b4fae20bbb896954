// Replacement for DOTween (DG.Tweening), which no registry serves; not DOTween's code. Written
// from the calls the game makes: values move each frame in scaled time, with easing, delays, ids,
// kills and completion callbacks. A tween whose target is destroyed is dropped.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// Only these eases exist in this stub, and Unset is computed as OutQuad; DOTween itself offers
    /// many more, such as the Sine, Elastic and Bounce families.
    /// </summary>
    public enum Ease { Unset, Linear, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic }

    public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }

    public enum LogBehaviour { Default, Verbose, ErrorsOnly }

    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T value);

    public delegate void TweenCallback();

    public class Tween
    {
        internal object id;
        internal UnityEngine.Object target;
        internal float duration;
        internal float delay;
        internal float elapsed;
        internal bool started;
        internal bool killed;
        internal Ease ease = Ease.OutQuad;
        internal Action begin;
        internal Action<float> apply;
        internal Action finish;
        internal TweenCallback onComplete;

        public Tween SetEase(Ease ease) { this.ease = ease; return this; }
        public Tween SetDelay(float delay) { this.delay = delay; return this; }
        public Tween SetId(object id) { this.id = id; return this; }
        public Tween OnComplete(TweenCallback action) { onComplete = action; return this; }

        internal static float Eval(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InQuad: return t * t;
                case Ease.InOutQuad: return t < 0.5f ? 2f * t * t : 1f - (float)Math.Pow(-2f * t + 2f, 2) / 2f;
                case Ease.InCubic: return t * t * t;
                case Ease.OutCubic: return 1f - (float)Math.Pow(1f - t, 3);
                case Ease.InOutCubic: return t < 0.5f ? 4f * t * t * t : 1f - (float)Math.Pow(-2f * t + 2f, 3) / 2f;
                default: return 1f - (1f - t) * (1f - t);
            }
        }
    }

    public class Tweener : Tween
    {
    }

    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();

        /// <summary>
        /// Does nothing in this stub and returns nothing, so its recycling, safe-mode and log
        /// arguments are ignored; DOTween applies them as its global settings.
        /// </summary>
        public static void Init(bool recycleAllByDefault, bool useSafeMode, LogBehaviour logBehaviour) { }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            float from = 0;
            return Add(new Tweener(), null, duration, () => from = getter(), e => setter(e >= 1f ? endValue : from + (endValue - from) * e));
        }

        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            Vector3 from = Vector3.zero;
            return Add(new Tweener(), null, duration, () => from = getter(), e => setter(e >= 1f ? endValue : Vector3.LerpUnclamped(from, endValue, e)));
        }

        /// <summary>Kills every tween with this id; with complete, they jump to their end first.</summary>
        public static int Kill(object targetOrId, bool complete = false)
        {
            int n = 0;
            foreach (var t in tweens.ToArray())
            {
                if (t.killed || !(Equals(t.id, targetOrId) || ReferenceEquals(t.target, targetOrId))) continue;
                if (complete) { t.begin?.Invoke(); t.apply(1f); t.finish?.Invoke(); }
                t.killed = true;
                tweens.Remove(t);
                n++;
            }
            return n;
        }

        internal static T Add<T>(T t, UnityEngine.Object target, float duration, Action begin, Action<float> apply) where T : Tween
        {
            t.target = target;
            t.duration = duration;
            t.begin = begin;
            t.apply = apply;
            tweens.Add(t);
            return t;
        }

        internal static void KillAllInternal() { tweens.Clear(); }

        internal static void UpdateInternal(float dt)
        {
            foreach (var t in tweens.ToArray())
            {
                if (t.killed) continue;
                if (!(t.target is null) && t.target == null) { t.killed = true; tweens.Remove(t); continue; }
                t.elapsed += dt;
                if (t.elapsed < t.delay) continue;
                if (!t.started) { t.started = true; t.begin?.Invoke(); }
                float p = t.duration <= 0 ? 1f : Mathf.Clamp01((t.elapsed - t.delay) / t.duration);
                t.apply(Tween.Eval(t.ease, p));
                if (p < 1f) continue;
                t.finish?.Invoke();
                t.killed = true;
                tweens.Remove(t);
                t.onComplete?.Invoke();
            }
        }
    }

    public static class ShortcutExtensions
    {
        /// <summary>Fast takes the shortest way; FastBeyond360 runs the angles as given; LocalAxisAdd turns by the angles about the local axes.</summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            Quaternion from = Quaternion.identity;
            Vector3 fromEuler = Vector3.zero;
            Action<float> apply;
            if (mode == RotateMode.FastBeyond360) apply = e => target.rotation = Quaternion.Euler(Vector3.LerpUnclamped(fromEuler, endValue, e));
            else if (mode == RotateMode.LocalAxisAdd) apply = e => target.rotation = from * Quaternion.Euler(endValue * e);
            else apply = e => target.rotation = Quaternion.Slerp(from, Quaternion.Euler(endValue), e);
            return DOTween.Add(new Tweener(), target, duration, () => { from = target.rotation; fromEuler = target.eulerAngles; }, apply);
        }

        /// <summary>
        /// The snapping argument is ignored in this stub, unlike DOTween, which rounds the moved
        /// value to whole numbers when it is true.
        /// </summary>
        public static Tweener DOLocalMoveZ(this Transform target, float endValue, float duration, bool snapping = false)
        {
            float from = 0;
            return DOTween.Add(new Tweener(), target, duration, () => from = target.localPosition.z, e =>
            {
                Vector3 p = target.localPosition;
                p.z = e >= 1f ? endValue : from + (endValue - from) * e;
                target.localPosition = p;
            });
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            float from = 0;
            return DOTween.Add(new Tweener(), target, duration, () => from = target.alpha, e => target.alpha = e >= 1f ? endValue : from + (endValue - from) * e);
        }

        static readonly System.Random shake = new System.Random(7);

        static float Jitter() { return (float)(shake.NextDouble() * 2 - 1); }

        /// <summary>Shakes the camera's rotation, fading out, and puts it back at the end.</summary>
        public static Tweener DOShakeRotation(this Camera target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90)
        {
            // vibrato and randomness are ignored in this stub, unlike DOTween, which uses them to
            // set how many times and how irregularly it shakes; here every frame draws a fresh
            // random offset.
            Transform t = target.transform;
            Quaternion rest = Quaternion.identity;
            var tw = DOTween.Add(new Tweener(), target, duration, () => rest = t.localRotation, e =>
                t.localRotation = rest * Quaternion.Euler(new Vector3(strength.x * Jitter(), strength.y * Jitter(), strength.z * Jitter()) * (1f - e)));
            tw.finish = () => t.localRotation = rest;
            tw.ease = Ease.Linear;
            return tw;
        }

        /// <summary>Shakes the camera's position, fading out, and puts it back at the end.</summary>
        public static Tweener DOShakePosition(this Camera target, float duration, float strength = 3, int vibrato = 10, float randomness = 90)
        {
            // Here too vibrato and randomness are ignored.
            Transform t = target.transform;
            Vector3 rest = Vector3.zero;
            var tw = DOTween.Add(new Tweener(), target, duration, () => rest = t.localPosition, e =>
                t.localPosition = rest + new Vector3(Jitter(), Jitter(), Jitter()) * strength * (1f - e));
            tw.finish = () => t.localPosition = rest;
            tw.ease = Ease.Linear;
            return tw;
        }
    }
}
