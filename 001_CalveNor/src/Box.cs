/*
 * Keeps an axis-aligned box as two corners, verticeAngoloUno and verticeAngoloDue, which every
 * query reads: extents, centre, inside tests, clamping, random points and debug lines. tipoBox
 * picks how Aggiorna fills those corners: from a centre transform plus a scale transform, from two
 * corner transforms or the typed corners, or from six per-axis coordinates. Aggiorna also orders
 * the corners so the first holds each smaller component. The inside test, clamping and random
 * points assume that order, so call Aggiorna after changing the inputs.
 */
using System;
using System.Collections.Generic;
using NaughtyAttributes;
using UnityEngine;

[Serializable]
public class Box : MonoBehaviour
{
	/// <summary>
	/// The EnableIf attributes on the fields below call these three methods by name, so each
	/// inspector group is editable only in its own mode; renaming a method breaks that link.
	/// </summary>
	private bool TipoTransform()
	{
		return this.tipoBox == Box.TipoBox.Transform;
	}

	private bool TipoVertici()
	{
		return this.tipoBox == Box.TipoBox.Vertici;
	}

	private bool TipoCoordinate()
	{
		return this.tipoBox == Box.TipoBox.Coordinate;
	}

	public float width
	{
		get
		{
			// This is signed, so it is negative while the corners are unordered, which is what
			// GetDimensioni checks for; height and depth work the same way on y and z.
			return this.verticeAngoloDue.x - this.verticeAngoloUno.x;
		}
	}

	public float height
	{
		get
		{
			return this.verticeAngoloDue.y - this.verticeAngoloUno.y;
		}
	}

	public float depth
	{
		get
		{
			return this.verticeAngoloDue.z - this.verticeAngoloUno.z;
		}
	}

	public Vector3 centro
	{
		get
		{
			return this.GetCentro();
		}
	}

	/// <summary>
	/// As a box collider's: the width and height, set about the box's centre.
	/// </summary>
	public Vector2 size
	{
		get { return new Vector2(this.width, this.height); }
		// The setter keeps the centre and places each corner half the value away on x and y. The
		// cast sets z to zero, so both corners take the centre's z and depth becomes 0. Example:
		// centre (1,1,5) and size (4,2) give corners (-1,0,5) and (3,2,5).
		set { Vector3 centro = this.GetCentro(); this.verticeAngoloUno = centro - (Vector3)value / 2f; this.verticeAngoloDue = centro + (Vector3)value / 2f; }
	}

	/// <summary>
	/// As a box collider's: the centre, from the object's position.
	/// </summary>
	public Vector2 offset
	{
		get { return this.GetCentro() - this.transform.position; }
		// Both corners move by the change from the current offset, so the size is kept and z is
		// left alone. Example: changing offset (1,0) to (3,2) shifts both corners by (2,2,0).
		set { Vector3 spostamento = (Vector3)(value - this.offset); this.verticeAngoloUno += spostamento; this.verticeAngoloDue += spostamento; }
	}

	public Vector3 posizioneInAltoSinistra
	{
		get
		{
			return new Vector3(this.verticeAngoloUno.x, this.verticeAngoloDue.y, this.verticeAngoloUno.z);
		}
	}

	public Vector3 posizioneInBassoDestra
	{
		get
		{
			return new Vector3(this.verticeAngoloDue.x, this.verticeAngoloUno.y, this.verticeAngoloDue.z);
		}
	}

	/// <summary>
	/// If any extent is not positive the corners are ordered in place, axis by axis, so the first
	/// holds each smaller component; a flat axis is left as it is.
	/// </summary>
	public Vector3 GetDimensioni()
	{
		if (this.width <= 0f || this.height <= 0f || this.depth <= 0f)
		{
			// The minimum goes into a local before verticeAngoloDue is overwritten, because both
			// Min and Max must read the original corners.
			Vector3 result = Vector3.Min(this.verticeAngoloUno, this.verticeAngoloDue);
			this.verticeAngoloDue = Vector3.Max(this.verticeAngoloUno, this.verticeAngoloDue);
			this.verticeAngoloUno = result;
		}
		return (this.verticeAngoloUno - this.verticeAngoloDue).Absolute();
	}

	public Vector3 GetCentro()
	{
		return new Vector3((this.verticeAngoloUno.x + this.verticeAngoloDue.x) / 2f, (this.verticeAngoloUno.y + this.verticeAngoloDue.y) / 2f, (this.verticeAngoloUno.z + this.verticeAngoloDue.z) / 2f);
	}

	public void Aggiorna()
	{
		// Transform and Vertici share one path, and Coordinate goes straight to the six floats.
		// Any other value leaves the corners unchanged.
		switch (this.tipoBox)
		{
		case Box.TipoBox.Transform:
		case Box.TipoBox.Vertici:
			this.CalcolaVettoriVertici();
			return;
		case Box.TipoBox.Coordinate:
			this.CalcolaCoordinate();
			return;
		default:
			return;
		}
	}

