using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;

/// <summary>
/// Unity calls Start, Update and OnDrawGizmos by name, so renaming them silently stops them from
/// running.
/// </summary>
public class ToccoVirtuale : MonoBehaviour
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
	}

	public void PrendiTouchables()
	{
	}

	public void SetPosizione(Vector3 posizione)
	{
	}

	private void Update()
	{
	}

	public void Press()
	{
	}

	public void Release()
	{
	}

	public void Cancel()
	{
	}

	public void Tap()
	{
	}

	public void DoubleTap()
	{
	}

	private void OnDrawGizmos()
	{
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
		}
	}
}
