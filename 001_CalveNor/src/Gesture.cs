using System;
using UnityEngine;

/// <summary>
/// Two touches on one object, as a pinch, a pan and a rotation. This is a plain serializable
/// class, not a MonoBehaviour, so Unity never calls its Start or Update itself: the touch manager
/// drives it.
/// </summary>
[Serializable]
public class Gesture
{
	/// <summary>
	/// This field is private and lacks SerializeField, so Unity does not save it with the object.
	/// </summary>
	private Touchable manager;

	public Tocco tocco_1;

	public Tocco tocco_2;

	public GameObject gameObject;

	public float tempoGesture;

	public float tempoInizioGesture;

	public float tempoFineGesture;

	public Vector3 posizioneMediaInizialeScreen;

	public Vector3 posizioneMediaInizialeWorld;

	public Vector3 posizioneMediaScreen;

	public Vector3 posizioneMediaWorld;

	public Vector3 deltaPosizioneScreen;

	public Vector3 deltaPosizioneWorld;

	public float distanzaTocchiInizialeScreen;

	public float distanzaTocchiScreen;

	public float deltaDistanzaTocchiScreen;

	public float distanzaTocchiInizialeWorld;

	public float distanzaTocchiWorld;

	public float deltaDistanzaTocchiWorld;

	public float rotazioneIniziale;

	public float rotazione;

	public float deltaRotazione;

	public bool hasPinched;

	public bool hasPanned;

	public bool hasRotated;

	private bool iniziata;

	/// <summary>The Touchable of the object the gesture is made on.</summary>
	public Touchable GetTouchable()
	{
		if (manager == null && gameObject != null)
			manager = gameObject.GetComponent<Touchable>();
		return manager;
	}

	/// <summary>Takes where the two touches start: their middle, their distance and their angle.</summary>
	private void Start()
	{
		iniziata = true;
		tempoInizioGesture = Time.time;
		posizioneMediaInizialeScreen = posizioneMediaScreen = (tocco_1.posizione + tocco_2.posizione) / 2f;
		posizioneMediaInizialeWorld = posizioneMediaWorld = (tocco_1.posizioneInWorld + tocco_2.posizioneInWorld) / 2f;
		distanzaTocchiInizialeScreen = distanzaTocchiScreen = Vector2.Distance(tocco_1.posizione, tocco_2.posizione);
		distanzaTocchiInizialeWorld = distanzaTocchiWorld = Vector3.Distance(tocco_1.posizioneInWorld, tocco_2.posizioneInWorld);
		rotazioneIniziale = rotazione = GetRotation();
		OnGestureBegin();
	}

	/// <summary>
	/// Follows the two touches: a change of their distance is a pinch, of their angle a rotation,
	/// of their middle a pan; each begins the first time it happens.
	/// </summary>
	public void Update()
	{
		if (!iniziata)
			Start();
		tempoGesture = Time.time - tempoInizioGesture;

		Vector3 media = (tocco_1.posizione + tocco_2.posizione) / 2f;
		deltaPosizioneScreen = media - posizioneMediaScreen;
		posizioneMediaScreen = media;
		Vector3 mediaWorld = (tocco_1.posizioneInWorld + tocco_2.posizioneInWorld) / 2f;
		deltaPosizioneWorld = mediaWorld - posizioneMediaWorld;
		posizioneMediaWorld = mediaWorld;

		float distanza = Vector2.Distance(tocco_1.posizione, tocco_2.posizione);
		bool distanzaCambiata = !Mathf.Approximately(distanza, distanzaTocchiScreen);
		deltaDistanzaTocchiScreen = distanza - distanzaTocchiScreen;
		distanzaTocchiScreen = distanza;
		float distanzaWorld = Vector3.Distance(tocco_1.posizioneInWorld, tocco_2.posizioneInWorld);
		deltaDistanzaTocchiWorld = distanzaWorld - distanzaTocchiWorld;
		distanzaTocchiWorld = distanzaWorld;

		float angolo = GetRotation();
		bool angoloCambiato = !Mathf.Approximately(angolo, rotazione);
		deltaRotazione = Mathf.DeltaAngle(rotazione, angolo);
		rotazione = angolo;

		if (distanzaCambiata)
		{
			if (!hasPinched)
			{
				hasPinched = true;
				OnPinchBegin();
			}
			OnPinchChanged();
		}
		if (angoloCambiato)
		{
			if (!hasRotated)
			{
				hasRotated = true;
				OnRotateBegin();
			}
			OnRotateChanged();
		}
		if (deltaPosizioneScreen != Vector3.zero)
		{
			if (!hasPanned)
			{
				hasPanned = true;
				OnPanBegin();
			}
			OnPanChanged();
		}
		OnGestureKeep();
	}

	/// <summary>The angle, in degrees, of the line from the first touch to the second.</summary>
	private float GetRotation()
	{
		Vector2 linea = tocco_2.posizione - tocco_1.posizione;
		return Mathf.Atan2(linea.y, linea.x) * Mathf.Rad2Deg;
	}

	/// <summary>Ends the gesture, when one of its touches is lifted.</summary>
	public void Distruggi()
	{
		tempoFineGesture = Time.time;
		OnGestureEnd();
	}

	public void Cancella()
	{
		tempoFineGesture = Time.time;
		OnGestureCancel();
	}

	/// <summary>Each phase is handed to the object as a message of its name, with the gesture.</summary>
	private void Invia(string messaggio)
	{
		if (GetTouchable() != null)
			manager.SendMessage(messaggio, this, SendMessageOptions.DontRequireReceiver);
	}

	private void OnGestureBegin()
	{
		Invia(nameof(OnGestureBegin));
	}

	private void OnPinchBegin()
	{
		Invia(nameof(OnPinchBegin));
	}

	private void OnPinchChanged()
	{
		Invia(nameof(OnPinchChanged));
	}

	private void OnPanBegin()
	{
		Invia(nameof(OnPanBegin));
	}

	private void OnPanChanged()
	{
		Invia(nameof(OnPanChanged));
	}

	private void OnRotateBegin()
	{
		Invia(nameof(OnRotateBegin));
	}

	private void OnRotateChanged()
	{
		Invia(nameof(OnRotateChanged));
	}

	private void OnGestureKeep()
	{
		Invia(nameof(OnGestureKeep));
	}

	private void OnGestureEnd()
	{
		Invia(nameof(OnGestureEnd));
	}

	private void OnGestureCancel()
	{
		Invia(nameof(OnGestureCancel));
	}
}
