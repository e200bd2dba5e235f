// Stand-in for DOTween's Sequence (DG.Tweening): tweens, intervals and callbacks one after the other on one time line.
using System.Collections.Generic;

namespace DG.Tweening
{
    public class Sequence : Tween
    {
        readonly List<(float at, Tween tween, TweenCallback callback)> items = new List<(float, Tween, TweenCallback)>();
        float last = -1;

        public Sequence Append(Tween tween)
        {
            DOTween.tweens.Remove(tween);
            items.Add((duration, tween, null));
            duration += tween.Duration();
            return this;
        }

        public Sequence AppendInterval(float interval) { duration += interval; return this; }
        public Sequence AppendCallback(TweenCallback callback) { items.Add((duration, null, callback)); return this; }
        public Sequence PrependCallback(TweenCallback callback) { items.Insert(0, (0, null, callback)); return this; }

        /// <summary>Tweens reached are shown at their own time; a callback runs when the time passes it, again in each loop.</summary>
        internal override void Apply(float time)
        {
            if (time < last) last = -1;
            foreach (var item in items)
                if (item.at <= time)
                {
                    if (item.tween != null) item.tween.Goto(time - item.at);
                    else if (item.at > last) item.callback?.Invoke();
                }
            last = time;
        }
    }
}
