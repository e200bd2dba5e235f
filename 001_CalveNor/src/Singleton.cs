/*
 * Keeps one static instance per component type T, which Awake sets, so a later Awake replaces it.
 */
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : Component
{
	public static T instance { get; private set; }

    /// <summary>
    /// Read-only from outside; Awake sets it.
    /// </summary>
    public static bool IsCreato { get; private set; }

    public static T Instance
    {
        get
        {
            return instance;
        }
    }

    public static T Istanza => instance;
    public static T istanza => instance;

	public virtual void Awake()
	{
		// If the object is not a T, this stores null.
		instance = this as T;
		IsCreato = true;
	}
}
