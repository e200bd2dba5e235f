// Stand-in for DOTween's shortcuts (DG.Tweening): tweens of a transform's position, scale and rotation, shakes and punches, and of colours, started from the values at their start.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        static Tweener Add(object target, float duration, Func<Tween, Action<float>> startup) => DOTween.Add(new Tweener(target, duration, startup));

        /// <summary>Kills the tweens started on this component.</summary>
        public static void DOKill(this Component target)
        {
            foreach (Tween tween in DOTween.tweens.FindAll(t => t.target == (object)target)) tween.Kill();
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
            => Add(target, duration, t => { Vector3 from = target.position; return k => target.position = Vector3.LerpUnclamped(from, endValue, k); });

        public static Tweener DOMoveX(this Transform target, float endValue, float duration)
            => Add(target, duration, t => { float from = target.position.x; return k => target.position = new Vector3(Mathf.LerpUnclamped(from, endValue, k), target.position.y, target.position.z); });

        public static Tweener DOMoveY(this Transform target, float endValue, float duration)
            => Add(target, duration, t => { float from = target.position.y; return k => target.position = new Vector3(target.position.x, Mathf.LerpUnclamped(from, endValue, k), target.position.z); });

        /// <summary>Moves the position to <paramref name="endValue"/> in <paramref name="numJumps"/> hops, each rising <paramref name="jumpPower"/> along y and falling back as the eased way goes on.</summary>
        public static Tweener DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration)
            => Add(target, duration, t =>
            {
                Vector3 from = target.position;
                return k =>
                {
                    float hop = k * numJumps - MathF.Floor(k * numJumps);
                    target.position = Vector3.LerpUnclamped(from, endValue, k) + Vector3.up * jumpPower * 4 * hop * (1 - hop);
                };
            });

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
            => Add(target, duration, t => { Vector3 from = target.localPosition; return k => target.localPosition = Vector3.LerpUnclamped(from, endValue, k); });

        public static Tweener DOScale(this Transform target, float endValue, float duration)
            => Add(target, duration, t => { Vector3 from = target.localScale; return k => target.localScale = Vector3.LerpUnclamped(from, Vector3.one * endValue, k); });

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
            => Add(target, duration, t => { Vector3 from = target.localScale; return k => target.localScale = Vector3.LerpUnclamped(from, endValue, k); });

        /// <summary>Turns to the euler angles given, or by them when relative.</summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
            => Add(target, duration, t => { Vector3 from = target.eulerAngles, to = t.relative ? from + endValue : endValue; return k => target.eulerAngles = Vector3.LerpUnclamped(from, to, k); });

        /// <summary>Moves the position to a new random point up to <paramref name="strength"/> away, <paramref name="vibrato"/> times over the tween, smaller as it ends, and back.</summary>
        public static Tweener DOShakePosition(this Transform target, float duration, float strength, int vibrato)
            => Add(target, duration, t =>
            {
                Vector3 from = target.position, offset = Vector3.zero;
                int shake = -1;
                return k =>
                {
                    if ((int)(k * vibrato) != shake) { shake = (int)(k * vibrato); offset = UnityEngine.Random.insideUnitSphere * strength * (1 - k); }
                    target.position = from + (k < 1 ? offset : Vector3.zero);
                };
            });

        /// <summary>Swings the scale towards start + <paramref name="punch"/> and back, <paramref name="vibrato"/> times, fading out; <paramref name="elasticity"/> is how far it swings past the start the other way.</summary>
        public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato, float elasticity)
            => Add(target, duration, t =>
            {
                Vector3 from = target.localScale;
                return k =>
                {
                    float swing = Mathf.Sin(k * vibrato * 2 * MathF.PI);
                    target.localScale = from + punch * (1 - k) * (swing < 0 ? swing * elasticity : swing);
                };
            });

        public static Tweener DOColor(this SpriteRenderer target, Color endValue, float duration)
            => Add(target, duration, t => { Color from = target.color; return k => target.color = Color.LerpUnclamped(from, endValue, k); });

        public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration)
            => Add(target, duration, t => { Color from = target.color; return k => target.color = new Color(from.r, from.g, from.b, Mathf.LerpUnclamped(from.a, endValue, k)); });

        public static Tweener DOColor(this Material target, Color endValue, float duration)
            => Add(target, duration, t => { Color from = target.color; return k => target.color = Color.LerpUnclamped(from, endValue, k); });
    }
}
