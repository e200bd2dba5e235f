using System;
using UnityEngine;

/// <summary>
/// A fish of the penguins' game: it comes out of its hole onto the ice, where a penguin that reaches
/// it takes it in its beak; eaten, or dropped in a fall, it goes back into its hole.
/// </summary>
public class PescePinguni : MonoBehaviour
{
	/// <summary>Where the fish lives: the hole it comes out of.</summary>
	[Serializable]
	public class Sede
	{
		public BucoPinguini raccontoBuco;
	}

	public Pesci tipo;
	[Tooltip( "Quanto arriva veloce: \"Velocissimo\" è il più veloce" )]
	public string velocita;
	public Sede sederi;
	public Collider2D collisore;
	public ParticleSystem particelleSplash;
	[Tooltip( "Secondi del salto con cui esce dal buco" )]
	public float durataUscita = 0.3f;

	[ReadOnly] public Pinguino portatore;
	Tween tweenUscita;

	/// <summary>Out on the ice and in no beak.</summary>
	public bool IsLibero() => gameObject.activeSelf && portatore == null;

	public string Nome() => tipo + " " + name;

	/// <summary>True while the fish is still jumping out of its hole.</summary>
	public bool AnimazioneActive() => tweenUscita != null && tweenUscita.completato == false;

	/// <summary>The fish jumps out of its hole onto the ice beside it, free to be taken.</summary>
	public void Esci()
	{
		transform.SetParent( sederi.raccontoBuco.transform );
		transform.position = sederi.raccontoBuco.transform.position;
		transform.localScale = Vector3.zero;
		portatore = null;
		collisore.enabled = true;
		gameObject.SetActive( true );
		tweenUscita = LorrariaTween.Scala( gameObject, 1f, durataUscita );
	}

	/// <summary>The fish in the penguin's beak, on its body, out of reach of the others.</summary>
	public void Prendi( Pinguino pinguino )
	{
		portatore = pinguino;
		collisore.enabled = false;
		transform.SetParent( pinguino.corpo );
		transform.localPosition = Vector3.zero;
	}

	/// <summary>The fish leaves the penguin carrying it, if any, and goes back into its hole.</summary>
	public void Donami()
	{
		if ( portatore != null && portatore.joystick.pesceRaccolto == this )
		{
			portatore.joystick.pesceRaccolto = null;
		}
		portatore = null;
		transform.SetParent( sederi.raccontoBuco.transform );
		gameObject.SetActive( false );
	}

	/// <summary>The fish knocked away splashes, and the phone gives the vibration asked for.</summary>
	public void SplashPRC( OneShotMobileControls.Vibre vibrazione )
	{
		if ( particelleSplash != null )
		{
			particelleSplash.Play();
		}
		Handheld.Vibrate();
	}
}
