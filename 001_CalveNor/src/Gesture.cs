using System;
using UnityEngine;

/// <summary>
/// This is a plain serializable class, not a MonoBehaviour, so Unity never calls its Start or
/// Update itself.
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

	public Touchable GetTouchable()
	{
		return null;
	}

	private void Start()
	{
	}

	/// <summary>
	/// Update is public so that the owning component can drive it each frame.
	/// </summary>
	public void Update()
	{
	}

	private float GetRotation()
	{
		return default(float);
	}

	public void Distruggi()
	{
	}

	public void Cancella()
	{
	}

	private void OnGestureBegin()
	{
	}

	private void OnPinchBegin()
	{
	}

	private void OnPinchChanged()
	{
	}

	private void OnPanBegin()
	{
	}

	private void OnPanChanged()
	{
	}

	private void OnRotateBegin()
	{
	}

	private void OnRotateChanged()
	{
	}

	private void OnGestureKeep()
	{
	}

	private void OnGestureEnd()
	{
	}

	private void OnGestureCancel()
	{
	}
}
