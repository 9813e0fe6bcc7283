// A small working replacement for DOTween (DG.Tweening), with the calls that the game's views make;
// Engine.RunFrame advances the tweens.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public enum Ease { OutQuad, Linear, OutSine, InCubic, OutCubic, InBack, OutBack, InFlash }

    public enum LoopType { Restart, Yoyo }

    public delegate void TweenCallback();

    /// <summary>
    /// Moves a value from its start, taken when made, by the eased share of the duration; lands
    /// exactly on the end value, then calls OnComplete once.
    /// </summary>
    public class Tween
    {
        private const float BACK = 1.70158f;

        private static readonly List<Tween> tweens = new List<Tween>();

        private readonly Component target;
        private readonly float duration;
        private readonly Action<float> apply;
        private Ease ease;
        private int loops = 1;
        private LoopType loopType;
        private TweenCallback onComplete;
        private float elapsed;
        private bool killed;

        internal Tween(Component target, float duration, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.apply = apply;
            tweens.Add(this);
        }

        public Tween SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }

        /// <summary>
        /// -1 loops endlessly; Yoyo plays forth and back.
        /// </summary>
        public Tween SetLoops(int loops, LoopType loopType)
        {
            this.loops = loops;
            this.loopType = loopType;
            return this;
        }

        public Tween OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        internal static void Kill(Component target)
        {
            foreach (var tween in tweens)
            {
                if (tween.target == target)
                {
                    tween.killed = true;
                }
            }
        }

        internal static void Update(float seconds)
        {
            foreach (var tween in tweens.ToArray())
            {
                if (!tween.killed)
                {
                    tween.killed = tween.Advance(seconds);
                }
            }
            tweens.RemoveAll(tween => tween.killed);
        }

        internal static float Lerp(float from, float to, float share)
        {
            return share == 1 ? to : from + (to - from) * share;
        }

        private bool Advance(float seconds)
        {
            elapsed += seconds;
            var legs = Math.Floor(elapsed / duration);
            var backwards = loopType == LoopType.Yoyo && legs % 2 == 1;

            if (loops >= 0 && legs >= loops)
            {
                apply(loopType == LoopType.Yoyo && loops % 2 == 0 ? 0 : 1);
                if (onComplete != null)
                {
                    onComplete();
                }
                return true;
            }

            var share = (float)(elapsed / duration - legs);
            apply(Evaluate(backwards ? 1 - share : share));
            return false;
        }

        /// <summary>
        /// The eased share; the Back eases overshoot, so it may leave 0 to 1.
        /// </summary>
        private float Evaluate(float t)
        {
            switch (ease)
            {
                case Ease.Linear:
                    return t;
                case Ease.OutSine:
                    return (float)Math.Sin(t * Math.PI / 2);
                case Ease.InCubic:
                    return t * t * t;
                case Ease.OutCubic:
                    return 1 - (1 - t) * (1 - t) * (1 - t);
                case Ease.InBack:
                    return t * t * ((BACK + 1) * t - BACK);
                case Ease.OutBack:
                    return 1 + (t - 1) * (t - 1) * ((BACK + 1) * (t - 1) + BACK);
                case Ease.InFlash:
                    return t * t;
                default:
                    return 1 - (1 - t) * (1 - t);
            }
        }
    }

    public static class DOVirtual
    {
        public static Tween DelayedCall(float delay, TweenCallback callback)
        {
            return new Tween(null, delay, share => { }).OnComplete(callback);
        }
    }

    public static class ShortcutExtensions
    {
        /// <summary>
        /// Stops the target's tweens; none completes.
        /// </summary>
        public static void DOKill(this Component target)
        {
            // Takes no complete flag and returns nothing, where DOTween's DOKill can complete the
            // tweens first and returns how many it killed.
            Tween.Kill(target);
        }

        public static Tween DOFade(this Image target, float endValue, float duration)
        {
            return To(target, target.color.a, endValue, duration, value => target.color.a = value);
        }

        public static Tween DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return To(target, target.alpha, endValue, duration, value => target.alpha = value);
        }

        public static Tween DOFillAmount(this Image target, float endValue, float duration)
        {
            return To(target, target.fillAmount, endValue, duration, value => target.fillAmount = value);
        }

        public static Tween DOColor(this Image target, Color endValue, float duration)
        {
            var from = target.color;
            return new Tween(target, duration, share => target.color = new Color(Tween.Lerp(from.r, endValue.r, share), Tween.Lerp(from.g, endValue.g, share), Tween.Lerp(from.b, endValue.b, share), Tween.Lerp(from.a, endValue.a, share)));
        }

        public static Tween DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return To(target, target.position, endValue, duration, value => target.position = value);
        }

        public static Tween DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            return To(target, target.localPosition, endValue, duration, value => target.localPosition = value);
        }

        public static Tween DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return To(target, target.localScale, endValue, duration, value => target.localScale = value);
        }

        public static Tween DOLocalRotate(this Transform target, Vector3 endValue, float duration)
        {
            // Lerps each Euler angle straight from start to end and takes no rotate mode, where
            // DOTween by default takes the fastest way that never turns more than 360 degrees.
            return To(target, target.localEulerAngles, endValue, duration, value => target.localEulerAngles = value);
        }

        private static Tween To(Component target, float from, float to, float duration, Action<float> set)
        {
            return new Tween(target, duration, share => set(Tween.Lerp(from, to, share)));
        }

        private static Tween To(Transform target, Vector3 from, Vector3 to, float duration, Action<Vector3> set)
        {
            return new Tween(target, duration, share => set(new Vector3(Tween.Lerp(from.x, to.x, share), Tween.Lerp(from.y, to.y, share), Tween.Lerp(from.z, to.z, share))));
        }
    }
}
