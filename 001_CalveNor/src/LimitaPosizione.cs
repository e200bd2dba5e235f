/*
 * Clamps the object's local position, axis by axis, to optional upper and lower bounds. Start
 * caches the transform and clamps once, even when isAttivo is off. After that, while isAttivo is
 * on, Update and FixedUpdate each call Limita, and tipoUpdate picks which: Update skips when it is
 * FixedUpdate and FixedUpdate skips when it is Update, so any other value clamps in both loops.
 * Limita reads localPosition, changes only the axes whose bound is enabled, and writes the whole
 * vector back.
 */
using UnityEngine;

public class LimitaPosizione : MonoBehaviour
{
	[Tooltip( "Attiva la limitazione della posizione" )]
	public bool isAttivo;

	[Header( "Limita movimenti posizione locale" )]
	public TipoUpdate tipoUpdate;
	[ToggleSinistra][Tooltip( "Si attiva se vuoi limitare la posizione locale massima X" )][Space]
	public bool limitaMassimaX;
	[EnableIf( "limitaMassimaX" )][Indent] public float limiteMassimoX;

	[Tooltip( "Si attiva se vuoi limitare la posizione locale minima X" )][ToggleSinistra]
	public bool limitaMinimaX;
	[EnableIf( "limitaMinimaX" )][Indent] public float limiteMinimoX;

	[Tooltip( "Si attiva se vuoi limitare la posizione locale massima Y" )][Space][ToggleSinistra]
	public bool limitaMassimaY;
	[EnableIf( "limitaMassimaY" )][Indent] public float limiteMassimoY;

	[Tooltip( "Si attiva se vuoi limitare la posizione locale minima Y" )][ToggleSinistra]
	public bool limitaMinimaY;
	[EnableIf( "limitaMinimaY" )][Indent] public float limiteMinimoY;

	[Tooltip( "Si attiva se vuoi limitare la posizione locale massima Z" )][Space][ToggleSinistra]
	public bool limitaMassimaZ;
	[EnableIf( "limitaMassimaZ" )][Indent] public float limiteMassimoZ;

	[Tooltip( "Si attiva se vuoi limitare la posizione locale minima Z" )][ToggleSinistra]
	public bool limitaMinimaZ;
	[EnableIf( "limitaMinimaZ" )][Indent] public float limiteMinimoZ;

	private Transform myTransform;

	void Start() {
		myTransform = transform;

		Limita();
	}

	void Update() {
		if (isAttivo) {
			if (tipoUpdate == TipoUpdate.FixedUpdate)
				return;

			Limita();
		}
	}

	void FixedUpdate() {
		if (isAttivo) {
			if (tipoUpdate == TipoUpdate.Update)
				return;

			Limita();
		}
	}

	void LateUpdate() {

	}

	/// <summary>
	/// Relies on myTransform, which Start assigns. Each axis checks its maximum before its minimum,
	/// so when a minimum is above the maximum the minimum wins: with max 2 and min 5, x = 10
	/// becomes 2 and then 5, and x = 1 becomes 5.
	/// </summary>
	public void Limita() {
		Vector3 limiti = myTransform.localPosition;

		if (limitaMassimaX) {
			if (limiti.x > limiteMassimoX)
				limiti.x = limiteMassimoX;
		}
		if (limitaMinimaX) {
			if (limiti.x < limiteMinimoX)
				limiti.x = limiteMinimoX;
		}

		if (limitaMassimaY) {
			if (limiti.y > limiteMassimoY)
				limiti.y = limiteMassimoY;
		}
		if (limitaMinimaY) {
			if (limiti.y < limiteMinimoY)
				limiti.y = limiteMinimoY;
		}

		if (limitaMassimaZ) {
			if (limiti.z > limiteMassimoZ)
				limiti.z = limiteMassimoZ;
		}
		if (limitaMinimaZ) {
			if (limiti.z < limiteMinimoZ)
				limiti.z = limiteMinimoZ;
		}

		myTransform.localPosition = limiti;
	}

	void Reset() {
		limiteMassimoX = 0;
		limiteMinimoX = 0;

		limiteMassimoY = 0;
		limiteMinimoY = 0;

		limiteMassimoZ = 0;
		limiteMinimoZ = 0;
	}
}
