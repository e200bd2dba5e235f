// Stand-in for UnityEngine.MonoBehaviour: a script whose messages the loop calls, with its coroutines and Invoke.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, onEnableCalled;

        internal void ResetLifecycle()
        {
            awoken = started = onEnableCalled = false;
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            return Engine.StartCoroutine(this, routine);
        }

        public Coroutine StartCoroutine(string methodName, object value = null)
        {
            MethodInfo method = Engine.FindMethod(GetType(), methodName, value?.GetType());
            return StartCoroutine((IEnumerator)method.Invoke(this, value == null ? null : new[] { value }));
        }

        public void StopCoroutine(Coroutine routine) => Engine.StopCoroutines(this, c => c == routine);

        public void StopCoroutine(IEnumerator routine) => Engine.StopCoroutines(this, c => c.routine == routine);

        public void StopCoroutine(string methodName) => Engine.StopCoroutines(this, c => c.methodName == methodName);

        public void StopAllCoroutines() => Engine.StopCoroutines(this, c => true);

        public void Invoke(string methodName, float time) => Engine.Invoke(this, methodName, time);

        public static void print(object message) => Debug.Log(message);
    }

    public class YieldInstruction { }

    /// <summary>A running coroutine: the enumerators it has entered and what it waits for.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal System.Collections.Generic.Stack<IEnumerator> stack = new System.Collections.Generic.Stack<IEnumerator>();
        internal object waitingFor;
        internal float resumeAt;
        internal bool done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }

    public sealed class WaitForSecondsRealtime : CustomYieldInstruction
    {
        float until = -1;
        public float waitTime { get; set; }
        public WaitForSecondsRealtime(float time) { waitTime = time; }

        public override bool keepWaiting
        {
            get
            {
                if (until < 0) until = Time.realtimeSinceStartup + waitTime;
                if (Time.realtimeSinceStartup < until) return true;
                until = -1;
                return false;
            }
        }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly System.Func<bool> predicate;
        public WaitUntil(System.Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting => !predicate();
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly System.Func<bool> predicate;
        public WaitWhile(System.Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting => predicate();
    }

    /// <summary>An operation that finishes later (a scene load, a web request); a coroutine that yields it waits for isDone.</summary>
    public class AsyncOperation : YieldInstruction
    {
        bool finished;
        public bool isDone => finished;
        public float progress { get; protected internal set; }
        public bool allowSceneActivation { get; set; } = true;
        public int priority { get; set; }
        /// <summary>
        /// In this stub a handler added after Finish has run is never called, where Unity calls a
        /// handler added after completion straight away.
        /// </summary>
        public event System.Action<AsyncOperation> completed;

        protected internal void Finish()
        {
            if (finished) return;
            progress = 1;
            finished = true;
            completed?.Invoke(this);
        }
    }
}
