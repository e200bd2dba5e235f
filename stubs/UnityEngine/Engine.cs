// Stand-in for the Unity player loop: the one public entry that runs frames (Engine.Step / Engine.Run) for the start and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> gameObjects = new List<GameObject>();
        internal static readonly List<ScriptableObject> scriptableObjects = new List<ScriptableObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(Object target, float at)> pendingDestroy = new List<(Object, float)>();
        static readonly List<Invocation> invocations = new List<Invocation>();
        static readonly Dictionary<(Type, string, Type), MethodInfo> methods = new Dictionary<(Type, string, Type), MethodInfo>();
        static float fixedAccumulator;
        static readonly System.Collections.Concurrent.ConcurrentQueue<Action> mainThreadQueue = new System.Collections.Concurrent.ConcurrentQueue<Action>();

        /// <summary>What Application.OpenURL was asked to open, in order.</summary>
        public static readonly List<string> OpenedUrls = new List<string>();

        /// <summary>Every line the program logged since the last Reset, with its kind.</summary>
        public static readonly List<(LogType type, string line)> LogLines = new List<(LogType, string)>();

        /// <summary>True once the program has called Application.Quit.</summary>
        public static bool QuitRequested { get; private set; }

        /// <summary>Called by Reset, so that statics kept by other stand-ins (scenes, physics, input) start again too.</summary>
        public static event Action Resetting;

        sealed class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public float at;
        }

        /// <summary>Runs one frame of <paramref name="deltaTime"/> seconds: fixed steps, Start, Update, coroutines, LateUpdate, end of frame.</summary>
        public static void Step(float deltaTime = 1f / 60f)
        {
            Time.Advance(deltaTime);
            Input.NextFrame();
            while (mainThreadQueue.TryDequeue(out Action action)) action();
            foreach (MonoBehaviour b in Live()) Started(b);
            Physics.Start();
            Physics2D.Start();
            fixedAccumulator += deltaTime * Time.timeScale;
            // Unlike Unity, which limits catching up with Time.maximumDeltaTime, one long frame
            // here runs every fixed step it covers: a deltaTime of 1 at a fixedDeltaTime of 0.02
            // gives some 50 FixedUpdates in a single Step.
            while (fixedAccumulator >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                Time.inFixedStep = true;
                foreach (MonoBehaviour b in Live()) { Started(b); Call(b, "FixedUpdate", null); }
                FixedStep?.Invoke(Time.fixedDeltaTime);
                RunCoroutines(c => c.waitingFor is WaitForFixedUpdate);
                Time.inFixedStep = false;
            }
            foreach (MonoBehaviour b in Live()) { Started(b); Call(b, "Update", null); }
            RunInvocations();
            RunCoroutines(c => !(c.waitingFor is WaitForEndOfFrame || c.waitingFor is WaitForFixedUpdate));
            foreach (MonoBehaviour b in Live()) { Started(b); Call(b, "LateUpdate", null); }
            RunCoroutines(c => c.waitingFor is WaitForEndOfFrame);
            foreach (var pending in pendingDestroy.ToArray())
                if (pending.at <= Time.time) { pendingDestroy.Remove(pending); DestroyNow(pending.target); }
            SceneManagement.SceneManager.LoadPending();
        }

        /// <summary>A script switched on during the frame gets its Start before its first update, as in Unity.</summary>
        static void Started(MonoBehaviour b)
        {
            if (b.started) return;
            b.started = true;
            Call(b, "Start", null);
        }

        /// <summary>Queues work from another thread (an outside package's callback) for the start of the next frame.</summary>
        public static void RunOnMainThread(Action action) => mainThreadQueue.Enqueue(action);

        /// <summary>Runs frames of <paramref name="deltaTime"/> until <paramref name="seconds"/> of game time have passed.</summary>
        public static void Run(float seconds, float deltaTime = 1f / 60f)
        {
            for (float t = 0; t < seconds - 1e-6f; t += deltaTime) Step(deltaTime);
        }

        /// <summary>A physics stand-in hooks its step here; it runs after each FixedUpdate.</summary>
        public static event Action<float> FixedStep;

        /// <summary>Destroys every object and starts time and the random numbers again, as a new launch of the program would.</summary>
        public static void Reset()
        {
            foreach (GameObject go in gameObjects.ToArray()) if (go.transform.parent == null) DestroyNow(go);
            foreach (ScriptableObject so in scriptableObjects.ToArray()) DestroyNow(so);
            gameObjects.Clear();
            behaviours.Clear();
            coroutines.Clear();
            pendingDestroy.Clear();
            invocations.Clear();
            while (mainThreadQueue.TryDequeue(out _)) { }
            fixedAccumulator = 0;
            OpenedUrls.Clear();
            LogLines.Clear();
            QuitRequested = false;
            Time.Reset();
            Random.Reset();
            Resetting?.Invoke();
        }

        /// <summary>The app goes to the background (true) or comes back (false): every script gets OnApplicationPause.</summary>
        public static void ApplicationPause(bool paused)
        {
            foreach (MonoBehaviour b in Live()) Call(b, "OnApplicationPause", paused);
        }

        internal static void Logged(LogType type, string line) => LogLines.Add((type, line));

        internal static void Quit()
        {
            foreach (MonoBehaviour b in Live()) Call(b, "OnApplicationQuit", null);
            PlayerPrefs.Save();
            // Unlike Unity, where Application.Quit ends the player, this only sets the flag after
            // OnApplicationQuit and the PlayerPrefs save: scripts keep running for as long as the
            // caller goes on calling Step.
            QuitRequested = true;
        }

        static List<MonoBehaviour> Live() => behaviours.Where(b => !b.destroyed && b.enabled && b.awoken && b.gameObject.activeInHierarchy).ToList();

        /// <summary>The method of that name taking no parameter (argument null) or one that accepts the argument's type.</summary>
        internal static MethodInfo FindMethod(Type type, string name, Type argument)
        {
            if (methods.TryGetValue((type, name, argument), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && !m.IsAbstract && (argument == null
                        ? m.GetParameters().Length == 0
                        : m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType.IsAssignableFrom(argument)));
            return methods[(type, name, argument)] = found;
        }

        /// <summary>Calls a message on a script; a message that returns an enumerator runs as a coroutine, as Start may.</summary>
        internal static bool Call(Object target, string name, object value)
        {
            MethodInfo method = FindMethod(target.GetType(), name, value?.GetType())
                                ?? (value != null ? FindMethod(target.GetType(), name, null) : null);
            if (method == null) return false;
            object result;
            try
            {
                result = method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return true;
            }
            if (result is IEnumerator routine && target is MonoBehaviour behaviour) behaviour.StartCoroutine(routine);
            return true;
        }

        internal static void Added(Component component)
        {
            if (component is MonoBehaviour behaviour)
            {
                behaviours.Add(behaviour);
                if (component.gameObject.activeInHierarchy) Wake(behaviour);
            }
        }

        static void Wake(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake", null);
            }
            if (b.enabled && !b.onEnableCalled && !b.destroyed && b.gameObject.activeInHierarchy)
            {
                b.onEnableCalled = true;
                Call(b, "OnEnable", null);
            }
        }

        static void Sleep(MonoBehaviour b)
        {
            if (!b.onEnableCalled) return;
            b.onEnableCalled = false;
            Call(b, "OnDisable", null);
        }

        internal static void EnabledChanged(MonoBehaviour b)
        {
            if (!b.gameObject.activeInHierarchy) return;
            if (b.enabled) Wake(b);
            else Sleep(b);
        }

        internal static void ActivationChanged(GameObject root, bool nowActive)
        {
            var tree = root.GetComponentsInChildren<MonoBehaviour>(true)
                .Where(b => b.gameObject.activeInHierarchy == nowActive).ToList();
            foreach (MonoBehaviour b in tree)
            {
                if (nowActive) Wake(b);
                else
                {
                    Sleep(b);
                    StopCoroutines(b, c => true);
                }
            }
        }

        internal static void Destroy(Object target, float delay)
        {
            if (target is null) return;
            pendingDestroy.Add((target, Time.time + delay));
        }

        internal static void DestroyNow(Object target)
        {
            if (!target) return;
            if (target is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                foreach (Component c in go.components.ToArray()) DestroyComponent(c);
                go.transform.parentTransform?.children.Remove(go.transform);
                go.destroyed = true;
                gameObjects.Remove(go);
            }
            else if (target is Transform t) DestroyNow(t.gameObject);
            else if (target is Component c)
            {
                DestroyComponent(c);
                c.gameObject.components.Remove(c);
            }
            else
            {
                if (target is ScriptableObject so)
                {
                    Call(so, "OnDisable", null);
                    Call(so, "OnDestroy", null);
                    scriptableObjects.Remove(so);
                }
                target.destroyed = true;
            }
        }

        static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour b)
            {
                if (b.gameObject.activeInHierarchy) Sleep(b);
                StopCoroutines(b, x => true);
                invocations.RemoveAll(i => i.owner == b);
                if (b.awoken) Call(b, "OnDestroy", null);
                behaviours.Remove(b);
            }
            c.destroyed = true;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, routine = routine, methodName = MethodNameOf(routine) };
            c.stack.Push(routine);
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        static string MethodNameOf(IEnumerator routine)
        {
            string typeName = routine?.GetType().Name ?? "";
            int end = typeName.IndexOf('>');
            return typeName.StartsWith("<") && end > 0 ? typeName.Substring(1, end - 1) : typeName;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (Coroutine c in coroutines.Where(c => c.owner == owner && which(c)).ToList())
            {
                c.done = true;
                coroutines.Remove(c);
            }
        }

        static bool Ready(Coroutine c)
        {
            switch (c.waitingFor)
            {
                case WaitForSeconds _: return Time.time >= c.resumeAt;
                case Coroutine other: return other.done;
                case AsyncOperation op: return op.isDone;
                default: return true;
            }
        }

        static void RunCoroutines(Func<Coroutine, bool> phase)
        {
            foreach (Coroutine c in coroutines.ToList())
                if (!c.done && c.owner && phase(c) && Ready(c)) Advance(c);
            coroutines.RemoveAll(c => c.done);
        }

        /// <summary>Steps a coroutine until it yields something to wait for, entering nested enumerators as it goes.</summary>
        static void Advance(Coroutine c)
        {
            c.waitingFor = null;
            while (!c.done && c.stack.Count > 0)
            {
                IEnumerator top = c.stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    more = false;
                    c.stack.Clear();
                }
                if (c.done) return;
                if (!more)
                {
                    if (c.stack.Count > 0) c.stack.Pop();
                    continue;
                }
                object yielded = top.Current;
                if (top is CustomYieldInstruction) return;
                if (yielded is IEnumerator nested)
                {
                    c.stack.Push(nested);
                    continue;
                }
                if (yielded is WaitForSeconds wait) c.resumeAt = Time.time + wait.seconds;
                if (yielded is Coroutine other && other.done) continue;
                if (yielded is AsyncOperation op && op.isDone) continue;
                c.waitingFor = yielded;
                return;
            }
            if (c.stack.Count == 0)
            {
                c.done = true;
                coroutines.Remove(c);
            }
        }

        internal static void Invoke(MonoBehaviour owner, string method, float time)
            => invocations.Add(new Invocation { owner = owner, method = method, at = Time.time + time });

        static void RunInvocations()
        {
            foreach (Invocation i in invocations.ToList())
            {
                if (i.at > Time.time || !i.owner || !i.owner.gameObject.activeInHierarchy) continue;
                invocations.Remove(i);
                Call(i.owner, i.method, null);
            }
        }
    }
}
