using UnityEngine;

/// <summary>
/// ExecuteInEditMode makes Unity call Start and Update in the editor too, so stretching also
/// happens while editing a scene.
/// </summary>
[ExecuteInEditMode]
public class SpriteStretcher : MonoBehaviour
{
	private void Start()
	{
		if (onStart) Allunga();
	}

	public void Update()
	{
		if (onUpdate) Allunga();
	}

	/// <summary>
	/// The sprite's x scale becomes the distance between vincoloA and vincoloB plus offset, both in
	/// world units, times modificatoreScala (the scale that makes the sprite one unit long).
	/// </summary>
	public void Allunga()
	{
		Vector3 scala = transform.localScale;
		scala.x = (Vector3.Distance(vincoloA.position, vincoloB.position) + offset) * modificatoreScala;
		transform.localScale = scala;
	}

	/// <summary>
	/// Unity calls Reset only in the editor, when the component is first added or reset from the
	/// inspector.
	/// </summary>
	private void Reset()
	{
		spriteRenderer = GetComponent<SpriteRenderer>();
	}

	[Header("Attiva uno di questi due in base a quando vuoi che aggiorni la scala")]
	public bool onStart;

	[Header("Aggiorna la scala a ogni fotogramma")]
	public bool onUpdate;

	[Header("Utilizza questo modificatroe per il valore di offset.")]
	public float modificatoreScala = 168f;

	public float offset;

	[Space]
	[Header("Questi oggetti vengono presi per calcolare il valore di allungamento")]
	public Transform vincoloA;

	public Transform vincoloB;

	[Space]
	[ReadOnly]
	[SerializeField]
	private SpriteRenderer spriteRenderer;
}
