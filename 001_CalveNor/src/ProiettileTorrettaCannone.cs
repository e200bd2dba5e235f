using UnityEngine;

public class ProiettileTorrettaCannone : MonoBehaviour
{
	public float velocita;
	public Transform ombra;
	public Vector3 offset;
	/// <summary>
	/// Private lifetime counter, never exposed to the inspector.
	/// </summary>
	private float timerVita;
	private ControllerRobotArena controller;
	private Vector3 direzione;

	/// <summary>
	/// Seconds after which a shell that hit nothing is gone.
	/// </summary>
	private const float durataVita = 5f;

	/// <summary>
	/// The shell flies along direzione, in its own axes (the muzzle's, whose rotation it took),
	/// until it hits a robot, its life ends or the round ends.
	/// </summary>
	public void Inizializza(ControllerRobotArena controller, Vector3 direzione)
	{
		this.controller = controller;
		this.direzione = direzione;
		timerVita = 0f;
	}

	void Update()
	{
		transform.Translate(direzione * velocita * Time.deltaTime);
		ombra.position = transform.position + offset;
		timerVita += Time.deltaTime;
		if (timerVita >= durataVita || (controller != null && !controller.roundAttivo))
			Destroy(gameObject);
	}
}
