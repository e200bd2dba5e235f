/*
 * Draws random integers from an inclusive range and marks each one in a bool array offset by
 * minimo. Until every value has come out once, a draw retries until it hits an unmarked value.
 * After that first full round, it only refuses the previous value, and only when the range holds
 * more than one value. Prossimo maps a draw to the array passed to the constructor.
 */
using UnityEngine;

public class RandomizerNonRipete
{
	/// <summary>
	/// Draws the indices 0 to numeroValori - 1.
	/// </summary>
	public RandomizerNonRipete(int numeroValori)
	{
		this.AggiornaLimiti(0, numeroValori - 1);
	}

	/// <summary>
	/// Draws the transforms of the array, each by its index.
	/// </summary>
	public RandomizerNonRipete(Transform[] trasformi) : this(trasformi.Length)
	{
		this.trasformi = trasformi;
	}

	public int NuovoValore()
	{
		return this.Estrai();
	}

	public int RandomizeIntero()
	{
		return this.Estrai();
	}

	public Transform Prossimo()
	{
		return this.trasformi[this.Estrai()];
	}

	public int GetUltimoNumeroEstratto()
	{
		return this.ultimoNumeroEstratto;
	}

	public int GetNumeroEstrazioniEffettuate()
	{
		// This counts the distinct values marked in the current round, not every draw, and it
		// returns to 0 when a round completes.
		return this.numeroEstrazioniEffettuate;
	}

	public bool HaEstrattoTuttiAlmenoUnaVolta()
	{
		return this.haEstrattoTuttiAlmenoUnaVolta;
	}

	public void AggiornaLimiti(int minimo, int massimo)
	{
		// Inverted limits are refused with an error, and the earlier limits and history stay in
		// place; a count of zero passed to the constructor ends up here.
		if (minimo > massimo)
		{
			Debug.LogError("Il limite minimo non può essere più grande del limite massimo!");
			return;
		}
		this.minimo = minimo;
		this.massimo = massimo;
		this.lunghezzaArray = massimo - minimo + 1;
		this.listaNumeriEstratti = new bool[this.lunghezzaArray];
		this.ResettaNumeriEstratti();
	}

	public void ResettaNumeriEstratti()
	{
		for (int i = 0; i < this.lunghezzaArray; i++)
		{
			this.listaNumeriEstratti[i] = false;
		}
		this.ultimoNumeroEstratto = 0;
		this.numeroEstrazioniEffettuate = 0;
		this.haEstrattoTuttiAlmenoUnaVolta = false;
	}

	public void SetNumeroComeGiaEstratto(int indiceDaSegnare)
	{
		if (indiceDaSegnare >= this.minimo && indiceDaSegnare <= this.massimo)
		{
			if (!this.listaNumeriEstratti[indiceDaSegnare - this.minimo])
			{
				this.numeroEstrazioniEffettuate++;
			}
			this.listaNumeriEstratti[indiceDaSegnare - this.minimo] = true;
			this.ultimoNumeroEstratto = indiceDaSegnare;
		}
	}

	public int Estrai()
	{
		// Random.Range for ints excludes its upper bound, hence massimo + 1. Example: the range 0
		// to 1 alternates 0, 1, 0, 1 after its first round, and a one-value range always returns
		// that value.
		int i = Random.Range(this.minimo, this.massimo + 1);
		while ((!this.haEstrattoTuttiAlmenoUnaVolta && this.listaNumeriEstratti[i - this.minimo]) || (i == this.ultimoNumeroEstratto && this.lunghezzaArray > 1))
		{
			i = Random.Range(this.minimo, this.massimo + 1);
		}
		this.SetNumeroComeGiaEstratto(i);
		this.ControllaSeTuttiEstratti();
		// This is set again after ControllaSeTuttiEstratti because completing a round resets
		// ultimoNumeroEstratto to 0.
		this.ultimoNumeroEstratto = i;
		return i;
	}

	private void ControllaSeTuttiEstratti()
	{
		bool restaDaEstrarre = false;
		for (int i = 0; i < this.lunghezzaArray; i++)
		{
			if (!this.listaNumeriEstratti[i])
			{
				restaDaEstrarre = true;
				break;
			}
		}
		if (!restaDaEstrarre)
		{
			this.ResettaNumeriEstratti();
			this.haEstrattoTuttiAlmenoUnaVolta = true;
		}
	}

	private int minimo;

	private int massimo;

	private int lunghezzaArray;

	private bool[] listaNumeriEstratti;

	private int ultimoNumeroEstratto;

	private int numeroEstrazioniEffettuate;

	private bool haEstrattoTuttiAlmenoUnaVolta;

	private Transform[] trasformi;

	public float rispostaNormalizzata;
}
