using System;
using UnityEngine;

/// <summary>
/// Colour tweens asked for in LeanTween's words (doColor, setOnUpdate, setLoopPingPong,
/// setOnComplete) and run as the project's tweens on LorrariaTween.
/// </summary>
public static class GodTween
{
	/// <summary>Stops the tween where it is; nothing happens for one that is null or over.</summary>
	public static void killTween(Tween tween)
	{
		tween?.Kill();
	}

	/// <summary>
	/// From <paramref name="inizio"/> to <paramref name="fine"/> in <paramref name="tempo"/>
	/// seconds, evenly; each colour goes to what setOnUpdate gives.
	/// </summary>
	public static Tween doColor(Color inizio, Color fine, float tempo)
	{
		Tween tween = new Tween(0f, 1f, tempo, LorrariaTween.Istanza.curvaAnimazioneLineare);
		tween.Nome("GodTween doColor");
		tween.metodoInvocaParametro1 = (valore) => tween.eventoOnUpdateColor?.Invoke(Color.LerpUnclamped(inizio, fine, (float)valore));
		tween.AggiungiCoda();
		return tween;
	}

	public static Tween setOnUpdate(this Tween tween, Action<Color> metodo)
	{
		tween.eventoOnUpdateColor += metodo;
		return tween;
	}

	/// <summary>
	/// The tween goes to its end and back <paramref name="volte"/> times (at least once), each way
	/// in its own time.
	/// </summary>
	public static Tween setLoopPingPong(this Tween tween, int volte)
	{
		volte = Mathf.Max(1, volte);
		AnimationCurve curva = AnimationCurve.Linear(0f, 0f, 0.5f / volte, 1f);
		curva.postWrapMode = WrapMode.PingPong;
		tween.ImpostaAnimazione(curva, tween.tempo * 2f * volte);
		return tween;
	}

	public static Tween setOnComplete(this Tween tween, Action metodo)
	{
		tween.InvocaAlCompletamento(metodo);
		return tween;
	}
}
