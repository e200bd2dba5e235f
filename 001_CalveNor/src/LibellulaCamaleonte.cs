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
		areaMovimento.Aggiorna();
		posizioneWanted = transform.position;
	}

	/// <summary>
	/// Back, shown again, in the middle of its area, still, for a new turn.
	/// </summary>
	public void TornaAlCentro()
	{
		transform.position = posizioneWanted = areaMovimento.centro;
		direzioneMovimento = Vector2.zero;
		timerFrequenzaCPU = 0;
		isAttiva = true;
		transizione.Appari();
	}

	/// <summary>
	/// It flies along direzioneMovimento at velocita, kept inside areaMovimento. While the CPU (blue)
	/// flies it, it heads for a point of its area, a new one every so often (from
	/// intervalloFrequenzaCPULibellula.y at the easiest to .x at the hardest).
	/// </summary>
	private void Update()
	{
		if (!isAttiva)
			return;
		if (controller.CPU && controller.turnoCamaleonte == Giocatore.ROSSO)
		{
			timerFrequenzaCPU -= Time.deltaTime;
			if (timerFrequenzaCPU <= 0)
			{
				timerFrequenzaCPU = Mathf.Lerp(controller.intervalloFrequenzaCPULibellula.y, controller.intervalloFrequenzaCPULibellula.x, controller.difficoltaCalcolata);
				posizioneWanted = areaMovimento.Random();
			}
			direzioneMovimento = Vector2.ClampMagnitude(posizioneWanted - transform.position, 1);
		}
		transform.position = areaMovimento.Clampa(transform.position + (Vector3)direzioneMovimento * velocita * Time.deltaTime);
	}

	/// <summary>
	/// The body turns the way it flies; the shadow stays under it.
	/// </summary>
	private void LateUpdate()
	{
		if (direzioneMovimento != Vector2.zero)
			mesh.rotation = Quaternion.Euler(0, 0, Mathf.Atan2(direzioneMovimento.y, direzioneMovimento.x) * Mathf.Rad2Deg - 90);
		ombra.position = new Vector3(mesh.position.x, mesh.position.y, ombra.position.z);
		ombra.rotation = mesh.rotation;
	}

	/// <summary>
	/// The joystick's direction, as it shows on the screen: the camera may be turned.
	/// </summary>
	public void OnMuovi(Vector2 direzione)
	{
		if (isAttiva && !(controller.CPU && controller.turnoCamaleonte == Giocatore.ROSSO))
			direzioneMovimento = controller.telecamera.rotation * direzione;
	}
}