	private void CalcolaVettoriVertici()
	{
		switch (this.tipoBox)
		{
		case Box.TipoBox.Transform:
			// verticeTransformUno gives the centre, and the localScale of verticeTransformDue
			// gives the full size, halved on each side. Example: position (0,0,0) and scale
			// (2,4,6) give corners (-1,-2,-3) and (1,2,3).
			this.verticeAngoloUno = this.verticeTransformUno.position - this.verticeTransformDue.localScale * 0.5f;
			this.verticeAngoloDue = this.verticeTransformUno.position + this.verticeTransformDue.localScale * 0.5f;
			break;
		case Box.TipoBox.Vertici:
			// With no transforms assigned the corners entered in the inspector are kept, and only
			// ordered below.
			if (this.verticeTransformUno == null || this.verticeTransformDue == null)
			{
				break;
			}
			this.verticeAngoloUno = new Vector3(Mathf.Min(this.verticeTransformUno.position.x, this.verticeTransformDue.position.x), Mathf.Min(this.verticeTransformUno.position.y, this.verticeTransformDue.position.y), Mathf.Min(this.verticeTransformUno.position.z, this.verticeTransformDue.position.z));
			this.verticeAngoloDue = new Vector3(Mathf.Max(this.verticeTransformUno.position.x, this.verticeTransformDue.position.x), Mathf.Max(this.verticeTransformUno.position.y, this.verticeTransformDue.position.y), Mathf.Max(this.verticeTransformUno.position.z, this.verticeTransformDue.position.z));
			break;
		}
		// The corners are ordered again on every path. This covers the typed corners, which are
		// kept when a transform is missing, and a negative localScale in Transform mode, which
		// would otherwise leave the first corner above the second.
		Vector3 angoloMinimo = new Vector3(Mathf.Min(this.verticeAngoloUno.x, this.verticeAngoloDue.x), Mathf.Min(this.verticeAngoloUno.y, this.verticeAngoloDue.y), Mathf.Min(this.verticeAngoloUno.z, this.verticeAngoloDue.z));
		this.verticeAngoloDue = new Vector3(Mathf.Max(this.verticeAngoloUno.x, this.verticeAngoloDue.x), Mathf.Max(this.verticeAngoloUno.y, this.verticeAngoloDue.y), Mathf.Max(this.verticeAngoloUno.z, this.verticeAngoloDue.z));
		this.verticeAngoloUno = angoloMinimo;
		this.CalcolaCoordinate();
	}

	private void CalcolaCoordinate()
	{
		if (this.tipoBox == Box.TipoBox.Coordinate)
		{
			// Each axis accepts its two floats in either order: xMinima 5 with xMassima 2 still
			// gives the range 2 to 5.
			this.verticeAngoloUno = new Vector3(Mathf.Min(this.xMinima, this.xMassima), Mathf.Min(this.yMinima, this.yMassima), Mathf.Min(this.zMinima, this.zMassima));
			this.verticeAngoloDue = new Vector3(Mathf.Max(this.xMinima, this.xMassima), Mathf.Max(this.yMinima, this.yMassima), Mathf.Max(this.zMinima, this.zMassima));
		}
	}

	public bool IsPositionInside(Vector3 position)
	{
		// The bounds are inclusive, so a point lying on a face counts as inside.
		return position.x >= this.verticeAngoloUno.x && position.x <= this.verticeAngoloDue.x && (position.y >= this.verticeAngoloUno.y && position.y <= this.verticeAngoloDue.y) && (position.z >= this.verticeAngoloUno.z && position.z <= this.verticeAngoloDue.z);
	}

	public bool IsPositionOutside(Vector3 position)
	{
		return !this.IsPositionInside(position);
	}

	public Vector3 Clampa(Vector3 posizione)
	{
		// Each axis is clamped on its own, so an outside point moves to the nearest point of the
		// box and an inside point comes back unchanged.
		return new Vector3(Mathf.Clamp(posizione.x, this.verticeAngoloUno.x, this.verticeAngoloDue.x), Mathf.Clamp(posizione.y, this.verticeAngoloUno.y, this.verticeAngoloDue.y), Mathf.Clamp(posizione.z, this.verticeAngoloUno.z, this.verticeAngoloDue.z));
	}

	public Vector3 VerificaDentroArea(Vector3 posizione)
	{
		return this.Clampa(posizione);
	}

	/// <summary>
	/// True once something moving at velocita for tempo seconds has covered more than percentuale
	/// per cent of the box's width.
	/// </summary>
	public bool supera(float velocita, float tempo, float percentuale)
	{
		// Example: velocita 2 for tempo 3 covers 6. With width 10 and percentuale 50 the threshold
		// is 5, so the result is true. Height and depth play no part.
		return velocita * tempo > this.width * percentuale / 100f;
	}

