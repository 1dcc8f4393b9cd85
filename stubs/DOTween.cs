// Plain stand-in for the DOTween package (DG.Tweening), written for this game's calls only: each
// tween moves its value frame by frame over its duration to the end value, and stops when its
// target is destroyed.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { OutQuad, OutBack, OutElastic }

    public class Tween
    {
        private static readonly List<Tween> running = new List<Tween>();
        private readonly UnityEngine.Object target;
        private readonly float duration;
        private readonly Action<float> apply;
        private float elapsed;
        internal Ease ease = Ease.OutQuad;

        internal Tween(UnityEngine.Object target, float duration, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.apply = apply;
            running.Add(this);
        }

        internal static void StepAll(float dt)
        {
            foreach (var t in running.ToArray())
            {
                if (!t.target) { running.Remove(t); continue; }
                t.elapsed += dt;
                float p = t.duration <= 0 ? 1 : Math.Min(1, t.elapsed / t.duration);
                t.apply(p >= 1 ? 1 : Eval(t.ease, p));
                if (p >= 1) running.Remove(t);
            }
        }

        private static float Eval(Ease ease, float t) => ease switch
        {
            Ease.OutBack => 1 + 2.70158f * MathF.Pow(t - 1, 3) + 1.70158f * MathF.Pow(t - 1, 2),
            Ease.OutElastic => MathF.Pow(2, -10 * t) * MathF.Sin((t * 10 - 0.75f) * 2 * MathF.PI / 3) + 1,
            _ => 1 - (1 - t) * (1 - t),
        };
    }

    public static class ShortcutExtensions
    {
        public static Tween DOScale(this Transform target, float endValue, float duration) =>
            target.DOScale(Vector3.one * endValue, duration);

        public static Tween DOScale(this Transform target, Vector3 endValue, float duration)
        {
            var from = target.localScale;
            return new Tween(target, duration, p => target.localScale = from + (endValue - from) * p);
        }

        public static Tween DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            var from = target.localPosition;
            return new Tween(target, duration, p => target.localPosition = from + (endValue - from) * p);
        }

        public static Tween DOFloat(this Material target, float endValue, string property, float duration)
        {
            float from = target.GetFloat(property);
            return new Tween(target, duration, p => target.SetFloat(property, from + (endValue - from) * p));
        }
    }

    public static class TweenSettingsExtensions
    {
        public static Tween SetEase(this Tween tween, Ease ease)
        {
            tween.ease = ease;
            return tween;
        }
    }
}
