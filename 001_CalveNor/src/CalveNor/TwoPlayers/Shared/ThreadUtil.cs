/*
 * Lets code on other threads hand work to Unity's main thread, and lets callers delay an action,
 * through one persistent GameObject. Initialize must run before any other call: it creates the
 * object, the component and the queue that RunOnMainThread fills under a lock and Update drains.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace CalveNor.TwoPlayers.Shared
{
    class ThreadUtil : MonoBehaviour
    {
        static ThreadUtil _instance;
        static ThreadUtil instance
        {
            get { return _instance; }
        }

        Queue<Action> actionsToRunOnMainThread;

        internal static void Initialize()
        {
            var go = new GameObject("ThreadUtil");
            // DontDestroyOnLoad keeps the component and its queued actions alive across scene
            // loads.
            GameObject.DontDestroyOnLoad(go);
            _instance = go.AddComponent<ThreadUtil>();
            _instance.actionsToRunOnMainThread = new Queue<Action>();
        }

        internal static void RunOnMainThread(Action action)
        {
            if (action != null)
            {
                lock (_instance)
                {
                    instance.actionsToRunOnMainThread.Enqueue(action);
                }
            }
        }

        internal static Coroutine CallLater(float seconds, Action action)
        {
            // The coroutine belongs to the shared object and waits in scaled game time.
            return instance.StartCoroutine(CallLaterCo(seconds, action));
        }

        static IEnumerator CallLaterCo(float seconds, Action action)
        {
            yield return new WaitForSeconds(seconds);
            if (action != null)
                action();
        }

        void Update()
        {
            if (actionsToRunOnMainThread.Count > 0)
            {
                Action firstAction;
                lock (_instance)
                {
                    firstAction = actionsToRunOnMainThread.Dequeue();
                }

                // The action runs outside the lock, so it may enqueue more work. Only one action
                // runs per frame, so three queued actions take three frames.
                firstAction();
            }
        }
    }
}
