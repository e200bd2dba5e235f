// Stand-in for DOTween's DOVirtual (DG.Tweening): a delayed call, as a sequence of one interval and the call.
namespace DG.Tweening
{
    public static class DOVirtual
    {
        /// <summary>A call after <paramref name="delay"/> seconds, of game time or of real time.</summary>
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale)
        {
            Sequence sequence = DOTween.Sequence().AppendInterval(delay).AppendCallback(callback);
            sequence.unscaled = ignoreTimeScale;
            return sequence;
        }
    }
}
