using System.Collections;
using UnityEngine;

/// <summary>
/// Penguins on the ice. Each player's stick walks their penguin, which slides on when let go while it
/// moves; a penguin that reaches a fish takes it in its beak and scores, then eats it and the fish
/// goes back into its hole; a penguin that falls into the water comes back to where it started.
/// Against the CPU the blue penguin goes by itself for the fish this controller gives it.
/// </summary>
public class ControllerPinguini : ControllerLivello
{
	[Header( "Pinguini" )]
	public Pinguino pinguinoRosso;
	public Pinguino pinguinoBlu;

	[Header( "Pesci" )]
	public PescePinguni[] pesci;
	[Tooltip( "Secondi in cui un pinguino tiene il pesce nel becco prima di mangiarlo" )]
	public float tempoMangia = 1f;

	/// <summary>The fish the CPU was going for when it last fell.</summary>
	[ReadOnly] public PescePinguni ultimaFallita;

	/// <summary>
	/// Against the CPU blue's stick is put away: the CPU holds it.
	/// </summary>
	public override void Inizializza()
	{
		pinguinoRosso.Inizializza();
		pinguinoBlu.Inizializza( CPU );
		if ( CPU )
		{
			pinguinoBlu.joystick.gameObject.SetActive( false );
		}
	}

	void FixedUpdate()
	{
		if ( inizializzato == false )
		{
			return;
		}
		Muovi( pinguinoRosso );
		Muovi( pinguinoBlu );
	}

	/// <summary>
	/// The stick pushes its penguin on the ice, up to its walking speed (the CPU's by the difficulty),
	/// turning a player's penguin to where it goes; once the game is won nothing pushes. A player's
	/// penguin let go of while it moves throws itself on its belly and slides on, faster, until the
	/// ice slows it down to a stop or the stick stands it up again. A penguin in the water is left be.
	/// </summary>
	void Muovi( Pinguino pinguino )
	{
		Rigidbody2D corpo = pinguino.myRigid;
		pinguino.velocitaIstantanea = corpo.velocity.magnitude;
		if ( pinguino.myCollider.enabled == false )
		{
			return;
		}

		Vector2 direzione = Vector2.zero;
		if ( canTap && pinguino.joystick.joystickPressed && ( pinguino.CPU == false || pinguino.isFermo == false ) )
		{
			direzione = pinguino.joystick.direzione;
		}

		if ( direzione != Vector2.zero )
		{
			if ( pinguino.stato == Pinguino.Stato.Scivolata )
			{
				Alzati( pinguino );
			}
			corpo.AddForce( direzione * ( pinguino.CPU ? pinguino.velocitaCamminataCPU * difficoltaCalcolata : pinguino.velocitaCamminata ) );
			corpo.velocity = Vector2.ClampMagnitude( corpo.velocity, pinguino.velocitaMassimaCamminata );
			if ( pinguino.CPU == false )
			{
				Quaternion verso = Quaternion.Euler( 0f, 0f, Mathf.Atan2( direzione.y, direzione.x ) * Mathf.Rad2Deg );
				pinguino.transform.rotation = Quaternion.Slerp( pinguino.transform.rotation, verso, pinguino.velocitaLerpRotazione * Time.fixedDeltaTime );
			}
		}
		else if ( pinguino.CPU == false && pinguino.isFermo == false && pinguino.joystick.joystickPressed == false && pinguino.stato == Pinguino.Stato.Camminata && pinguino.velocitaIstantanea > pinguino.sogliaFermo )
		{
			Tuffati( pinguino );
		}
		else if ( pinguino.stato == Pinguino.Stato.Scivolata && pinguino.velocitaIstantanea < pinguino.sogliaFermo )
		{
			Alzati( pinguino );
		}

		if ( pinguino.CPU == false )
		{
			pinguino.SetFermo( direzione == Vector2.zero );
		}
	}

