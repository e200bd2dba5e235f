// Stand-in for LeanTween: tweens that move their value frame by frame over their time, with their ease, and call back
// at the end; delayed calls; cancelling by object.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class LTDescr
{
    static int nextId;

    internal GameObject target;
    internal float delay, time, passed;
    internal Action<float> apply;
    internal Action onComplete;
    internal AnimationCurve curve;
    internal Func<float, float> ease = t => t;
    internal bool pingPong, forward = true;

    public int id { get; } = ++nextId;
    public Transform toTrans => target != null ? target.transform : null;

    public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }
    public LTDescr setEase(AnimationCurve curve) { this.curve = curve; return this; }
    public LTDescr setEase(LeanTweenType easeType)
    {
        const float s = 1.70158f * 1.525f;
        // Only easeInOutBack is modelled here; every other LeanTweenType, easeOutQuad included,
        // gives a linear ease, while LeanTween applies the curve it names.
        ease = easeType == LeanTweenType.easeInOutBack
            ? t => t < 0.5f ? 4 * t * t * ((s + 1) * 2 * t - s) / 2 : ((2 * t - 2) * (2 * t - 2) * ((s + 1) * (2 * t - 2) + s) + 2) / 2
            : t => t;
        return this;
    }
    public LTDescr setEaseOutQuad() { ease = t => -t * (t - 2); return this; }
    public LTDescr setLoopPingPong() { pingPong = true; return this; }

    /// <summary>One step; true once the tween has ended.</summary>
    internal bool Update(float delta)
    {
        if (target is not null && !target) return true;
        passed += delta;
        if (passed < delay) return false;
        float t = time <= 0 ? 1 : Mathf.Clamp01((passed - delay) / time);
        float k = curve != null && curve.length > 0 ? curve.Evaluate(t) : ease(t);
        apply?.Invoke(forward ? k : 1 - k);
        if (t < 1) return false;
        if (pingPong)
        {
            forward = !forward;
            passed = delay;
            return false;
        }
        onComplete?.Invoke();
        return true;
    }
}

public static class LeanTween
{
    sealed class Runner : MonoBehaviour
    {
        void Update()
        {
            foreach (LTDescr tween in tweens.ToArray())
                if (tweens.Contains(tween) && tween.Update(Time.deltaTime)) tweens.Remove(tween);
        }
    }

    static readonly List<LTDescr> tweens = new List<LTDescr>();
    static Runner runner;

    static LeanTween() => Engine.Resetting += () => { tweens.Clear(); runner = null; };

    /// <summary>The tweens running.</summary>
    public static LTDescr[] descrs => tweens.ToArray();

    static LTDescr Add(GameObject target, float time, Action<float> apply, float delay = 0)
    {
        if (runner == null)
        {
            var go = new GameObject("LeanTween");
            UnityEngine.Object.DontDestroyOnLoad(go);
            runner = go.AddComponent<Runner>();
        }
        var tween = new LTDescr { target = target, time = time, delay = delay, apply = apply };
        tweens.Add(tween);
        return tween;
    }

    public static LTDescr delayedCall(float delayTime, Action callback) => Add(null, 0, null, delayTime).setOnComplete(callback);

    public static LTDescr delayedCall(GameObject gameObject, float delayTime, Action callback) => Add(gameObject, 0, null, delayTime).setOnComplete(callback);

    public static LTDescr alphaCanvas(CanvasGroup canvasGroup, float to, float time)
    {
        float from = canvasGroup.alpha;
        return Add(canvasGroup.gameObject, time, k => canvasGroup.alpha = Mathf.LerpUnclamped(from, to, k));
    }

    public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
    {
        Vector3 from = gameObject.transform.localScale;
        return Add(gameObject, time, k => gameObject.transform.localScale = Vector3.LerpUnclamped(from, to, k));
    }

    public static LTDescr moveLocalX(GameObject gameObject, float to, float time)
    {
        Transform t = gameObject.transform;
        float from = t.localPosition.x;
        return Add(gameObject, time, k => t.localPosition = new Vector3(Mathf.LerpUnclamped(from, to, k), t.localPosition.y, t.localPosition.z));
    }

    public static void cancel(GameObject gameObject) => tweens.RemoveAll(t => t.target == gameObject);

    public static void cancel(int id) => tweens.RemoveAll(t => t.id == id);
}

/// <summary>LeanTween's test helper: a failed check is logged as an error.</summary>
public static class LeanTest
{
    public static void error(bool condition, string message)
    {
        if (!condition) Debug.LogError(message);
    }
}
