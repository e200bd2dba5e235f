using UnityEngine;

/// <summary>
/// A transform's local position slid from where it is to a point over a time, built with its target,
/// given an ease and then run on the project's LorrariaTween.
/// </summary>
public class TweenLerpPosizione
{
	Transform trasformazione;
	Vector3 posizioneDaRaggiungere;
	float tempo;
	AnimationCurve curva;

	public TweenLerpPosizione( Transform trasformazione, Vector3 posizioneDaRaggiungere, float tempo )
	{
		this.trasformazione = trasformazione;
		this.posizioneDaRaggiungere = posizioneDaRaggiungere;
		this.tempo = tempo;
	}

	/// <summary>OutQuad starts fast and slows down to the end: 1 - (1 - t)².</summary>
	public TweenLerpPosizione SetEase( TweenEase ease )
	{
		curva = new AnimationCurve( new Keyframe( 0f, 0f, 2f, 2f ), new Keyframe( 1f, 1f, 0f, 0f ) );
		return this;
	}

	public Tween Run()
	{
		Transform trasformazione = this.trasformazione;
		Tween tween = LorrariaTween.Valore( trasformazione.gameObject, trasformazione.localPosition, posizioneDaRaggiungere, tempo );
		tween.InvocaOgniVolta( valore => trasformazione.localPosition = valore );
		tween.ImpostaAnimazione( curva );
		return tween;
	}
}
