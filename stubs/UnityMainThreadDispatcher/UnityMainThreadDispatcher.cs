// Stand-in for UnityMainThreadDispatcher: runs queued coroutines on the main thread, one queue per program.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UnityMainThreadDispatcher : MonoBehaviour
{
    static UnityMainThreadDispatcher instance;
    readonly Queue<IEnumerator> queue = new Queue<IEnumerator>();

    /// <summary>
    /// Creates its own object, kept across loads, when none exists, where the library's dispatcher
    /// throws instead.
    /// </summary>
    public static UnityMainThreadDispatcher Instance()
    {
        if (instance == null)
        {
            var go = new GameObject("UnityMainThreadDispatcher");
            DontDestroyOnLoad(go);
            instance = go.AddComponent<UnityMainThreadDispatcher>();
        }
        return instance;
    }

    public void Enqueue(IEnumerator action)
    {
        lock (queue) queue.Enqueue(action);
    }

    void Update()
    {
        lock (queue)
            while (queue.Count > 0) StartCoroutine(queue.Dequeue());
    }
}
