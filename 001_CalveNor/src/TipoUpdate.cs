/// <summary>
/// Picks the Unity loop a step runs in, or Nessuno for none of them.
/// </summary>
public enum TipoUpdate
{
	Update,

	LateUpdate,

	FixedUpdate,

	Nessuno
}
