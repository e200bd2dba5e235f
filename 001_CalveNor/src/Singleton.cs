using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : Component
{
	private static T instance;

    /// <summary>
    /// Read-only from outside; no setter is declared.
    /// </summary>
    public static bool IsCreato { get; }

    public static T Instance
    {
        get
        {
            return instance;
        }
    }

	public virtual void Awake()
	{
	}
}
