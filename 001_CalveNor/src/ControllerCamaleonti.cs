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
		base.Start();
	}

	/// <summary>
	/// Red is the chameleon first; the turn is set up as every next one is.
	/// </summary>
	public override void Inizializza()
	{
		turno = 0;
		turnoCamaleonte = Giocatore.ROSSO;
		StartCoroutine(CoroutineInizializza());
	}

	/// <summary>
	/// Sets up the turn of turnoCamaleonte: the camera turns so that the chameleon sits at its
	/// player's end of the screen (red's the lower), the chameleon takes that player's colour, the
	/// other player's joystick alone flies the dragonfly from the middle of its area, and the
	/// chameleon comes in; then it may shoot. The pieces take their places (their Start) first.
	/// </summary>
	private IEnumerator CoroutineInizializza()
	{
		isCambiandoTurno = true;
		yield return null;
		telecamera.rotation = Quaternion.Euler(0, 0, turnoCamaleonte == Giocatore.ROSSO ? 0 : 180);
		camaleonte.tentativi = 0;
		camaleonte.scriptColoraParti.Colora(turnoCamaleonte);
		JoystickMobile joystick = PrendiJoystick();
		joystickRosso.gameObject.SetActive(joystick == joystickRosso);
		joystickBlu.gameObject.SetActive(joystick == joystickBlu && !CPU);
		libellulaCamaleonte.TornaAlCentro();
		camaleonte.Entra();
		yield return new WaitForSeconds(0.6f);
		camaleonte.canLick = !vinto;
		isCambiandoTurno = false;
	}

	/// <summary>
	/// The other player becomes the chameleon, once at a time and not after the win.
	/// </summary>
	public void CambiaTurno()
	{
		if (isCambiandoTurno || vinto)
			return;
		StartCoroutine(CoroutineCambiaTurno());
	}

	/// <summary>
	/// A tongue that caught nothing: the turn passes when the chameleon's attempts reach
	/// tentativiMassimi.
	/// </summary>
	public void ColpoMancato()
	{
		if (camaleonte.tentativi >= tentativiMassimi)
			CambiaTurno();
	}

	/// <summary>
	/// The tongue brought the dragonfly in: the chameleon's player scores, and the turn passes.
	/// </summary>
	public void PrendiLibellula()
	{
		if (!AumentaPunteggioGiocatore(turnoCamaleonte))
			CambiaTurno();
	}

	/// <summary>
	/// The joystick of the player who flies the dragonfly: the one who is not the chameleon.
	/// </summary>
	private JoystickMobile PrendiJoystick()
	{
		return turnoCamaleonte == Giocatore.ROSSO ? joystickBlu : joystickRosso;
	}

	/// <summary>
	/// The chameleon goes out, then the next turn is set up with the players swapped.
	/// </summary>
	private IEnumerator CoroutineCambiaTurno()
	{
		isCambiandoTurno = true;
		camaleonte.canLick = false;
		camaleonte.Esci();
		yield return new WaitForSeconds(0.6f);
		turno++;
		turnoCamaleonte = turnoCamaleonte.Inverso();
		yield return CoroutineInizializza();
	}

	public ControllerCamaleonti()
	{
	}
}
