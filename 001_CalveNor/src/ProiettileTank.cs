using SKUnityToolkit.SerializableDictionary;
using UnityEngine;

/// <summary>
/// Projectile fired by a tank. Its world limits are set by two marker transforms.
/// </summary>
public class ProiettileTank : MonoBehaviour
{
	/// <summary>
	/// The world's limits are the box between the two markers.
	/// </summary>
	private void Start()
	{
		this.limitiMondo = base.gameObject.AddComponent<Box>();
		this.limitiMondo.tipoBox = Box.TipoBox.Vertici;
		this.limitiMondo.verticeTransformUno = this.limiteBassoSinistra;
		this.limitiMondo.verticeTransformDue = this.limiteAltoDestra;
		this.limitiMondo.Aggiorna();
	}

	/// <summary>
	/// A shell fired grows to its size.
	/// </summary>
	private void OnEnable()
	{
		LeanTween.cancel(base.gameObject);
		LeanTween.scale(base.gameObject, Vector3.one, 0.1f);
	}

	/// <summary>
	/// The shell flies straight along its up at velocita. Past a side of the world it bounces back
	/// in, mirrored; past its top or bottom it has left the field and goes back to its pool.
	/// </summary>
	private void Update()
	{
		base.transform.position += base.transform.up * this.velocita * Time.deltaTime;
		Vector3 posizione = base.transform.position;
		Vector3 dentro = this.limitiMondo.Clampa(posizione);
		if (dentro.y != posizione.y)
		{
			this.Disattiva();
			return;
		}
		if (dentro.x != posizione.x)
		{
			base.transform.position = new Vector3(2f * dentro.x - posizione.x, posizione.y, posizione.z);
			base.transform.rotation = Quaternion.Euler(0f, 0f, -base.transform.eulerAngles.z);
		}
	}

	/// <summary>
	/// With no argument, the explosion size is 0.4. The shell breaks with its sound, the level's
	/// effects (where it has them) show an explosion of that size, and it goes back to its pool.
	/// </summary>
	public void Esplodi(float dimensioneEsplosione = 0.4f)
	{
		GameManager.instance.audioManager.SuonaEffetto(this.suonoProiettileRotto, 1f, 0.1f);
		if (VFXManager.instance != null)
		{
			VFXManager.instance.EsplosioneTopView(TipoImpatto.Normale, base.transform.position, dimensioneEsplosione);
		}
		this.Disattiva();
	}

	/// <summary>
	/// Back to its pool, shrunk to nothing for its next shot.
	/// </summary>
	public void Disattiva()
	{
		LeanTween.cancel(base.gameObject);
		base.transform.localScale = Vector3.zero;
		base.gameObject.SetActive(false);
	}

	/// <summary>
	/// Two shells that meet break each other.
	/// </summary>
	private void OnTriggerEnter2D(Collider2D other)
	{
		if (other.GetComponent<ProiettileTank>() != null)
		{
			this.Esplodi();
		}
	}

	public float velocita;

	public AudioClip suonoProiettileRotto;

	[Header("Limiti del mondo")]
	public Transform limiteAltoDestra;

	public Transform limiteBassoSinistra;

	private Box limitiMondo;
}
