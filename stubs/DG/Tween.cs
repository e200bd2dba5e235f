// Stand-in for DOTween's Tween (DG.Tweening): a tween's time, ease, delay, loops, link and callbacks, moved frame by frame by DOTween's runner.
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Unset, Linear, InQuad, OutQuad, InCubic, OutCubic, OutQuart }

    public enum LoopType { Restart, Yoyo }

    public enum LinkBehaviour { KillOnDisable, KillOnDestroy }

    /// <summary>Every tween here runs in Update.</summary>
    public enum UpdateType { Normal }

    public abstract class Tween
    {
        public TweenCallback onComplete;
        internal TweenCallback onUpdate;
        internal object target;
        internal float duration, delay, position;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;
        internal AnimationCurve curve;
        internal GameObject link;
        internal LinkBehaviour linkBehaviour;
        internal bool autoKill = true, playing = true, backwards, relative, started, killed, unscaled;

        public Tween SetEase(Ease ease) { this.ease = ease; curve = null; return this; }
        public Tween SetEase(AnimationCurve curve) { this.curve = curve; return this; }
        public Tween SetDelay(float delay) { this.delay = delay; return this; }
        public Tween SetLoops(int loops, LoopType loopType = LoopType.Restart) { this.loops = loops; this.loopType = loopType; return this; }
        public Tween SetLink(GameObject gameObject, LinkBehaviour behaviour = LinkBehaviour.KillOnDestroy) { link = gameObject; linkBehaviour = behaviour; return this; }
        public Tween SetAutoKill(bool autoKill) { this.autoKill = autoKill; return this; }
        public Tween SetRelative() { relative = true; return this; }
        public Tween SetUpdate(UpdateType updateType) => this;
        public Tween OnComplete(TweenCallback action) { onComplete = action; return this; }
        public Tween OnUpdate(TweenCallback action) { onUpdate = action; return this; }
        public Tween Pause() { playing = false; return this; }
        public void PlayForward() { backwards = false; playing = true; }
        public void PlayBackwards() { backwards = true; playing = true; }
        public void Kill() { killed = true; DOTween.tweens.Remove(this); }
        public bool IsPlaying() => playing && !killed;
        /// <summary>A coroutine yielding this waits until the tween has ended or is killed.</summary>
        public CustomYieldInstruction WaitForCompletion() => new WaitWhile(() => !killed && position < Duration());
        /// <summary>The whole time of the tween with its loops; endless loops never end.</summary>
        public float Duration() => loops < 0 ? float.PositiveInfinity : duration * loops;

        /// <summary>Called once, when the tween first renders: it reads its start values then.</summary>
        internal virtual void Startup() { }

        /// <summary>Shows the tween at that time of one loop.</summary>
        internal abstract void Apply(float time);

        /// <summary>The ease at t in 0..1; Unset takes the default ease, OutQuad.</summary>
        internal float Evaluate(float t)
        {
            if (curve != null) return curve.Evaluate(t);
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InQuad: return t * t;
                case Ease.InCubic: return t * t * t;
                case Ease.OutCubic: return 1 - Mathf.Pow(1 - t, 3);
                case Ease.OutQuart: return 1 - Mathf.Pow(1 - t, 4);
                default: return 1 - (1 - t) * (1 - t);
            }
        }

        /// <summary>One frame; true once the tween is over and leaves the runner.</summary>
        internal bool Step(float delta)
        {
            if (killed || link is not null && (!link || linkBehaviour == LinkBehaviour.KillOnDisable && !link.activeInHierarchy)) return killed = true;
            if (!playing) return false;
            if (delay > 0)
            {
                delay -= delta;
                if (delay > 0) return false;
                delta = -delay;
            }
            Goto(position + (backwards ? -delta : delta));
            if (backwards ? position > 0 : position < Duration()) return false;
            playing = false;
            if (backwards) return false;
            onComplete?.Invoke();
            return killed = autoKill;
        }

        /// <summary>Renders the tween at that time; each loop passed on the way is ended first.</summary>
        internal void Goto(float to)
        {
            if (!started) { started = true; Startup(); }
            to = Mathf.Clamp(to, 0, Duration());
            for (int loop = Loop(position); loop < Loop(to); loop++) Render(loop, duration);
            position = to;
            Render(Loop(to), to - Loop(to) * duration);
            onUpdate?.Invoke();
        }

        int Loop(float at) => duration > 0 ? Mathf.Min((int)(at / duration), loops < 0 ? int.MaxValue : loops - 1) : 0;

        void Render(int loop, float time) => Apply(loopType == LoopType.Yoyo && loop % 2 == 1 ? duration - time : time);
    }
}