	/// <summary>On its belly: pushed on along its way, up to its sliding speed, bouncing off what it meets.</summary>
	void Tuffati( Pinguino pinguino )
	{
		Rigidbody2D corpo = pinguino.myRigid;
		pinguino.SetStato( Pinguino.Stato.Scivolata );
		pinguino.myCollider.sharedMaterial = pinguino.materialeScivolata;
		corpo.AddForce( corpo.velocity.normalized * pinguino.velocitaScivolata, ForceMode2D.Impulse );
		corpo.velocity = Vector2.ClampMagnitude( corpo.velocity, pinguino.velocitaMassimaScivolata );
		pinguino.scia.emitting = true;
		pinguino.audioScivolata.Play();
	}

	void Alzati( Pinguino pinguino )
	{
		pinguino.SetStato( Pinguino.Stato.Camminata );
		pinguino.myCollider.sharedMaterial = pinguino.materialeCamminata;
		pinguino.scia.emitting = false;
		pinguino.audioScivolata.Stop();
	}

	/// <summary>
	/// A penguin took a fish: it holds it in its beak, its player scores, the other penguin stops
	/// going for it, and a while later it is eaten.
	/// </summary>
	public void PescePreso( Pinguino pinguino, PescePinguni pesce )
	{
		if ( vinto )
		{
			return;
		}
		pinguino.joystick.pesceRaccolto = pesce;
		pesce.Prendi( pinguino );
		Pinguino altro = pinguino == pinguinoRosso ? pinguinoBlu : pinguinoRosso;
		if ( altro.bersaglioCPU == pesce )
		{
			altro.TogliBersaglio();
		}
		StartCoroutine( MangiaCoroutine( pinguino, pesce ) );
		AumentaPunteggioGiocatore( pinguino.giocatore );
	}

	/// <summary>A fish dropped in a fall meanwhile is already back in its hole.</summary>
	IEnumerator MangiaCoroutine( Pinguino pinguino, PescePinguni pesce )
	{
		yield return new WaitForSeconds( tempoMangia );
		if ( pinguino.joystick.pesceRaccolto != pesce )
		{
			yield break;
		}
		AudioManager.PlayOneShotAndDestroy( pinguino.suoniMangia[ Random.Range( 0, pinguino.suoniMangia.Length ) ], pinguino.transform.position );
		RimettiNelBuco( pesce );
	}

	/// <summary>The fish back into its hole, which sends it out again in a while.</summary>
	void RimettiNelBuco( PescePinguni pesce )
	{
		pesce.sederi.raccontoBuco.autoVita = true;
		pesce.sederi.raccontoBuco.Start();
		pesce.Donami();
	}

	/// <summary>
	/// The CPU's next fish: the free one nearest to the blue penguin, leaving out the one it last fell
	/// going for while another is free; none while no fish is out on the ice.
	/// </summary>
	public PescePinguni GetPesceSpeciale()
	{
		PescePinguni scelto = null;
		foreach ( PescePinguni pesce in pesci )
		{
			if ( pesce.IsLibero() && pesce.tipo != Pesci.Cassoscala && pesce != ultimaFallita && ( scelto == null || DistanzaDaBlu( pesce ) < DistanzaDaBlu( scelto ) ) )
			{
				scelto = pesce;
			}
		}
		if ( scelto == null && ultimaFallita != null && ultimaFallita.IsLibero() )
		{
			scelto = ultimaFallita;
		}
		return scelto;
	}

	float DistanzaDaBlu( PescePinguni pesce ) => Vector2.Distance( pesce.transform.position, pinguinoBlu.transform.position );

	/// <summary>The CPU fell: the fish it was going for is kept as its failure, and it goes for another.</summary>
	public void SalvaUltimaFallita()
	{
		if ( pinguinoBlu.bersaglioCPU != null )
		{
			ultimaFallita = pinguinoBlu.bersaglioCPU;
		}
		pinguinoBlu.TogliBersaglio();
	}

	/// <summary>
	/// The ice put in order again after a slide into the water: the fish lying on it go back into
	/// their holes and come out anew, and the CPU forgets its fish and its failure.
	/// </summary>
	public void ResettaDistruggiMappa()
	{
		foreach ( PescePinguni pesce in pesci )
		{
			if ( pesce.IsLibero() )
			{
				RimettiNelBuco( pesce );
			}
		}
		ultimaFallita = null;
		if ( pinguinoBlu.CPU )
		{
			pinguinoBlu.TogliBersaglio();
		}
	}
}
