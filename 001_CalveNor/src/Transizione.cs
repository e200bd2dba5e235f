using System;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Transizione : MonoBehaviour
{
	public bool timeIndipendent;

	public bool statico;

	/// <summary>
	/// The serialized private inspector_* flags are stored in scene data like any other field.
	/// Renaming or removing one drops its saved value.
	/// </summary>
	[SerializeField]
	private bool inspector_spaceAttribute_37;

	public bool ENTRATA;

	[SerializeField]
	private bool inspector_header_36;

	public bool onEnable;

	public bool onStart;

	[SerializeField]
	private bool inspector_lineaOrizzontale_44;

	public Transizione.AnimazioneCompleta animazioneEntrata;

	[SerializeField]
	private bool inspector_bottone_81;

	[SerializeField]
	private bool inspector_spaceAttribute_50;

	[SerializeField]
	private bool inspector_spaceAttribute_42;

	public bool USCITA;

	[SerializeField]
	private bool inspector_header_2;

	public bool disattivaAllUscita;

	[SerializeField]
	private bool inspector_lineaOrizzontale_24;

	public Transizione.AnimazioneCompleta animazioneUscita;

	[SerializeField]
	private bool inspector_bottone_821;

	[SerializeField]
	private bool inspector_spaceAttribute_59;

	[SerializeField]
	private bool inspector_spaceAttribute_3;

	/// <summary>
	/// These starting values are serialized with the component, so values taken in the editor
	/// persist into play mode and saved scenes.
	/// </summary>
	[SerializeField]
	private Vector3 scalaIniziale;

	[SerializeField]
	private Vector3 posizioneIniziale;

	[SerializeField]
	private Vector3 posizioneLocaleIniziale;

	[SerializeField]
	private Vector3 rotazioneIniziale;

	[SerializeField]
	private float opacitaIniziale;

	[SerializeField]
	private ElementoGrafico elementoGrafico;

	[SerializeField]
	private GameObject myGameObject;

	[SerializeField]
	private Transform myTransform;

	public bool isAppearing;

	public bool isDisappearing;

	/// <summary>
	/// This field and isApplicationQuitting are not serialized, so they start false on every load.
	/// </summary>
	private bool isUI;

	public bool inizializzato;

	private bool isApplicationQuitting;

	private bool IsPlaying()
	{
		return default(bool);
	}

	private void Inizializza()
	{
	}

	private void Awake()
	{
	}

	private void Start()
	{
	}

	private void OnEnable()
	{
	}

	private void PrendiReference()
	{
	}

	private void PrendiValoriIniziali()
	{
	}

	/// <summary>
	/// Shows a menu with the enter animation.
	/// </summary>
	public void IniziaEntra(GameObject menu, Action callback = null)
	{
		menu.SetActive(true);
		Appari(callback);
	}

	/// <summary>
	/// Hides a menu with the exit animation; the menu is turned off at its end.
	/// </summary>
	public void IniziaEsci(MenuInterfaccia menu, Action callback = null)
	{
		Scompari(false, () =>
		{
			menu.gameObject.SetActive(false);
			callback?.Invoke();
		});
	}

	/// <summary>
	/// Passes from one menu to another: the first exits, then the second enters.
	/// </summary>
	public void IniziaCambiaMenu(MenuInterfaccia daChiudere, MenuInterfaccia daAprire, float durataUscita, float ritardoUscita, float durataEntrata, float ritardoEntrata)
	{
		IniziaEsci(daChiudere, () => IniziaEntra(daAprire.gameObject));
	}

	public void BottoneAppari()
	{
	}

	public void BottoneScompari()
	{
	}

	public void Appari()
	{
	}

	/// <summary>
	/// A call to Appari() with no arguments binds to the parameterless overload, not to this one
	/// with a null callback.
	/// </summary>
	public void Appari([Optional] Action callbackAppariRuntime)
	{
	}

	public void Scompari(bool disattiva)
	{
	}

	public void Scompari(Action callbackScompariRuntime)
	{
	}

	/// <summary>
	/// Calling Scompari() with no arguments picks this overload, so disattiva is true by default.
	/// Scompari(bool) and Scompari(Action) cover the single-argument calls.
	/// </summary>
	public void Scompari([Optional][DefaultParameterValue(true)] bool disattiva, [Optional] Action callbackScompariRuntime)
	{
	}

	private void ScomparsaFinita(bool disattiva, [Optional] Action callbackScompariRuntime)
	{
	}

	private void CallbackApparsa([Optional] Action callbackAppariRuntime)
	{
	}

	private void CallbackScomparsa([Optional] Action callbackScompariRuntime)
	{
	}

	private bool CancellaAnimazione()
	{
		return default(bool);
	}

	private void Disattiva()
	{
	}

	private void SetOpacity(float opacita, AnimazioneOpacita animazioneOpacita)
	{
	}

	private float GetOpacity(AnimazioneOpacita animazioneOpacita)
	{
		return default(float);
	}

	private void OnApplicationQuit()
	{
	}

	private void OnDisable()
	{
	}

	private void OnValidate()
	{
	}

	/// <summary>
	/// This class is marked Serializable so that Unity can show and save the entry and exit
	/// settings inline in the inspector. Renaming its public fields discards their saved values.
	/// </summary>
	[Serializable]
	public class AnimazioneCompleta
	{
		public bool SCALA;

		public AnimazioneScala scala;

		[SerializeField]
		private bool inspector_spaceAttribute_50;

		[SerializeField]
		private bool inspector_spaceAttribute_51;

		public bool MOVIMENTO;

		public AnimazioneMovimento movimento;

		[SerializeField]
		private bool inspector_spaceAttribute_52;

		[SerializeField]
		private bool inspector_spaceAttribute_53;

		public bool ROTAZIONE;

		public AnimazioneRotazione rotazione;

		[SerializeField]
		private bool inspector_spaceAttribute_54;

		[SerializeField]
		private bool inspector_spaceAttribute_55;

		public bool OPACITA;

		public AnimazioneOpacita opacita;

		[SerializeField]
		private bool inspector_spaceAttribute_58;

		[SerializeField]
		private bool inspector_spaceAttribute_59;

		public bool SUONO;

		public ParametriSuono suono;

		[SerializeField]
		private bool inspector_spaceAttribute_56;

		public EventoWrapped eventoAnimazioneIniziata;

		public EventoWrapped eventoAnimazioneFinita;

		[SerializeField]
		private bool inspector_spaceAttribute_79;

		[SerializeField]
		private bool inspector_spaceAttribute_80;

		/// <summary>
		/// This method returns a float for the whole animation.
		/// </summary>
		public float TempoAnimazioneTotale()
		{
			return default(float);
		}
	}

	[Serializable]
	public class AnimazioneScala : Animazione
	{
		public Vector3 scala;
	}

	[Serializable]
	public class AnimazioneRotazione : Animazione
	{
		public Vector3 rotazione;
	}

	[Serializable]
	public class AnimazioneMovimento : Animazione
	{
		/// <summary>
		/// Unity stores enum fields by their numeric value, so renumbering these members silently
		/// changes which movement type saved components use.
		/// </summary>
		public enum TipoMovimento
		{
			Vettore = 0,
			Posizione = 1
		}

		public TipoMovimento tipoMovimento;

		public bool coordinateLocali;

		public Vector3 vettoreMovimento;

		public Transform posizioneMovimento;

		private bool IsMovimentoVettore()
		{
			return default(bool);
		}

		private bool IsMovimentoPosizione()
		{
			return default(bool);
		}
	}

	[Serializable]
	public class AnimazioneOpacita : Animazione
	{
		public float opacita;

		public string nomeProprietaColore;

		/// <summary>
		/// This field is private and has no SerializeField, so Unity does not save it. It comes
		/// back false after every load or domain reload until SetHasMaterial runs.
		/// </summary>
		private bool hasMaterial;

		public void SetHasMaterial(bool val)
		{
		}

		public bool HasMaterial()
		{
			return default(bool);
		}
	}

	[Serializable]
	public class Animazione
	{
		public ParametriAnimazione parametri;
	}

	[Serializable]
	public class ParametriSuono
	{
		/// <summary>
		/// The sounds are an array of clips, and that array may be empty or null in saved data.
		/// </summary>
		public AudioClip[] suono;

		public float pitch;

		public float randomPitch;

		public float volume;
	}
}
