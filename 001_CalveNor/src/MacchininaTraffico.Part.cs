using UnityEngine;

public partial class MacchininaTraffico
{
	[Header("Traffico")]
	[Tooltip("Velocità sullo schermo in multipli di quella della strada: 0 tiene il posto, 1 va con la strada")]
	public float velocitaOggetto;

	/// <summary>Where the car starts each round, in its lane.</summary>
	private Vector2 posizioneIniziale;

	/// <summary>True from the first frame of an impact until the car drives again.</summary>
	private bool colpita;

	/// <summary>
	/// The car's lane, where it starts each round: red's is the right one, blue's the left; a car of
	/// no player takes either.
	/// </summary>
	public void fissaCorsia()
	{
		bool destra = this.giocatore ? this.giocatore.giocatore == Giocatore.ROSSO : Random.value < 0.5f;
		this.posizioneIniziale = (destra ? this.controller.posizioneCorsiaDestra : this.controller.posizioneCorsiaSinistra).position;
	}

	/// <summary>The car heads up the road, the way the road runs, and faces that way.</summary>
	public void fissaDirezione()
	{
		this.direzione = Vector2.up;
		this.mesh.right = this.direzione;
	}

	/// <summary>
	/// The car back at the start of its lane for a new round: whole, still, upright and free to
	/// drive. Against the CPU the CPU drives blue's car, changing its way the more often the harder
	/// it plays (frequenzaCPUMinima at the top difficulty), and picks its first point at once.
	/// </summary>
	public void Reset()
	{
		base.StopAllCoroutines();
		if (this.isCadendo || this.isEsplodendo)
		{
			this.motore.volume = this.volumeMotoreIniziale;
		}
		this.isCadendo = false;
		this.isEsplodendo = false;
		this.invincibile = false;
		this.timerInivincibile = 0f;
		this.isImbizzarrito = false;
		this.colpita = false;
		this.sterzo = 0f;
		this.vite = this.viteMassime;
		this.canMove = true;
		this.canTap = true;
		if (this.giocatore)
		{
			this.CPU = this.controller.CPU && this.giocatore.giocatore == Giocatore.BLU;
		}
		if (this.CPU)
		{
			this.frequenzaCPU = this.frequenzaCPUMinima / this.controller.difficoltaCalcolata;
		}
		this.timerCPU = this.frequenzaCPU;
		this.posizioneDaRaggiungere = this.posizioneIniziale;
		this.myRigid.velocity = Vector2.zero;
		this.myRigid.rotation = 0f;
		this.myRigid.position = this.posizioneIniziale;
		// A move asked for before the reset would otherwise take the car back at the next step.
		this.myRigid.MovePosition(this.posizioneIniziale);
		this.mesh.localScale = Vector3.one;
		this.rotazioneMeshSu.localRotation = Quaternion.identity;
		this.rotazioneMeshGiu.localRotation = Quaternion.identity;
	}

	public bool IsCadendo()
	{
		return this.isCadendo;
	}

	/// <summary>
	/// Each physics step a car free to drive goes on: a player's while its stick is held (the stick
	/// tells of itself only when the finger moves), the CPU's straight to the point it picked, where
	/// it waits for the next one. A car off the road, outside the controller's bounds, falls.
	/// </summary>
	private void FixedUpdate()
	{
		if (!this.canMove)
		{
			return;
		}
		if (this.CPU)
		{
			Vector2 verso = this.posizioneDaRaggiungere - this.myRigid.position;
			if (verso.magnitude > this.velocitaMovimento * Time.deltaTime)
			{
				this.direzione = verso;
				this.ApplicaMovimento(this.direzione);
			}
		}
		else if (this.joystick != null && this.joystick.joystickPressed)
		{
			this.OnJoystickKeep(this.joystick.direzione);
		}
		if (this.FuoriStrada())
		{
			this.Cadi();
		}
	}

	/// <summary>
	/// An impact is over once a frame goes by without it and the car no longer bucks: the car drives
	/// again, unless it fell or blew up.
	/// </summary>
	private void LateUpdate()
	{
		if (this.colpita && !this.isImbizzarrito)
		{
			this.colpita = false;
			if (!this.isCadendo && !this.isEsplodendo)
			{
				this.canMove = true;
				this.canTap = true;
			}
		}
	}

	private bool FuoriStrada()
	{
		Vector2 posizione = this.myRigid.position;
		return posizione.x < this.controller.minX || posizione.x > this.controller.maxX || posizione.y < this.controller.minY || posizione.y > this.controller.maxY;
	}

	/// <summary>The part of the car an impact shakes: the lower one, which a fall spins too.</summary>
	private Transform MeshScossa()
	{
		return this.rotazioneMeshGiu;
	}

	/// <summary>
	/// A frame of an impact for this car: it bucks while the impact lasts and the impact costs it a
	/// life, once; the car the impact throws (possibilita 1, on a tie either with the same chance)
	/// falls if it has been pushed off the road, the other (0) stays on for now.
	/// </summary>
	private void CadutaOStessaPossibilita(int possibilita)
	{
		this.isImbizzarrito = true;
		if (!this.colpita)
		{
			this.colpita = true;
			this.Danno();
		}
		if (possibilita == 1 && this.FuoriStrada())
		{
			this.Cadi();
		}
	}

	/// <summary>The sound softened, at half its volume.</summary>
	private void AudioSmorzata(AudioClip suono)
	{
		AudioManager.Instance.PlayEffect(suono, 0.5f);
	}
}
