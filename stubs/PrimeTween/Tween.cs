// Stand-in for PrimeTween's Tween: the handle of a tween, a struct whose default value stands for no tween; the tweens it starts run frame by frame on the DOTween stand-in's runner.
using DG.Tweening;
using UnityEngine;

namespace PrimeTween
{
    public struct Tween
    {
        DG.Tweening.Tween tween;

        /// <summary>Stops the tween where it is; nothing happens without one.</summary>
        public void Stop() => tween?.Kill();

        public static Tween LocalPosition(Transform target, Vector3 endValue, float duration, AnimationCurve ease)
            => new Tween { tween = target.DOLocalMove(endValue, duration).SetEase(ease).SetLink(target.gameObject) };

        public static Tween Color(SpriteRenderer target, UnityEngine.Color endValue, float duration)
            => new Tween { tween = target.DOColor(endValue, duration).SetLink(target.gameObject) };
    }
}
