/// <summary>
/// Names the nine curves an animation can follow, from Lineare to Pulse.
/// </summary>
public enum TipoCurvaAnimazione
{
	Lineare,

	LineareInversa,

	Smooth,

	Esponenziale,

	Logaritmica,

	LogaritmicaInversa,

	BackOut,

	BackIn,

	Pulse
}
