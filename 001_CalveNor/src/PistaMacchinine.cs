/*
 * Holds one per-track value, riduzioneVelocitaSuSterrato, which the inspector keeps between 0 and
 * 1.
 */
using System;
using UnityEngine;

public class PistaMacchinine : MonoBehaviour
{
	[Range(0f, 1f)]
	[Header("Variabili supplementari: PistaMacchinine")]
	public float riduzioneVelocitaSuSterrato;
}
