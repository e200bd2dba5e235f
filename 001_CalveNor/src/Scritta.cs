/*
 * Reads and writes the text and font size of whichever text component is on gameObject: a
 * TextMesh, a TMP_Text or a UI Text. AggiornaComponenti caches all three lookups in componenti and
 * must run after gameObject is set. The other members use only those cached references and take
 * the first non-null one in that order. Testo, messaggioDaMostrare and text all route to GetText
 * and SetText.
 */
using System;
using NaughtyAttributes;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class Scritta
{
	private bool HasGameObject()
	{
		return this.gameObject != null;
	}

	public string Testo
	{
		get => text;
		set => text = value;
	}

	/// <summary>The message the text shows.</summary>
	public string messaggioDaMostrare
	{
		get => text;
		set => text = value;
	}

	public string text
	{
		get
		{
			return this.GetText();
		}
		set
		{
			this.SetText(value);
		}
	}

	public bool IsInizializzata
	{
		get
		{
			return this.gameObject != null && this.componenti.AlmenoUnComponenteOttenuto();
		}
	}

	public string GetText()
	{
		// With no cached component this returns null, and SetText below does nothing.
		if (this.componenti.textMesh != null)
		{
			return this.componenti.textMesh.text;
		}
		if (this.componenti.TMP != null)
		{
			return this.componenti.TMP.text;
		}
		if (this.componenti.text != null)
		{
			return this.componenti.text.text;
		}
		return null;
	}

	public void SetText(string testo)
	{
		if (this.componenti.textMesh != null)
		{
			this.componenti.textMesh.text = testo;
			return;
		}
		if (this.componenti.TMP != null)
		{
			this.componenti.TMP.text = testo;
			return;
		}
		if (this.componenti.text != null)
		{
			this.componenti.text.text = testo;
		}
	}

	public void SetSize(int fontSize)
	{
		// Unlike GetText and SetText, this also requires gameObject to be assigned.
		if (!(this.gameObject != null) || !this.componenti.AlmenoUnComponenteOttenuto())
		{
			return;
		}
		if (this.componenti.textMesh != null)
		{
			this.componenti.textMesh.fontSize = fontSize;
			return;
		}
		if (this.componenti.TMP != null)
		{
			this.componenti.TMP.fontSize = (float)fontSize;
			return;
		}
		if (this.componenti.text != null)
		{
			this.componenti.text.fontSize = fontSize;
		}
	}

	public void AggiornaComponenti()
	{
		this.componenti.textMesh = this.gameObject.GetComponent<TextMesh>();
		// TMP_Text matches both TextMeshPro and TextMeshProUGUI, since both derive from it.
		this.componenti.TMP = this.gameObject.GetComponent<TMP_Text>();
		this.componenti.text = this.gameObject.GetComponent<Text>();
	}

	public GameObject gameObject;

	[SerializeField]
	[ButtonInspector]
	private bool inspector_bottone;

	public Scritta.Componenti componenti;

	[Serializable]
	public class Componenti
	{
		public bool AlmenoUnComponenteOttenuto()
		{
			return this.textMesh != null || this.TMP != null || this.text != null;
		}

		[ReadOnly]
		public TextMesh textMesh;

		[ReadOnly]
		public TMP_Text TMP;

		[ReadOnly]
		public Text text;
	}
}
