using System;
using UnityEngine;

public class ControllerRane : ControllerLivello
{
	/// <summary>
	/// Red jumps first; against the CPU blue's frog jumps by itself.
	/// </summary>
	public override void Start()
	{
		base.Start();
		GameManager.turno = 0;
		ranaBlu.cpu = CPU;
		randomizzatore = new RandomizerNonRipete(posizioniMosca.Length);
		ImpostaSogliaSpawn();
	}

	/// <summary>
	/// The wait before the next fly: against the CPU the one its difficulty gives, else a random one
	/// between the two limits.
	/// </summary>
	private void ImpostaSogliaSpawn()
	{
		timerSpawn = 0;
		sogliaSpawn = CPU ? valoreSogliaCPU.PrendiValore(impostazioneDifficolta) : UnityEngine.Random.Range(sogliaSpawnMinima, sogliaSpawnMassima);
	}

	private void Update()
	{
		if (vinto)
		{
			return;
		}
		timerSpawn += Time.deltaTime;
		if (timerSpawn >= sogliaSpawn)
		{
			CompariMosca();
			ImpostaSogliaSpawn();
		}
	}

	private int ContaMosche()
	{
		int a = 0;
		foreach (PosizioneMosca posizioneMosca in posizioniMosca)
		{
			if (posizioneMosca.occupata)
			{
				a++;
			}
		}
		return a;
	}

	/// <summary>
	/// A fly comes to a free spot, drawn without repeats, while fewer than the most allowed are in play.
	/// </summary>
	public void CompariMosca()
	{
		SvuotaPosizioniLibere();
		if (ContaMosche() >= moscheMassimeContemporaneamente || ContaMosche() == posizioniMosca.Length)
		{
			return;
		}
		PosizioneMosca posizioneMosca;
		do
		{
			posizioneMosca = posizioniMosca[randomizzatore.Estrai()];
		}
		while (posizioneMosca.occupata);
		SpawnaMosca(posizioneMosca);
	}

	/// <summary>
	/// A spot whose insect has gone (eaten, or dead and sunk) is free again.
	/// </summary>
	private void SvuotaPosizioniLibere()
	{
		foreach (PosizioneMosca posizioneMosca in posizioniMosca)
		{
			if (posizioneMosca.occupata && (posizioneMosca.mosca == null || !posizioneMosca.mosca.activeInHierarchy))
			{
				posizioneMosca.mosca = null;
				posizioneMosca.occupata = false;
			}
		}
	}

	/// <summary>
	/// A fly or a dragonfly, as it comes, from its pool to the spot.
	/// </summary>
	private void SpawnaMosca(PosizioneMosca posizioneMosca)
	{
		PoolSystem pool = UnityEngine.Random.Range(0, 2) == 0 ? poolMosche : poolLibellule;
		GameObject mosca = pool.Istanzia(posizioneMosca.posizione.position, Vector3.zero);
		if (mosca == null)
		{
			return;
		}
		posizioneMosca.mosca = mosca;
		posizioneMosca.occupata = true;
	}

	[Header("--Spawn--")]
	public float sogliaSpawnMinima;

	public float sogliaSpawnMassima;

	/// <summary>
	/// Upper limit on how many flies can be in play at once.
	/// </summary>
	public int moscheMassimeContemporaneamente;

	public ValoreDifficolta valoreSogliaCPU;

	[Header("--Rana--")]
	public Rana ranaBlu;

	public Transform[] posizioniSpawnMosca;

	public PosizioneMosca[] posizioniMosca;

	public PoolSystem poolMosche;

	public PoolSystem poolLibellule;

	private float timerSpawn;

	private float sogliaSpawn;

	private RandomizerNonRipete randomizzatore;

	[Serializable]
	public class PosizioneMosca
	{
		public GameObject mosca;

		public Transform posizione;

		/// <summary>
		/// Marks the spot as taken so that a new fly appears only at a free spot.
		/// </summary>
		public bool occupata;
	}
}
