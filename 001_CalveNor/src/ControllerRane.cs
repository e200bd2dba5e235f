using System;
using UnityEngine;

public class ControllerRane : ControllerLivello
{
	public override void Start() { }

	private void ImpostaSogliaSpawn() { }

	private void Update() { }

	private int ContaMosche()
	{
		int a = default;
		return a;
	}
	public void CompariMosca() { }

	private void SvuotaPosizioniLibere() { }

	private void SpawnaMosca(PosizioneMosca posizioneMosca) { }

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
