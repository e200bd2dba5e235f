using System.Collections;
using UnityEngine;

/// <summary>
/// Runs the turn flow. Turns switch after a catch or when the attempts run out.
/// </summary>
public class ControllerCamaleonti : ControllerLivello
{
	/// <summary>
	/// Cap on the chameleon's attempts per turn.
	/// </summary>
	public int tentativiMassimi;

	public int vitaIniziale;

	public Vector2 intervalloFrequenzaCPU;

	public Vector2 intervalloFrequenzaCPULibellula;

	public Vector2 intervalloPrecisioneCPU;

	public int turno;

	public Giocatore turnoCamaleonte;

	public Camaleonte camaleonte;

	public LibellulaCamaleonte libellulaCamaleonte;

	public Transform telecamera;

	/// <summary>
	/// Each side's dragonfly is steered with a joystick. Two are wired here so either player can be
	/// given the dragonfly.
	/// </summary>
	public JoystickMobile joystickRosso;

	public JoystickMobile joystickBlu;

	[ButtonInspector]
	[SerializeField]
	private bool inspector_bottone_19;

	private bool isCambiandoTurno;

	public override void Start()
	{

	}

	public override void Inizializza()
	{
	}

	private IEnumerator CoroutineInizializza()
	{
		return null;
	}

	public void CambiaTurno()
	{
	}

	public void ColpoMancato()
	{
	}

	public void PrendiLibellula()
	{
	}

	private JoystickMobile PrendiJoystick()
	{
		return null;
	}

	private IEnumerator CoroutineCambiaTurno()
	{
		return null;
	}

	public ControllerCamaleonti()
	{
	}
}
