using UnityEngine;

public class SingletonIstanziabile<T> : MonoBehaviour where T : Component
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

	/// <summary>
	/// Virtual so subclasses can add their own startup.
	/// </summary>
	public virtual void Awake()
	{
	}
}
