/// <summary>
/// Selects how an impact pushes objects, along a direction or outward from a point, and whose the
/// impact's effect is (VFXManager: Normale in its own colour, Avversario in red).
/// </summary>
public enum TipoImpatto
{
	Direzione,

	Radiale,

	RadialePiccolo,

	Normale,

	Avversario
}
