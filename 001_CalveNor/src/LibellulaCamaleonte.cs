using UnityEngine;

/// <summary>
/// Dragonfly moved by a joystick, kept inside areaMovimento.
/// </summary>
public class LibellulaCamaleonte : MonoBehaviour
{
	public float velocita;

	public float raggio;

	public Transizione transizione;

	public ControllerCamaleonti controller;

	public Box areaMovimento;

	public Transform ombra;

	public Transform mesh;

	private float timerFrequenzaCPU;

	public bool isAttiva;

	private Vector3 posizioneWanted;

	/// <summary>
	/// Public so other scripts can set it, but hidden in the Inspector.
	/// </summary>
	[HideInInspector]
	public Vector2 direzioneMovimento;

	private void Start()
	{
	}

	public void TornaAlCentro()
	{
	}

	private void Update()
	{
	}

	private void LateUpdate()
	{
	}

	public void OnMuovi(Vector2 direzione)
	{
	}
}
