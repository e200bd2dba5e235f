using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ResizeCollider : MonoBehaviour
{
	/// <summary>
	/// Returning IEnumerator makes Unity run Start as a coroutine, so its work may span several
	/// frames.
	/// </summary>
	private IEnumerator Start()
	{
		// One frame's wait lets the vertices be placed before the box is fitted to them.
		yield return null;
		Resize();
	}

	/// <summary>
	/// Fits the box, in its own space, between the top-left and the bottom-right vertex; its depth is kept.
	/// </summary>
	public void Resize()
	{
		Vector3 altoSinistra = boxCollider.transform.InverseTransformPoint(verticeAltoSinistra.position);
		Vector3 bassoDestra = boxCollider.transform.InverseTransformPoint(verticeBassoDestra.position);

		boxCollider.center = (altoSinistra + bassoDestra) / 2;
		boxCollider.size = new Vector3(bassoDestra.x - altoSinistra.x, altoSinistra.y - bassoDestra.y, boxCollider.size.z);
	}

	private void Reset()
	{
		boxCollider = GetComponent<BoxCollider>();
	}

	public BoxCollider boxCollider;

	public Transform verticeAltoSinistra;

	public Transform verticeBassoDestra;

	/// <summary>
	/// Serialized only so the ButtonInspector attribute can draw a button in the Inspector.
	/// </summary>
	[ButtonInspector]
	[SerializeField]
	private bool inspector_bottone_11;
}
