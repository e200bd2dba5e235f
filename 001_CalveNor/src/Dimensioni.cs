/// <summary>
/// Whether a piece lives in 2D or 3D physics, or is told by its components.
/// </summary>
public enum Dimensioni
{
	Auto,
	bidimensionale
}
