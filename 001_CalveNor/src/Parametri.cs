using UnityEngine;

/// <summary>
/// The shuriken game's parameters, set on its object in the scene: how many canes a round builds,
/// how far apart they come in, and the CPU's waits between throws. Not Racchetta.Parametri, the
/// paddle's own settings, which Racchetta's code means by that name.
/// </summary>
public class Parametri : Singleton<Parametri>
{
	/// <summary>Fisso takes the value given; Casuale draws one between the bounds given.</summary>
	public enum TipoParametro { Fisso, Casuale }

	public TipoParametro TipoDeltaCanne;

	[Header("Canne")]
	public int CanneMinime;
	public int CanneMassime;

	[Header("CPU")]
	public bool CpuUsaTimeLoop;
	public float TimeLoopInDifficile;
	public float TimeLoopInFacile;

	[Header("Mirini")]
	[Tooltip("I mirini si nascondono al primo lancio")]
	public bool MirinoCliccatoPrimoLancio;

	/// <summary>
	/// The value of a parameter for the level in play: the fixed value, or one drawn between minimo
	/// and massimo, both included.
	/// </summary>
	public float ParametroPerLivello(int minimo, int massimo, float valoreFisso, TipoParametro tipo)
	{
		return tipo == TipoParametro.Fisso ? valoreFisso : Random.Range((float)minimo, massimo);
	}
}
