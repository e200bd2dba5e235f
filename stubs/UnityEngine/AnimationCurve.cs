// Stand-in for UnityEngine.AnimationCurve and Keyframe: a curve of keys with tangents, evaluated as Hermite splines.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [Serializable]
    public struct Keyframe
    {
        /// <summary>
        /// Keys have no in or out weights here, so WeightedMode changes nothing and every segment
        /// is an unweighted Hermite curve, unlike Unity's weighted keys.
        /// </summary>
        public float time, value, inTangent, outTangent;

        public Keyframe(float time, float value) : this(time, value, 0, 0) { }

        public Keyframe(float time, float value, float inTangent, float outTangent)
        {
            this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent;
        }
    }

    public enum WeightedMode { None, In, Out, Both }

    public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }

    [Serializable]
    public class AnimationCurve
    {
        List<Keyframe> keyList = new List<Keyframe>();

        public AnimationCurve() { }

        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

        public Keyframe[] keys
        {
            get => keyList.ToArray();
            set => keyList = (value ?? new Keyframe[0]).OrderBy(k => k.time).ToList();
        }

        public int length => keyList.Count;
        public WrapMode preWrapMode { get; set; }
        public WrapMode postWrapMode { get; set; }

        public int AddKey(Keyframe key)
        {
            if (keyList.Any(k => k.time == key.time)) return -1;
            int index = keyList.FindIndex(k => k.time > key.time);
            if (index < 0) index = keyList.Count;
            keyList.Insert(index, key);
            return index;
        }

        /// <summary>Adds a key with smooth tangents (the slope between its neighbours); its neighbours are smoothed again too.</summary>
        public int AddKey(float time, float value)
        {
            int index = AddKey(new Keyframe(time, value));
            for (int i = Math.Max(0, index - 1); index >= 0 && i <= Math.Min(keyList.Count - 1, index + 1); i++)
            {
                Keyframe before = keyList[Math.Max(0, i - 1)], after = keyList[Math.Min(keyList.Count - 1, i + 1)];
                float tangent = after.time > before.time ? (after.value - before.value) / (after.time - before.time) : 0;
                keyList[i] = new Keyframe(keyList[i].time, keyList[i].value, tangent, tangent);
            }
            return index;
        }

        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            float tangent = timeEnd == timeStart ? 0 : (valueEnd - valueStart) / (timeEnd - timeStart);
            return new AnimationCurve(new Keyframe(timeStart, valueStart, 0, tangent), new Keyframe(timeEnd, valueEnd, tangent, 0));
        }

        public float Evaluate(float time)
        {
            if (keyList.Count == 0) return 0;
            Keyframe first = keyList[0], last = keyList[keyList.Count - 1];
            float span = last.time - first.time;
            if (span > 0 && (time < first.time || time > last.time))
            {
                WrapMode mode = time < first.time ? preWrapMode : postWrapMode;
                float offset = time - first.time;
                if (mode == WrapMode.Loop) time = first.time + offset - (float)Math.Floor(offset / span) * span;
                else if (mode == WrapMode.PingPong)
                {
                    float p = offset - (float)Math.Floor(offset / (2 * span)) * 2 * span;
                    time = first.time + (p > span ? 2 * span - p : p);
                }
            }
            if (time <= first.time) return first.value;
            if (time >= last.time) return last.value;
            int i = keyList.FindIndex(k => k.time > time);
            Keyframe a = keyList[i - 1], b = keyList[i];
            float dt = b.time - a.time, t = (time - a.time) / dt;
            float t2 = t * t, t3 = t2 * t;
            return (2 * t3 - 3 * t2 + 1) * a.value + (t3 - 2 * t2 + t) * dt * a.outTangent
                 + (-2 * t3 + 3 * t2) * b.value + (t3 - t2) * dt * b.inTangent;
        }
    }
}
