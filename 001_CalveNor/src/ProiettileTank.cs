using SKUnityToolkit.SerializableDictionary;
using UnityEngine;

/// <summary>
/// Projectile fired by a tank. Its world limits are set by two marker transforms.
/// </summary>
public class ProiettileTank : MonoBehaviour
{
	private void Start()
	{
	}

	private void OnEnable()
	{
	}

	private void Update()
	{
	}

	/// <summary>
	/// With no argument, the explosion size is 0.4.
	/// </summary>
	public void Esplodi(float dimensioneEsplosione = 0.4f)
	{
	}

	public void Disattiva()
	{
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
	}

	public float velocita;

	public AudioClip suonoProiettileRotto;

	[Header("Limiti del mondo")]
	public Transform limiteAltoDestra;

	public Transform limiteBassoSinistra;

	private Box limitiMondo;
}
