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

	private Coroutine animazioneInCorso;

	/// <summary>
	/// How far the animation playing has gone, from 0 to 1, at each of its frames; then its end.
	/// </summary>
	public event Action<float> onTransition;

	public event Action onFinished;

	private bool IsPlaying()
	{
		return isAppearing || isDisappearing;
	}

	private void Inizializza()
	{
		if (inizializzato)
			return;
		PrendiReference();
		PrendiValoriIniziali();
		inizializzato = true;
	}

	private void Awake()
	{
		Inizializza();
	}

	private void Start()
	{
		if (ENTRATA && onStart)
			Appari();
	}

	private void OnEnable()
	{
		if (ENTRATA && onEnable && inizializzato)
			Appari();
	}

	private void PrendiReference()
	{
		myGameObject = gameObject;
		myTransform = transform;
		isUI = myTransform is RectTransform;
		elementoGrafico = new ElementoGrafico { gameObject = gameObject, componenti = new ElementoGrafico.Componenti() };
		elementoGrafico.AggiornaComponenti();
	}

	/// <summary>
	/// The object's rest state, which the entry reaches and the exit leaves; a static object takes
	/// it once, the others each time they animate.
	/// </summary>
	private void PrendiValoriIniziali()
	{
		scalaIniziale = myTransform.localScale;
		posizioneIniziale = myTransform.position;
		posizioneLocaleIniziale = myTransform.localPosition;
		rotazioneIniziale = myTransform.localEulerAngles;
		opacitaIniziale = elementoGrafico.componenti.AlmenoUnComponenteOttenuto() ? GetOpacity(animazioneEntrata.opacita) : 1;
	}

	/// <summary>
	/// Shows a menu with the enter animation: its own transition when it has one, else this one.
	/// </summary>
	public void IniziaEntra(GameObject menu, Action callback = null)
	{
		menu.SetActive(true);
		Transizione transizione = menu.GetComponent<Transizione>();
		(transizione != null ? transizione : this).Appari(callback);
	}

	/// <summary>
	/// Hides a menu with the exit animation; the menu is turned off at its end.
	/// </summary>
	public void IniziaEsci(MenuInterfaccia menu, Action callback = null)
	{
		Transizione transizione = menu.transizione != null ? menu.transizione : this;
		transizione.Scompari(false, () =>
		{
			menu.gameObject.SetActive(false);
			callback?.Invoke();
		});
	}

	/// <summary>
	/// Passes from one menu to another: the first starts its exit after ritardoUscita and takes
	/// durataUscita, the second starts its entry after ritardoEntrata and takes durataEntrata, both
	/// counted from the call.
	/// </summary>
	public void IniziaCambiaMenu(MenuInterfaccia daChiudere, MenuInterfaccia daAprire, float durataUscita, float ritardoUscita, float durataEntrata, float ritardoEntrata)
	{
		StartCoroutine(CambiaMenu(daChiudere, daAprire, durataUscita, ritardoUscita, durataEntrata, ritardoEntrata));
	}

	/// <summary>
	/// The menu that leaves is turned off once its exit is over and the other has started to enter.
	/// </summary>
	private System.Collections.IEnumerator CambiaMenu(MenuInterfaccia daChiudere, MenuInterfaccia daAprire, float durataUscita, float ritardoUscita, float durataEntrata, float ritardoEntrata)
	{
		float inizio = Tempo();
		bool uscitaIniziata = false, uscitaFinita = false, entrataIniziata = false;
		while (!uscitaIniziata || !entrataIniziata)
		{
			float trascorso = Tempo() - inizio;
			if (!uscitaIniziata && trascorso >= ritardoUscita)
			{
				uscitaIniziata = true;
				Transizione uscita = daChiudere.transizione != null ? daChiudere.transizione : this;
				uscita.Esegui(false, uscita.animazioneUscita, durataUscita, () =>
				{
					uscitaFinita = true;
					if (entrataIniziata)
						daChiudere.gameObject.SetActive(false);
				});
			}
			if (!entrataIniziata && trascorso >= ritardoEntrata)
			{
				entrataIniziata = true;
				daAprire.gameObject.SetActive(true);
				Transizione entrata = daAprire.transizione != null ? daAprire.transizione : daAprire.GetComponent<Transizione>();
				if (entrata != null)
					entrata.Esegui(true, entrata.animazioneEntrata, durataEntrata, null);
				if (uscitaFinita)
					daChiudere.gameObject.SetActive(false);
			}
			if (!uscitaIniziata || !entrataIniziata)
				yield return null;
		}
	}

	/// <summary>
	/// Whether the entry (or the exit) is not playing.
	/// </summary>
	public bool Completed(bool entrata)
	{
		return !(entrata ? isAppearing : isDisappearing);
	}

	public void Play()
	{
		Appari();
	}

	/// <summary>
	/// Whether the object is hidden: set, it plays the exit, which turns the object off, or the entry.
	/// </summary>
	public bool nascondi
	{
		get { return !gameObject.activeSelf; }
		set { if (value) Scompari(); else Appari(); }
	}

	/// <summary>
	/// Puts the object where the transform is, and makes it the transform's child when asked.
	/// </summary>
	public void PosizionaGameObjectTransform(Transform destinazione, bool imparenta)
	{
		transform.position = destinazione.position;
		if (imparenta)
			transform.SetParent(destinazione);
	}

	public void PosizionaGameObject(Vector3 posizione)
	{
		transform.position = posizione;
	}

	/// <summary>The scale the object climbs to (TempoScalata).</summary>
	public float TempoScalataScala { get; set; } = 1;

	/// <summary>
	/// Set, the object climbs onto its parent: to the parent's centre and to the scale
	/// TempoScalataScala, in that many seconds.
	/// </summary>
	public float TempoScalata
	{
		get { return tempoScalata; }
		set { tempoScalata = value; StartCoroutine(Scalata(value)); }
	}

	private float tempoScalata;

	private System.Collections.IEnumerator Scalata(float durata)
	{
		Vector3 posizione = transform.localPosition, scala = transform.localScale;
		for (float tempo = 0; tempo < durata; tempo += Time.deltaTime)
		{
			transform.localPosition = Vector3.Lerp(posizione, Vector3.zero, tempo / durata);
			transform.localScale = Vector3.Lerp(scala, Vector3.one * TempoScalataScala, tempo / durata);
			yield return null;
		}
		transform.localPosition = Vector3.zero;
		transform.localScale = Vector3.one * TempoScalataScala;
	}

	public void BottoneAppari()
	{
		Appari();
	}

	public void BottoneScompari()
	{
		Scompari();
	}

	public void Appari()
	{
		Appari(null);
	}

	/// <summary>
	/// A call to Appari() with no arguments binds to the parameterless overload, not to this one
	/// with a null callback.
	/// </summary>
	public void Appari([Optional] Action callbackAppariRuntime)
	{
		Esegui(true, animazioneEntrata, -1, callbackAppariRuntime);
	}

	public void Scompari(bool disattiva)
	{
		Scompari(disattiva, null);
	}

	public void Scompari(Action callbackScompariRuntime)
	{
		Scompari(true, callbackScompariRuntime);
	}

	/// <summary>
	/// Calling Scompari() with no arguments picks this overload, so disattiva is true by default.
	/// Scompari(bool) and Scompari(Action) cover the single-argument calls.
	/// </summary>
	public void Scompari([Optional][DefaultParameterValue(true)] bool disattiva, [Optional] Action callbackScompariRuntime)
	{
		Esegui(false, animazioneUscita, -1, () => ScomparsaFinita(disattiva, callbackScompariRuntime));
	}

	/// <summary>
	/// Plays an entry or an exit, taking durata seconds in all when durata is given, else the
	/// animation's own time; a running one is cancelled first.
	/// </summary>
	private void Esegui(bool entrata, AnimazioneCompleta animazione, float durata, Action fine)
	{
		Inizializza();
		if (!myGameObject.activeInHierarchy)
		{
			if (!entrata)
			{
				fine?.Invoke();
				return;
			}
			myGameObject.SetActive(true);
		}
		if (!statico && !IsPlaying())
			PrendiValoriIniziali();
		CancellaAnimazione();
		isAppearing = entrata;
		isDisappearing = !entrata;
		animazioneInCorso = StartCoroutine(Anima(entrata, animazione, durata, fine));
	}

	private System.Collections.IEnumerator Anima(bool entrata, AnimazioneCompleta animazione, float durata, Action fine)
	{
		float totale = animazione.TempoAnimazioneTotale();
		float fattore = durata >= 0 && totale > 0 ? totale / durata : 1;
		if (animazione.OPACITA)
			animazione.opacita.SetHasMaterial(elementoGrafico.componenti.renderer != null);
		animazione.eventoAnimazioneIniziata?.Invoke();
		if (animazione.SUONO && animazione.suono.suono != null && animazione.suono.suono.Length > 0 && AudioManager.Instance != null)
			AudioManager.Instance.Play(animazione.suono.suono, animazione.suono.pitch, animazione.suono.randomPitch, animazione.suono.volume);

		float inizio = Tempo();
		while (true)
		{
			float tempo = (Tempo() - inizio) * fattore;
			ApplicaAnimazione(entrata, animazione, tempo);
			onTransition?.Invoke(totale > 0 ? Mathf.Clamp01(tempo / totale) : 1);
			if (tempo >= totale)
				break;
			yield return null;
		}

		animazioneInCorso = null;
		isAppearing = isDisappearing = false;
		animazione.eventoAnimazioneFinita?.Invoke();
		onFinished?.Invoke();
		if (entrata)
			CallbackApparsa(fine);
		else
			fine?.Invoke();
	}

	/// <summary>
	/// Sets each animated property at the given time: the entry goes from the animation's values to
	/// the rest state, the exit from the rest state to them.
	/// </summary>
	private void ApplicaAnimazione(bool entrata, AnimazioneCompleta animazione, float tempo)
	{
		if (animazione.SCALA)
		{
			float k = Passo(entrata, animazione.scala.parametri, tempo);
			myTransform.localScale = Vector3.LerpUnclamped(scalaIniziale, animazione.scala.scala, k);
		}
		if (animazione.MOVIMENTO)
		{
			AnimazioneMovimento movimento = animazione.movimento;
			float k = Passo(entrata, movimento.parametri, tempo);
			if (movimento.tipoMovimento == AnimazioneMovimento.TipoMovimento.Posizione && movimento.posizioneMovimento != null)
				myTransform.position = Vector3.LerpUnclamped(posizioneIniziale, movimento.posizioneMovimento.position, k);
			else if (movimento.coordinateLocali)
				myTransform.localPosition = Vector3.LerpUnclamped(posizioneLocaleIniziale, posizioneLocaleIniziale + movimento.vettoreMovimento, k);
			else
				myTransform.position = Vector3.LerpUnclamped(posizioneIniziale, posizioneIniziale + movimento.vettoreMovimento, k);
		}
		if (animazione.ROTAZIONE)
		{
			float k = Passo(entrata, animazione.rotazione.parametri, tempo);
			myTransform.localEulerAngles = Vector3.LerpUnclamped(rotazioneIniziale, rotazioneIniziale + animazione.rotazione.rotazione, k);
		}
		if (animazione.OPACITA)
		{
			float k = Passo(entrata, animazione.opacita.parametri, tempo);
			SetOpacity(Mathf.LerpUnclamped(opacitaIniziale, animazione.opacita.opacita, k), animazione.opacita);
		}
	}

	/// <summary>
	/// How far from the rest state a property is: the exit moves away from it, the entry back.
	/// </summary>
	private static float Passo(bool entrata, ParametriAnimazione parametri, float tempo)
	{
		float progresso = parametri.Progresso(tempo);
		return entrata ? 1 - progresso : progresso;
	}

	private float Tempo()
	{
		return timeIndipendent ? Time.unscaledTime : Time.time;
	}

	private void ScomparsaFinita(bool disattiva, [Optional] Action callbackScompariRuntime)
	{
		if (disattiva || disattivaAllUscita)
			Disattiva();
		CallbackScomparsa(callbackScompariRuntime);
	}

	private void CallbackApparsa([Optional] Action callbackAppariRuntime)
	{
		callbackAppariRuntime?.Invoke();
	}

	private void CallbackScomparsa([Optional] Action callbackScompariRuntime)
	{
		callbackScompariRuntime?.Invoke();
	}

	/// <summary>
	/// Stops the animation that is running, if any, and says whether there was one.
	/// </summary>
	private bool CancellaAnimazione()
	{
		if (animazioneInCorso == null)
			return false;
		StopCoroutine(animazioneInCorso);
		animazioneInCorso = null;
		isAppearing = isDisappearing = false;
		return true;
	}

	private void Disattiva()
	{
		myGameObject.SetActive(false);
	}

	/// <summary>
	/// A CanvasGroup fades through its alpha, any other graphic through its colour.
	/// </summary>
	private void SetOpacity(float opacita, AnimazioneOpacita animazioneOpacita)
	{
		if (elementoGrafico.componenti.canvasGroup != null)
			elementoGrafico.componenti.canvasGroup.alpha = opacita;
		else if (elementoGrafico.componenti.AlmenoUnComponenteOttenuto())
			elementoGrafico.SetAlpha(opacita, !animazioneOpacita.HasMaterial(), animazioneOpacita.nomeProprietaColore);
	}

	private float GetOpacity(AnimazioneOpacita animazioneOpacita)
	{
		if (elementoGrafico.componenti.canvasGroup != null)
			return elementoGrafico.componenti.canvasGroup.alpha;
		return elementoGrafico.GetAlpha(animazioneOpacita.nomeProprietaColore);
	}

	private void OnApplicationQuit()
	{
		isApplicationQuitting = true;
	}

	/// <summary>
	/// An object turned off, by its exit or during an animation, goes back to rest for the next
	/// time it shows.
	/// </summary>
	private void OnDisable()
	{
		if (isApplicationQuitting || !inizializzato)
			return;
		CancellaAnimazione();
		myTransform.localScale = scalaIniziale;
		myTransform.localPosition = posizioneLocaleIniziale;
		myTransform.localEulerAngles = rotazioneIniziale;
		if (animazioneUscita.OPACITA || animazioneEntrata.OPACITA)
			SetOpacity(opacitaIniziale, animazioneUscita.OPACITA ? animazioneUscita.opacita : animazioneEntrata.opacita);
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
			float totale = 0;
			if (SCALA)
				totale = Mathf.Max(totale, scala.parametri.DurataComplessiva());
			if (MOVIMENTO)
				totale = Mathf.Max(totale, movimento.parametri.DurataComplessiva());
			if (ROTAZIONE)
				totale = Mathf.Max(totale, rotazione.parametri.DurataComplessiva());
			if (OPACITA)
				totale = Mathf.Max(totale, opacita.parametri.DurataComplessiva());
			return totale;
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
			return tipoMovimento == TipoMovimento.Vettore;
		}

		private bool IsMovimentoPosizione()
		{
			return tipoMovimento == TipoMovimento.Posizione;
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
			hasMaterial = val;
		}

		public bool HasMaterial()
		{
			return hasMaterial;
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
