using UnityEngine;

public class SingletonIstanziabile<T> : MonoBehaviour where T : Component
{
	public static T instance { get; private set; }

    /// <summary>
    /// Read-only from outside; Awake sets it.
    /// </summary>
    public static bool IsCreato { get; private set; }

    /// <summary>
    /// Creates the object with its component when none exists yet.
    /// </summary>
    public static T Instance
    {
        get
        {
            if (instance == null)
                new GameObject(typeof(T).Name).AddComponent<T>();
            return instance;
        }
    }

    public static T Istanza => Instance;
    public static T istanza => Instance;

	/// <summary>
	/// Virtual so subclasses can add their own startup.
	/// </summary>
	public virtual void Awake()
	{
		instance = this as T;
		IsCreato = true;
	}
}
