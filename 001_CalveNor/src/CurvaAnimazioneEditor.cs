/*
 * Holds an AnimationCurve alongside an Inspector-visible array of per-key snapshots and a
 * TipoCurvaAnimazione selection, with two serialized bool fields that carry ButtonInspector
 * attributes.
 */
using UnityEngine;
using System;
using NaughtyAttributes;

public class CurvaAnimazioneEditor : MonoBehaviour 
{
	public AnimationCurve curva;
    /// <summary>
    /// Each entry copies Unity Keyframe's fields, so a curve's keys can be read as numbers in the
    /// Inspector.
    /// </summary>
    public KeyframeDebug[] keyframesCurva;

    //debug attributi
    [SerializeField, ButtonInspector("Carica Curva", "CaricaCurva")] private bool inspector_bottone_11;
    [SerializeField, ButtonInspector("OnValidate", "OnValidate")] private bool inspector_bottone_50;
    public TipoCurvaAnimazione curvaAnimazione;

	private void Stampa()
	{
	}

	private void AggiornaListaKeyframe()
	{
	}

	private void OnValidate()
	{
	}

	private void Reset()
	{
	}

	public void CaricaCurva()
	{
	}

    [Serializable]
    public class KeyframeDebug
    {
        [ReadOnly] public float time;
        [ReadOnly] public float value;
        [ReadOnly] public float inTangent;
        [ReadOnly] public float outTangent;
        [ReadOnly] public float inWeight;
        [ReadOnly] public float outWeight;
        /// <summary>
        /// Unity's WeightedMode says whether the in weight, the out weight, both or neither apply.
        /// </summary>
        [ReadOnly] public WeightedMode weightedMode;        
    }
}
