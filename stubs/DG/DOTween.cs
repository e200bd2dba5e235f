// Stand-in for DOTween (DG.Tweening): the tweens running, stepped each frame by a runner object; tweens of a value and sequences.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        sealed class Runner : MonoBehaviour
        {
            void Update()
            {
                // Each tween here is stepped only in this Update, by scaled or unscaled time;
                // DOTween itself also offers late, fixed and manual updates, which this stub
                // lacks.
                foreach (Tween tween in tweens.ToArray())
                    if (tweens.Contains(tween) && tween.Step(tween.unscaled ? Time.unscaledDeltaTime : Time.deltaTime)) tweens.Remove(tween);
            }
        }

        internal static readonly List<Tween> tweens = new List<Tween>();
        static Runner runner;

        static DOTween() => Engine.Resetting += () => { tweens.Clear(); runner = null; };

        internal static T Add<T>(T tween) where T : Tween
        {
            if (runner == null)
            {
                var go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                runner = go.AddComponent<Runner>();
            }
            tweens.Add(tween);
            return tween;
        }

        public static Tweener To(Func<float> getter, Action<float> setter, float endValue, float duration)
            => Add(new Tweener(null, duration, t => { float from = getter(); return k => setter(Mathf.LerpUnclamped(from, endValue, k)); }));

        public static Tweener To(Action<float> setter, float startValue, float endValue, float duration)
            => Add(new Tweener(null, duration, t => k => setter(Mathf.LerpUnclamped(startValue, endValue, k))));

        public static Sequence Sequence() => Add(new Sequence());
    }
}
