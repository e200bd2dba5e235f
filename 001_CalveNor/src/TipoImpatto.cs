/// <summary>
/// Selects how an impact pushes objects, along a direction or outward from a point.
/// </summary>
public enum TipoImpatto
{
	Direzione,

	Radiale,

	RadialePiccolo
}
