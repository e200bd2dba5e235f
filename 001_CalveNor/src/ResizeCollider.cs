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
		return null;
	}

	public void Resize()
	{
	}

	private void Reset()
	{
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
