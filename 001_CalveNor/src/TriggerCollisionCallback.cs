using UnityEngine;
using UnityEngine.Events;
using System.Collections.Generic;
using System;

public partial class TriggerCollisionCallback : MonoBehaviour
{
	[Header("TRIGGER/COLLISIONE")]
	public Dimensioni dimensione;
	[Tooltip("Mostra il log di debug sulla chiamata delle varie callback in console")]
	public bool debugLog;

	public enum Dimensioni
	{
		TreDimensioni3D,
		Bidimensionale2D
	}

	#region Inspector
	[HeaderStackable("IMPATTO"), Space, SerializeField]
	private bool inspector_header_31;
	#region Params
	[ToggleSinistra]
	public bool usaSogliaImpatto;
	[Indent, EnableIf("usaSogliaImpatto")]
	public float sogliaImpatto;
	#endregion

	[HeaderStackable("TAGS"), Space, SerializeField]
	private bool inspector_header_38;
	#region Params
	[ToggleSinistra]
	public bool usaTag;
	[Indent, EnableIf("usaTag")]
	public TagDaComparare compareTag;
	#region TagDaComparare
	[Serializable]
	public class TagDaComparare
	{
		[Reordable]
		public List<string> listaTag;

		[ButtonInspector, SerializeField]
		bool inspector_bottone_49;
		void AggiungiElemento() { listaTag.Add(""); }
	}
	#endregion
	#endregion

	[HeaderStackable("EVENTI TRIGGER COLLISIONE"), Space, SerializeField]
	bool inspector_header_54;
	#region Params
	#region 
	[EnableIf("Is3D")]
	public EventiTrigger3D eventiTrigger3D;
	#region EventiTrigger3D
	[Serializable]
	public class EventiTrigger3D
	{
		public UnityEventTrigger eventoTriggerEnter;
		public UnityEventTrigger eventoTriggerStay;
		public UnityEventTrigger eventoTriggerExit;
	}
	#endregion
	#endregion

	#region 
	[EnableIf("Is3D")]
	public EventiCollisione3D eventiCollisione3D;
	#region EventiCollisione3D
	[Serializable]
	public class EventiCollisione3D
	{
		public UnityEventCollisione eventoCollisionEnter;
		public UnityEventCollisione eventoCollisionStay;
		public UnityEventCollisione eventoCollisionExit;
	}
	#endregion
	#endregion

	#region EventiTrigger2D
	[EnableIf("Is2D")]
	public EventiTrigger2D eventiTrigger2D;
	#region EventiTrigger2D
	[Serializable]
	public class EventiTrigger2D
	{
		public UnityEventTrigger2D eventoTriggerEnter2D;
		public UnityEventTrigger2D eventoTriggerStay2D;
		public UnityEventTrigger2D eventoTriggerExit2D;
	}
	#endregion
	#endregion

	#region 
	[EnableIf("Is2D")]
	public EventiCollisione2D eventiCollisione2D;
	#region EventiCollisione2D
	[Serializable]
	public class EventiCollisione2D
	{
		public UnityEventCollisione2D eventoCollisionEnter2D;
		public UnityEventCollisione2D eventoCollisionStay2D;
		public UnityEventCollisione2D eventoCollisionExit2D;
	}
	#endregion
	#endregion
	#endregion

#endregion
	bool Is3D() { return dimensione == Dimensioni.TreDimensioni3D; }
	bool Is2D() { return dimensione == Dimensioni.Bidimensionale2D; }

	void OnTriggerEnter(Collider collisore)
	{
		Trigger(collisore, eventiTrigger3D.eventoTriggerEnter, "TriggerEnter");
	}

	void OnTriggerStay(Collider collisore)
	{
		Trigger(collisore, eventiTrigger3D.eventoTriggerStay, "TriggerStay");
	}

	void OnTriggerExit(Collider collisore)
	{
		Trigger(collisore, eventiTrigger3D.eventoTriggerExit, "TriggerExit");
	}

	void OnCollisionEnter(Collision collisione)
	{
		Collisione(collisione, eventiCollisione3D.eventoCollisionEnter, "OnCollisionEnter");
	}

	void OnCollisionStay(Collision collisione)
	{
		Collisione(collisione, eventiCollisione3D.eventoCollisionStay, "OnCollisionStay");
	}

	void OnCollisionExit(Collision collisione)
	{
		Collisione(collisione, eventiCollisione3D.eventoCollisionExit, "OnCollisionExit");
	}

	void OnTriggerEnter2D(Collider2D collisore)
	{
		Trigger2D(collisore, eventiTrigger2D.eventoTriggerEnter2D, "TriggerEnter2D");
	}

	void OnTriggerStay2D(Collider2D collisore)
	{
		Trigger2D(collisore, eventiTrigger2D.eventoTriggerStay2D, "TriggerStay2D");
	}

	void OnTriggerExit2D(Collider2D collisore)
	{
		Trigger2D(collisore, eventiTrigger2D.eventoTriggerExit2D, "TriggerExit2D");
	}

	void OnCollisionEnter2D(Collision2D collisione)
	{
		Collisione2D(collisione, eventiCollisione2D.eventoCollisionEnter2D, "OnCollisionEnter2D");
	}

	void OnCollisionStay2D(Collision2D collisione)
	{
		Collisione2D(collisione, eventiCollisione2D.eventoCollisionStay2D, "OnCollisionStay2D");
	}

	void OnCollisionExit2D(Collision2D collisione)
	{
		Collisione2D(collisione, eventiCollisione2D.eventoCollisionExit2D, "OnCollisionExit2D");
	}

	void Collisione(Collision collisione, UnityEventCollisione evento, string messaggioDebug) 
	{ 
		DebugPrint(messaggioDebug);
		if (evento != null)
		{
			evento.Invoke(collisione);
		}
	}

	void Collisione2D(Collision2D collisione, UnityEventCollisione2D evento, string messaggioDebug) 
	{ 
		DebugPrint(messaggioDebug);
		if (evento != null)
		{
			evento.Invoke(collisione);
		}
	}

	void Trigger(Collider collider, UnityEventTrigger evento, string messaggioDebug) 
	{ 
		DebugPrint(messaggioDebug);
		if (evento != null)
		{
			evento.Invoke(collider);
		}
	}

	void Trigger2D(Collider2D collider, UnityEventTrigger2D evento, string messaggioDebug) 
	{
		DebugPrint(messaggioDebug);
		if (evento != null)
		{
			evento.Invoke(collider);
		}
	}

	public void DebugPrint(object log)
	{
		if (debugLog)
			print(log);
	}

	#region Reset
	void Reset()
	{
#if UNITY_EDITOR
		inspector_header_31 = true;
		inspector_header_38 = true;
		inspector_header_54 = true;
#endif
	}
	#endregion
}
