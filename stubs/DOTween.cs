// Stand-in for DOTween (namespace DG.Tweening), which can't be had here: the five Transform tweens
// that the game's scripts call. Each moves its transform frame by frame on the scaled clock, ends
// exactly on its end value (a shake ends where it began) and stops when its object is destroyed.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        class Tween
        {
            public Transform target;
            public float duration;
            public float elapsed;
            public Action<float> apply;
        }

        static readonly List<Tween> tweens = new List<Tween>();

        public static void DOMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = target.position;
            Add(target, duration, p => target.position = Lerp(start, endValue, p));
        }

        public static void DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            float start = target.localPosition.x;
            Add(target, duration, p => target.localPosition.x = Lerp(start, endValue, p));
        }

        public static void DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            float start = target.localPosition.y;
            Add(target, duration, p => target.localPosition.y = Lerp(start, endValue, p));
        }

        public static void DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = target.localScale;
            Add(target, duration, p => target.localScale = Lerp(start, endValue, p));
        }

        /// <summary>
        /// Moves the transform by random offsets of up to strength around where it stood, smaller
        /// towards the end when fadeOut is set, and puts it back there at the end.
        /// </summary>
        public static void DOShakePosition(this Transform target, float duration, float strength, int vibrato,
            float randomness, bool snapping, bool fadeOut)
        {
            Vector3 start = target.position;
            Add(target, duration, p => target.position = p >= 1 ? start
                : start + new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f), 0) * (fadeOut ? strength * (1 - p) : strength));
        }

        static void Add(Transform target, float duration, Action<float> apply)
        {
            tweens.Add(new Tween { target = target, duration = duration, apply = apply });
        }

        static float Lerp(float start, float end, float p)
        {
            return p >= 1 ? end : Mathf.Lerp(start, end, p);
        }

        static Vector3 Lerp(Vector3 start, Vector3 end, float p)
        {
            return new Vector3(Lerp(start.x, end.x, p), Lerp(start.y, end.y, p), Lerp(start.z, end.z, p));
        }

        /// <summary>Moves every running tween on by the frame's scaled time; called by the engine's frame loop.</summary>
        internal static void Step(float deltaTime)
        {
            foreach (Tween tween in tweens.ToList())
            {
                if (tween.target.gameObject.destroyed)
                {
                    tweens.Remove(tween);
                }
                else if (deltaTime > 0)
                {
                    tween.elapsed += deltaTime;
                    float p = tween.duration > 0 ? tween.elapsed / tween.duration : 1;
                    tween.apply(p);
                    if (p >= 1) tweens.Remove(tween);
                }
            }
        }

        internal static void Clear()
        {
            tweens.Clear();
        }
    }
}
