using UnityEngine;

/// <summary>
/// One of a dancer's two pads, the left or the right, under the speaker of its side: the notes
/// of its dancer from that speaker come to it. Pressed while such a note is within raggio of
/// its middle, it takes the nearest one and its dancer scores; pressed with none there, nothing
/// happens. Against the CPU, blue's pads take no fingers: the CPU presses them as a note comes,
/// taking each note with the chance of its difficulty.
/// </summary>
public class PedanaDiscoDance : MonoBehaviour
{
	[ReadOnly]
	public GiocatoreDiscoDance ballerino;

	[ReadOnly]
	public Direzione direzione;

	/// <summary>
	/// How far from the pad's middle, up or down, a note can be taken.
	/// </summary>
	public float raggio;

	/// <summary>
	/// The last note the CPU has weighed, and whether it takes it.
	/// </summary>
	private NotaDiscoDance notaValutata;

	private bool prendeNotaValutata;

	public void Inizializza(GiocatoreDiscoDance ballerino, Direzione direzione)
	{
		this.ballerino = ballerino;
		this.direzione = direzione;
	}

	private bool IsCPU()
	{
		return ballerino.controller.CPU && ballerino.giocatore == Giocatore.BLU;
	}

	private void OnPress(Tocco tocco)
	{
		if (ballerino == null || IsCPU() || tocco.giocatore != ballerino.giocatore)
			return;
		Premi();
	}

	/// <summary>
	/// The CPU presses when a note it has chosen to take reaches the middle half of the pad.
	/// </summary>
	private void Update()
	{
		if (ballerino == null || !IsCPU())
			return;
		// A note is weighed as it comes within reach; the pool sends the same note again later,
		// to be weighed again.
		NotaDiscoDance nota = NotaInArrivo();
		if (nota == null)
		{
			notaValutata = null;
			return;
		}
		if (nota != notaValutata)
		{
			notaValutata = nota;
			prendeNotaValutata = Random.value < ballerino.controller.difficoltaCalcolata;
		}
		if (prendeNotaValutata && Mathf.Abs(nota.transform.position.y - transform.position.y) <= raggio / 2f)
			Premi();
	}

	public void Premi()
	{
		ControllerDiscoDance controller = ballerino.controller;
		if (!controller.canTap || controller.vinto)
			return;
		NotaDiscoDance nota = NotaInArrivo();
		if (nota == null)
			return;
		nota.Presa();
		controller.Punto(ballerino.giocatore);
	}

	/// <summary>
	/// The nearest of its dancer's notes from its speaker on their way within raggio of the
	/// pad's middle, if any.
	/// </summary>
	private NotaDiscoDance NotaInArrivo()
	{
		Altoparlante altoparlante = direzione == Direzione.Destra ? ballerino.controller.altoparlanteDestra : ballerino.controller.altoparlanteSinistra;
		NotaDiscoDance[] note = ballerino.giocatore == Giocatore.ROSSO ? altoparlante.noteRosse : altoparlante.noteBlu;
		NotaDiscoDance piuVicina = null;
		if (note == null)
			return null;
		foreach (NotaDiscoDance nota in note)
		{
			float distanza = Mathf.Abs(nota.transform.position.y - transform.position.y);
			if (nota.attivo && distanza <= raggio && (piuVicina == null || distanza < Mathf.Abs(piuVicina.transform.position.y - transform.position.y)))
				piuVicina = nota;
		}
		return piuVicina;
	}
}
