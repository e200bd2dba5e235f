using System;
using UnityEngine;

public partial class Pendolo
{
	/// <summary>
	/// Points of the swing that another script aims at: where it is fastest, and its two ends.
	/// </summary>
	[Serializable]
	public class LoopLFO
	{
		public Transform puntoMaggioreVelocita;
		public Transform puntoSindistra;
		public Transform puntoDestra;
	}

	public LoopLFO loopLFO;

	/// <summary>
	/// True in the second half of each cycle, while the swing comes back.
	/// </summary>
	public bool fase => this.tempo - this.currentKeyframe >= 0.5f;

	public float GetVelocita()
	{
		return this.velocita;
	}

	public void SetVelocita(float velocita)
	{
		this.velocita = velocita;
	}
}
