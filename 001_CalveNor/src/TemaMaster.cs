using UnityEngine;

/// <summary>
/// The look of one level (its background and decorations, the objects under this one), shown while
/// the MasterController's theme is this one.
/// </summary>
public class TemaMaster : MonoBehaviour
{
	public enum TemaLivello
	{
		Scacchi
	}

	public TemaLivello tema;
}