	public Vector3 Random()
	{
		// The class is fully qualified because this method's name hides UnityEngine.Random inside
		// Box. The float Range includes both ends, so a point can fall on a face.
		return new Vector3(UnityEngine.Random.Range(this.verticeAngoloUno.x, this.verticeAngoloDue.x), UnityEngine.Random.Range(this.verticeAngoloUno.y, this.verticeAngoloDue.y), UnityEngine.Random.Range(this.verticeAngoloUno.z, this.verticeAngoloDue.z));
	}

	public void Disegna(Color? colore = null)
	{
		Color color = (colore != null) ? colore.Value : Color.cyan;
		// The bits of a corner's index choose the second corner's component: 4 for x, 2 for y and
		// 1 for z. So index 0 is verticeAngoloUno and index 7 is verticeAngoloDue.
		Vector3[] array = new Vector3[]
		{
			new Vector3(this.verticeAngoloUno.x, this.verticeAngoloUno.y, this.verticeAngoloUno.z),
			new Vector3(this.verticeAngoloUno.x, this.verticeAngoloUno.y, this.verticeAngoloDue.z),
			new Vector3(this.verticeAngoloUno.x, this.verticeAngoloDue.y, this.verticeAngoloUno.z),
			new Vector3(this.verticeAngoloUno.x, this.verticeAngoloDue.y, this.verticeAngoloDue.z),
			new Vector3(this.verticeAngoloDue.x, this.verticeAngoloUno.y, this.verticeAngoloUno.z),
			new Vector3(this.verticeAngoloDue.x, this.verticeAngoloUno.y, this.verticeAngoloDue.z),
			new Vector3(this.verticeAngoloDue.x, this.verticeAngoloDue.y, this.verticeAngoloUno.z),
			new Vector3(this.verticeAngoloDue.x, this.verticeAngoloDue.y, this.verticeAngoloDue.z)
		};
		Dictionary<int, List<int>> dictionary = new Dictionary<int, List<int>>();
		// Each corner lists the three corners whose index differs from its own in one bit, which
		// are the ends of its edges. Every edge is listed from both ends, so the twelve edges are
		// drawn 24 times.
		dictionary.Add(0, new List<int>
		{
			1,
			2,
			4
		});
		dictionary.Add(1, new List<int>
		{
			0,
			3,
			5
		});
		dictionary.Add(2, new List<int>
		{
			0,
			3,
			6
		});
		dictionary.Add(3, new List<int>
		{
			1,
			2,
			7
		});
		dictionary.Add(4, new List<int>
		{
			0,
			5,
			6
		});
		dictionary.Add(5, new List<int>
		{
			1,
			4,
			7
		});
		dictionary.Add(6, new List<int>
		{
			2,
			4,
			7
		});
		dictionary.Add(7, new List<int>
		{
			3,
			5,
			6
		});
		foreach (KeyValuePair<int, List<int>> keyValuePair in dictionary)
		{
			foreach (int num in keyValuePair.Value)
			{
				Vector3 start = array[keyValuePair.Key];
				Vector3 end = array[num];
				Debug.DrawLine(start, end, color);
			}
		}
	}

	public void DrawGizmos()
	{
		this.Disegna();
	}

	public void DrawGizmo(Color colore)
	{
		this.Disegna(colore);
	}

	[Tooltip("Transform = " + "oggetti 3D con anche le rotazioni sugli assi.\n" + "Vertici = punti 3D in map. Sugli assi, la scala non viene presa in valutazione.\n" + "Coordinate = punti 3D in map immessi con i metri assoluti. Sugli assi, la scala non viene presa in valutazione.")]
	public Box.TipoBox tipoBox;

	[Space(5f)]
	[Header("Transform")]
	[EnableIf("TipoTransform")]
	public Transform verticeTransformUno;

	[EnableIf("TipoTransform")]
	public Transform verticeTransformDue;

	/// <summary>
	/// These two corners are the box in every mode. Aggiorna overwrites them in Transform and
	/// Coordinate mode, and in Vertici mode when both transforms are set.
	/// </summary>
	[Header("Vertici")]
	[EnableIf("TipoVertici")]
	public Vector3 verticeAngoloUno;

	[EnableIf("TipoVertici")]
	public Vector3 verticeAngoloDue;

	[Header("Coordinate")]
	[EnableIf("TipoCoordinate")]
	public float xMinima;

	[EnableIf("TipoCoordinate")]
	public float xMassima;

	[EnableIf("TipoCoordinate")]
	public float yMinima;

	[EnableIf("TipoCoordinate")]
	public float yMassima;

	[EnableIf("TipoCoordinate")]
	public float zMinima;

	[EnableIf("TipoCoordinate")]
	public float zMassima;

	[SerializeField]
	[ButtonInspector]
	private bool inspector_bottone_2450;

	public enum TipoBox
	{
		Transform,
		Vertici,
		Coordinate
	}
}
