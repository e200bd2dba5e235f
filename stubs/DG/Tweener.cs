// Stand-in for DOTween's Tweener (DG.Tweening): one value moved from where it is at the start to its end, with the ease.
using System;

namespace DG.Tweening
{
    public class Tweener : Tween
    {
        readonly Func<Tween, Action<float>> startup;
        Action<float> apply;

        /// <summary><paramref name="startup"/> reads the start value and gives what sets the value at an eased 0..1.</summary>
        internal Tweener(object target, float duration, Func<Tween, Action<float>> startup)
        {
            this.target = target;
            this.duration = duration;
            this.startup = startup;
        }

        internal override void Startup() => apply = startup(this);

        internal override void Apply(float time) => apply(Evaluate(duration > 0 ? time / duration : 1));
    }
}
