// Stand-in for the DOTween tweening library: a tween moves a value from where it is when made to
// its end value over its duration, eased, as Engine.Step moves frames on.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public enum Ease { InExpo, InOutQuad }

    public enum LoopType { Yoyo }

    public class Tween
    {
        static readonly List<Tween> running = new List<Tween>();

        readonly float duration;
        readonly Action<float> apply;
        float elapsed;
        Ease? ease;
        int loops = 1;
        bool yoyo;
        Action onComplete;

        internal Tween(float duration, Action<float> apply)
        {
            this.duration = duration;
            this.apply = apply;
            running.Add(this);
        }

        public Tween SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }

        /// <summary>
        /// A loops value of -1, which DOTween treats as endless, is taken here as a count, and the
        /// tween then ends on its first step.
        /// </summary>
        public Tween SetLoops(int loops, LoopType loopType)
        {
            this.loops = loops;
            yoyo = loopType == LoopType.Yoyo;
            return this;
        }

        public Tween OnComplete(Action action)
        {
            onComplete = action;
            return this;
        }

        internal static void StepAll(float deltaTime)
        {
            foreach (Tween tween in running.ToArray())
            {
                tween.Step(deltaTime);
            }
        }

        // A Yoyo loop plays every second loop backwards; OnComplete runs once, after the last loop.
        void Step(float deltaTime)
        {
            elapsed = Math.Min(elapsed + deltaTime, duration * loops);
            int loop = Math.Min((int)(elapsed / duration), loops - 1);
            float t = (elapsed - loop * duration) / duration;
            apply(Eased(yoyo && loop % 2 == 1 ? 1 - t : t));
            if (elapsed >= duration * loops)
            {
                running.Remove(this);
                onComplete?.Invoke();
            }
        }

        float Eased(float t)
        {
            switch (ease)
            {
                case Ease.InExpo:
                    return t == 0 ? 0 : (float)Math.Pow(2, 10 * (t - 1));
                case Ease.InOutQuad:
                    return t < 0.5f ? 2 * t * t : 1 - (2 - 2 * t) * (2 - 2 * t) / 2;
                default:
                    // With no SetEase the stub moves linearly, unlike DOTween, whose default ease
                    // is OutQuad.
                    return t;
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tween DOFade(this Graphic target, float endValue, float duration)
        {
            float from = target.color.a;
            return new Tween(duration, t => target.color = new Color(target.color.r, target.color.g, target.color.b, from + (endValue - from) * t));
        }

        public static Tween DOMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = target.position;
            return new Tween(duration, t => target.position = from + (endValue - from) * t);
        }

        public static Tween DOScale(this Transform target, float endValue, float duration)
        {
            return Scale(target, new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tween DOScaleX(this Transform target, float endValue, float duration)
        {
            return Scale(target, new Vector3(endValue, target.localScale.y, target.localScale.z), duration);
        }

        static Tween Scale(Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = target.localScale;
            return new Tween(duration, t => target.localScale = from + (endValue - from) * t);
        }
    }
}
