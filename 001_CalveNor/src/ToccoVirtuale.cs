using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;

/// <summary>
/// A touch made by the code (the CPU) or by a key instead of a finger: it presses, keeps, taps and
/// releases the Touchables under its position, handing itself to them as the touch. Unity calls
/// Start, Update and OnDrawGizmos by name, so renaming them silently stops them from running.
/// </summary>
public class ToccoVirtuale : Tocco
{
	/// <summary>
	/// These private inspector fields are serialized only because of SerializeField, so their
	/// values persist in the scene.
	/// </summary>
	[SerializeField]
	private bool inspector_header_12;

	public bool specificaTouchable;

	public ListaTouchables listaTouchable;

	[SerializeField]
	private bool inspector_header_17;

	public bool cercaTouchablesAdOgniTocco;

	[Space]
	[SerializeField]
	private bool inspector_header_14;

	public bool debug;

	public KeyCode tastoAssociato;

	public float velocitaSpostamento;

	public bool usaPianoOrizzontale;

	[SerializeField]
	private bool inspector_bottone_34;

	[SerializeField]
	private bool inspector_bottone_35;

	[SerializeField]
	private bool inspector_bottone_36;

	[SerializeField]
	private bool inspector_bottone_37;

	[SerializeField]
	private bool inspector_bottone_84;

	[SerializeField]
	private bool inspector_spaceAttribute_33;

	private Vector2 direzione;

	private bool haPremuto;

	[SerializeField]
	public List<Tocco> listaTocchiCreati;

	private bool isTapping;

	private void Start()
	{
		telecameraCorrente = Camera.main;
		gestoreTocchi = FindObjectOfType<GestoreTocchi>();
		finger = new Finger { fingerId = GetInstanceID() };
		SetPosizione(transform.position);
		if (!specificaTouchable)
			PrendiTouchables();
	}

	/// <summary>The Touchable under its position, as a finger there would find it.</summary>
	public void PrendiTouchables()
	{
		Touchable trovato = GestoreTocchi.TouchableSotto(this);
		listaTouchable.lista = trovato != null ? new[] { trovato } : new Touchable[0];
	}

	/// <summary>
	/// The touch goes back to where its object is now, and takes the Touchables under it there as
	/// Start does.
	/// </summary>
	public void Posiziona()
	{
		SetPosizione(transform.position);
		if (!specificaTouchable)
			PrendiTouchables();
	}

	/// <summary>Moves the touch to a point of the world; a pressed touch drags what it holds.</summary>
	public void SetPosizione(Vector3 posizione)
	{
		transform.position = posizione;
		if (telecameraCorrente != null)
			Aggiorna(telecameraCorrente.WorldToScreenPoint(posizione), telecameraCorrente);
		posizioneInWorld = posizione;
		if (haPremuto && deltaPosition != Vector2.zero)
			Consegna(t => t.Trascina(this));
	}

	/// <summary>
	/// Its key presses and releases it; a tap is released the frame after it pressed; a pressed
	/// touch is kept every frame.
	/// </summary>
	private void Update()
	{
		if (isTapping)
		{
			isTapping = false;
			Release();
			Consegna(t => t.Tap(this));
		}
		if (tastoAssociato != KeyCode.None && Input.GetKeyDown(tastoAssociato))
			Press();
		if (tastoAssociato != KeyCode.None && Input.GetKeyUp(tastoAssociato))
			Release();
		if (haPremuto)
			Consegna(t => t.Tieni(this));
	}

	public void Press()
	{
		if (haPremuto)
			return;
		if (cercaTouchablesAdOgniTocco)
			PrendiTouchables();
		haPremuto = true;
		posizioneIniziale = posizione;
		tempoInizio = Time.time;
		Consegna(t => t.Premi(this));
	}

	public void Release()
	{
		if (!haPremuto)
			return;
		haPremuto = false;
		Consegna(t => t.Rilascia(this));
	}

	public void Cancel()
	{
		if (!haPremuto)
			return;
		haPremuto = false;
		Consegna(t => t.Cancella(this));
	}

	public void Tap()
	{
		Press();
		isTapping = true;
	}

	/// <summary>
	/// A tap where the touch is, moved by spostamento first: Vector3.zero taps right where it is.
	/// Called while the touch is already pressed, the press becomes a tap that lifts next frame.
	/// </summary>
	public void Tocca(Vector3 spostamento)
	{
		SetPosizione(transform.position + spostamento);
		Tap();
	}

	public void DoubleTap()
	{
		Tap();
		Invoke(nameof(Tap), 0.1f);
	}

	private void Consegna(Action<Touchable> fase)
	{
		if (listaTouchable.lista == null)
			return;
		foreach (Touchable touchable in listaTouchable.lista)
			if (touchable != null)
				fase(touchable);
	}

	private void OnDrawGizmos()
	{
		if (!debug)
			return;
		Gizmos.color = haPremuto ? Color.red : Color.white;
		Gizmos.DrawWireSphere(transform.position, 0.2f);
	}

	/// <summary>
	/// Without Serializable, Unity would neither show nor save this nested list in the inspector.
	/// </summary>
	[Serializable]
	public class ListaTouchables
	{
		public Touchable[] lista;

		[SerializeField]
		private bool inspector_bottone_30;

		public void AggiungiTouchable()
		{
			Array.Resize(ref lista, (lista?.Length ?? 0) + 1);
		}
	}
}
