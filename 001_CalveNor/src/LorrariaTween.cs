/*
 * Runs every active Tween in the scene from one singleton component and offers static factories
 * that build those tweens. The component keeps listaTween and, on each Update and each
 * FixedUpdate, walks it backwards and calls Aggiorna on each entry. Each factory creates a Tween
 * and captures the current value of the target as its start. It then stores one delegate that sets
 * the update mode and one that applies each interpolated value, and calls AggiungiCoda before
 * returning the tween so the caller can chain more settings. AggiungiTween decides which tweens
 * enter the list, while RimuoviTween, the Cancella methods and CancellaTweenCompletati take them
 * out. Per-object lookups all go through TweenSuGameObject.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

[DefaultExecutionOrder(-32000)] //Questo script viene eseguito prima di ogni altro script a patto che nessuno abbia priorità maggiore
public class LorrariaTween : SingletonIstanziabile<LorrariaTween>
	{
		/// <summary>
		/// Increased only by AggiungiTween when a tween is accepted and never lowered here, so it
		/// is a running total rather than the current size of listaTween.
		/// </summary>
		[ReadOnly] public int tweenGenerati;
		[ReadOnly] public int tweenAttivi;

		/// <summary>
		/// The attribute ties this field to StampaTweenAttivi, so the inspector offers a button
		/// that calls that method while in play mode.
		/// </summary>
		[SerializeField] [ButtonInspector("StampaTweenAttivi")] [EnableInPlayMode] bool inspector_bottone_95; //bottone

		/// <summary>
		/// Created in Awake. Update and FixedUpdate walk it from the end, so a tween that removes
		/// itself during its own Aggiorna does not cause the next entry to be skipped.
		/// </summary>
		public List<Tween> listaTween;
		/// <summary>
		/// Refreshed at the start of each Update, before any tween runs, so every tween in the same
		/// frame reads the same value. FixedUpdate does not refresh it.
		/// </summary>
		[HideInInspector] public float deltaTime;
		[HideInInspector] public float unscaledDeltaTime;

		//Animazioni predefinite
		[HideInInspector] public AnimationCurve curvaAnimazioneLineare;
		[HideInInspector] public AnimationCurve curvaAnimazioneLineareInversa;
		[HideInInspector] public AnimationCurve curvaAnimazioneSmooth;
		[HideInInspector] public AnimationCurve curvaAnimazioneEsponenziale;
		[HideInInspector] public AnimationCurve curvaAnimazioneLogaritmica;
		/// <summary>
		/// Curves map normalized time to a factor. BackOut rises to 1.516 at 0.167 before settling
		/// at 1, BackIn dips to -0.032 before rising, and Pulse starts at 1 and ends at 1.231, so
		/// it does not return to where it began.
		/// </summary>
		[HideInInspector] public AnimationCurve curvaAnimazioneBackOut;
		[HideInInspector] public AnimationCurve curvaAnimazioneBackIn;
		[HideInInspector] public AnimationCurve curvaAnimazionePulse;

		#region metodi vari

		//Metodo chiamato se premi il bottone sull'inspector per testare se ci sono tween in esecuzione
		public void StampaTweenAttivi ()
			{
				// Counts every entry in listaTween whatever its stato, so completed tweens still
				// in the list are included.
				RegistroDiSistema.Stampa (this , "TWEEN in esecuzione: "+listaTween.Count);
			}	

		/// <summary>
		/// Called only from Awake, so these curve fields are null until Awake has run. Each call
		/// builds new AnimationCurve objects.
		/// </summary>
		void CreaCurveAnimazioneCache ()
			{
				curvaAnimazioneLineare = new AnimationCurve();
				// Two keys, from (0,0) to (1,1). DelayedCall uses this curve.
				curvaAnimazioneLineare.AddKey(0, 0);
				curvaAnimazioneLineare.AddKey(1, 1);

				curvaAnimazioneLineareInversa = new AnimationCurve();
				// Mirror of the linear curve: it starts at 1 and ends at 0.
				curvaAnimazioneLineareInversa.AddKey(0, 1);
				curvaAnimazioneLineareInversa.AddKey(1, 0);

				curvaAnimazioneSmooth = new AnimationCurve();
				// Slow at both ends and passing through (0.5, 0.5). At time 0.2 it has reached
				// only 0.06, and at 0.8 it has reached 0.928.
				curvaAnimazioneSmooth.AddKey(0f, 0f);
				curvaAnimazioneSmooth.AddKey(0.2f, 0.06f);
				curvaAnimazioneSmooth.AddKey(0.5f, 0.5f);
				curvaAnimazioneSmooth.AddKey(0.8f, 0.928f);
				curvaAnimazioneSmooth.AddKey(1f, 1f);

				curvaAnimazioneEsponenziale = new AnimationCurve();
				// Keyframe arguments are time, value, inTangent and outTangent. Equal in and out
				// tangents keep each key smooth, with no corner.
				curvaAnimazioneEsponenziale.AddKey(new Keyframe(0.000f, 0.000f, 0.456f, 0.456f));
				curvaAnimazioneEsponenziale.AddKey(new Keyframe(0.120f, 0.034f, 2.040f, 2.040f));
				curvaAnimazioneEsponenziale.AddKey(new Keyframe(0.368f, 0.224f, 3.648f, 3.648f));
				curvaAnimazioneEsponenziale.AddKey(new Keyframe(1.000f, 1.000f, 1.657f, 1.657f));

				curvaAnimazioneLogaritmica = new AnimationCurve();
				// Seven keys with the steepest slope, 5.122, around time 0.307. After that the
				// curve flattens toward 1.
				curvaAnimazioneLogaritmica.AddKey(new Keyframe(0.000f, 0.000f, 0.314f, 0.314f));
				curvaAnimazioneLogaritmica.AddKey(new Keyframe(0.070f, 0.015f, 1.129f, 1.129f));
				curvaAnimazioneLogaritmica.AddKey(new Keyframe(0.159f, 0.150f, 3.459f, 3.459f));
				curvaAnimazioneLogaritmica.AddKey(new Keyframe(0.307f, 0.443f, 5.122f, 5.122f));
				curvaAnimazioneLogaritmica.AddKey(new Keyframe(0.488f, 0.715f, 2.609f, 2.609f));
				curvaAnimazioneLogaritmica.AddKey(new Keyframe(0.754f, 0.914f, 1.032f, 1.032f));
				curvaAnimazioneLogaritmica.AddKey(new Keyframe(1.000f, 1.000f, 0.720f, 0.720f));

				curvaAnimazioneBackOut = new AnimationCurve();
				// Overshoots early and then settles: 1.516 at time 0.167, back down to 0.809 at
				// 0.453, then 1.032, and finally 1.
				curvaAnimazioneBackOut.AddKey(new Keyframe(0.000f, 0.000f, 8.161f, 8.161f));
				curvaAnimazioneBackOut.AddKey(new Keyframe(0.167f, 1.516f, -0.955f, -0.955f));
				curvaAnimazioneBackOut.AddKey(new Keyframe(0.453f, 0.809f, -0.806f, -0.806f));
				curvaAnimazioneBackOut.AddKey(new Keyframe(0.776f, 1.032f, -0.149f, -0.149f));
				curvaAnimazioneBackOut.AddKey(new Keyframe(1.000f, 1.000f, 1.477f, 1.477f));

				curvaAnimazioneBackIn = new AnimationCurve();
				// Goes slightly negative first (-0.032 at 0.224) and then climbs. The final
				// tangent of 8.163 makes the last part the fastest.
				curvaAnimazioneBackIn.AddKey(new Keyframe(0.000f, 0.000f, -1.477f, -1.477f));
				curvaAnimazioneBackIn.AddKey(new Keyframe(0.224f, -0.032f, 0.148f, 0.148f));
				curvaAnimazioneBackIn.AddKey(new Keyframe(0.547f, 0.191f, 0.806f, 0.806f));
				curvaAnimazioneBackIn.AddKey(new Keyframe(0.833f, 0.484f, 0.955f, 0.955f));
				curvaAnimazioneBackIn.AddKey(new Keyframe(1.000f, 1.000f, 8.163f, 8.163f));

				curvaAnimazionePulse = new AnimationCurve();
				// Oscillates between about 1.0 and 1.5 with very steep tangents, up to ±103. Its
				// value is 1 at the start and 1.231 at the end.
				curvaAnimazionePulse.AddKey(new Keyframe(0.000f, 1.000f, 83.447f, 83.447f));
				curvaAnimazionePulse.AddKey(new Keyframe(0.111f, 1.465f, 0.685f, 0.685f));
				curvaAnimazionePulse.AddKey(new Keyframe(0.237f, 1.163f, 60.803f, 60.803f));
				curvaAnimazionePulse.AddKey(new Keyframe(0.309f, 1.485f, -2.898f, -2.898f));
				curvaAnimazionePulse.AddKey(new Keyframe(0.350f, 1.071f, -103.085f, -103.085f));
				curvaAnimazionePulse.AddKey(new Keyframe(0.409f, 1.497f, 29.525f, 29.525f));
				curvaAnimazionePulse.AddKey(new Keyframe(0.514f, 0.999f, 21.397f, 21.397f));
				curvaAnimazionePulse.AddKey(new Keyframe(0.599f, 1.228f, -14.571f, -14.571f));
				curvaAnimazionePulse.AddKey(new Keyframe(0.648f, 1.128f, -26.478f, -26.478f));
				curvaAnimazionePulse.AddKey(new Keyframe(0.689f, 1.244f, -3.356f, -3.356f));
				curvaAnimazionePulse.AddKey(new Keyframe(0.764f, 1.192f, -5.019f, -5.019f));
				curvaAnimazionePulse.AddKey(new Keyframe(0.840f, 1.238f, 5.555f, 5.555f));
				curvaAnimazionePulse.AddKey(new Keyframe(0.920f, 1.218f, -1.451f, -1.451f));
				curvaAnimazionePulse.AddKey(new Keyframe(1.000f, 1.231f, 8.900f, 8.900f));
			}
	#endregion metodi vari

	public void Crea()
		{ //Creo un'istanza di questo oggetto se non esiste già. Ci si può accedere da qualunque parte tramite LorrariaTween.Istanza
			// The discard assignment reads the Istanza getter only for its side effect.
			_ = Istanza;
		}
	
	#region Mono

		/// <summary>
		/// base.Awake runs first. listaTween is created only here, so every method that touches the
		/// list relies on Awake having already run.
		/// </summary>
		public override void Awake()
			{
				base.Awake(); listaTween = new List<Tween>();
				deltaTime = Time.deltaTime; //Chiamata insensata perché Time.deltaTime non è valida durante l'inizializzazione di un MonoBehaviour, però è solo per far vedere che deltaTime serve per le varie proprietà
				unscaledDeltaTime = Time.unscaledDeltaTime; //Chiamata insensata perché Time.unscaledDeltaTime non è valida durante l'inizializzazione di un MonoBehaviour
				// Built last. DelayedCall reads curvaAnimazioneLineare through Istanza.
				CreaCurveAnimazioneCache();
			}

		void Update()
			{
				// Cached before the loop so every tween updated in this frame reads the same
				// delta.
				deltaTime = Time.deltaTime;
				unscaledDeltaTime = Time.unscaledDeltaTime;

				// The loop runs backwards on purpose. Example with [A, B, C]: when i is 2, C
				// removes itself, and B is still at index 1 for the next step. Tweens added during
				// the loop are appended at the end and are not reached in this pass.
				for (int i = listaTween.Count -1; i >= 0; i--) listaTween[i].Aggiorna();
			}
		void FixedUpdate ()
			{	
				// Same backward walk on each physics step, without refreshing the cached deltas.
				// As a result, each entry's Aggiorna is reached from both Update and FixedUpdate.
				for (int i = listaTween.Count-1; i >= 0; i--) listaTween[i].Aggiorna(); 
			}
	#endregion Monobehaviour

	#region metodi operativi
		
		/// <summary>
		/// Three outcomes. A Metodo_Patch_Tween tween is refused. Rigidbody-follow, impulse and
		/// force tweens need a non-null corpoRigido and metodoAggiornamentoFisica set to
		/// Fixed_Update. Every other tween is added. A refusal only logs an error and returns
		/// nothing. There is no duplicate check: adding the same tween twice puts it in the list
		/// twice, so it is updated twice per loop and counted twice in tweenGenerati.
		/// </summary>
		public void AggiungiTween (Tween tween)
			{
				// A null tween is rejected before its fields are read; without this check, reading
				// modalitàUpdate would throw.
				if (tween == null)
					{
						Debug.LogError ("TWEEN da aggiornare non valido!");
						return;
					}

				if (tween.modalitàUpdate != Tween.ModalitàUpdate.Metodo_Patch_Tween)
					{
						// Only these three physics modes require a Rigidbody. Any other non-patch
						// mode goes straight into the list below.
						if (tween.modalitàUpdate == Tween.ModalitàUpdate.Metodo_Seguimento_Corpo_Rigido || tween.modalitàUpdate == Tween.ModalitàUpdate.Metodo_Impulso || tween.modalitàUpdate == Tween.ModalitàUpdate.Metodo_Forza)
							{
								if (tween.corpoRigido == null) Debug.LogError ("Il TWEEN "+tween.nome+" non contiene un Rigidbody necessario per questo tipo di tween (che involve fisica)...non verrrà innescato!");
								else if (tween.metodoAggiornamentoFisica == Tween.MetodoDaAggiornareFisica.Fixed_Update)
									{
										listaTween.Add (tween);
										tweenGenerati++; 
									}
								else Debug.LogError ("Il TWEEN "+tween.nome+" ha scelto di gestire le coordinate tramite Rigidbody, pertanto nel campo metodoAggiornamentoFisica DEVE essere selezionato solo il valore \"Fixed_Update\"!");
							}
						else
							{
								listaTween.Add (tween);
								tweenGenerati++; 
							}
					}
				else Debug.LogError ("Il TWEEN "+tween.nome+" viene aggiornato da un altro tween pertanto non può essere innescato normalmente...non verrrà innescato!");
			}

		public void RimuoviTween (Tween tween)
			{
				// List.Remove drops only the first matching entry, so a tween added twice stays in
				// the list once. A null or absent tween changes nothing.
				if (listaTween.Contains (tween))
					{
						listaTween.Remove (tween);
					}
			}

		/// <summary>
		/// Scans listaTween in order and skips null entries. It returns a new list on every call,
		/// so callers can pause or interrupt the tweens it finds without changing the list they are
		/// iterating.
		/// </summary>
		public List<Tween> TweenSuGameObject (GameObject gameObject)
			{
				List<Tween> tweenTrovati;
				int i;

				tweenTrovati = new List<Tween>();
				for (i = 0 ; i < listaTween.Count ; i++)
					{
						if (listaTween[i] != null && listaTween[i].gameObject == gameObject) tweenTrovati.Add (listaTween[i]);
					}

				return tweenTrovati;
			}

		/// <summary>
		/// The tween gets tempo 0 and passes delay as the fourth constructor argument. The target
		/// GameObject may be null here, unlike in the other factories, which read gameObject.name
		/// directly.
		/// </summary>
		public static Tween DelayedCall (GameObject gameObject, Action metodoDaInvocare, float delay)
			{
				Tween tween;
		
				tween = new Tween (gameObject , null , 0 , delay);
				if (gameObject != null) tween.Nome ("DelayedCall tween su '"+gameObject.name+"'");
				else tween.Nome ("DelayedCall tween");
				tween.DoInfine();

				// Counts the parameters of the method behind the delegate. A plain lambda reports
				// 0 and selects Metodo_DelayedCall. A delegate bound to an extension method
				// reports its this-parameter, so 1, and selects Metodo_DelayedCallFloat. Two or
				// more log an error and leave modalitàUpdate as it was. A null metodoDaInvocare
				// fails here, after the tween has already been created.
				switch (metodoDaInvocare.GetMethodInfo().GetParameters().Length) //Determina quanti parametri vuole il metodo
					{
						case 0:
							tween.modalitàUpdate = Tween.ModalitàUpdate.Metodo_DelayedCall;
							break;
						case 1:
							tween.modalitàUpdate = Tween.ModalitàUpdate.Metodo_DelayedCallFloat;
							break;
						default:
							RegistroDiSistema.Errore ("Il tween " + tween.nome + " è stato impostato su un metodo non valido"); 
							break;
					}

				if (gameObject != null) tween.trDaMuovere = gameObject.transform; //Inserisco il transform del gameObject perché il tween lo vuole obbligatoriamente, ma non viene usato a niente in pratica
				// In the other factories this hook sets the interpolation mode. Here it sets
				// Nessuno instead.
				tween.metodoInvocaParametro0 = () => tween.modalitàUpdate = Tween.ModalitàUpdate.Nessuno;
				// The float argument is ignored; the stored Action runs with no arguments.
				tween.metodoInvocaParametro1 = (value) => metodoDaInvocare?.Invoke();

				tween.AggiungiCoda ();
				// Going through Istanza means DelayedCall needs the singleton to exist before it
				// can read the cached curve.
				tween.ImpostaAnimazione(Istanza.curvaAnimazioneLineare, 0);
	
				return tween;
			}

	#endregion metodi operativi

		#region metodi operativi GENERICI
		
		/// <summary>
		/// modalitàUpdate starts at Nessuno. Metodo_Valore is only set when metodoInvocaParametro0
		/// runs.
		/// </summary>
		public static Tween Valore (GameObject gameObject , float valoreIniziale , float valoreDaRaggiungere , float tempo)
			{
				Tween tween;

				tween = new Tween (gameObject , null , tempo);
				tween.Nome ("Valore tween su '"+gameObject.name+"'");
				tween.modalitàUpdate = Tween.ModalitàUpdate.Nessuno;

				// Both lambdas capture the local tween variable, so they act on the same object
				// that is returned to the caller.
				tween.metodoInvocaParametro0 = () => tween.modalitàUpdate = Tween.ModalitàUpdate.Metodo_Valore;
				// Each interpolated value goes to metodoInvocaPerCiascunTween. Until a callback is
				// set there, for example through InvocaOgniVolta as CameraHitPOV does, the
				// null-conditional call makes the tween run with no visible effect.
				tween.metodoInvocaParametro1 = (value) => tween.metodoInvocaPerCiascunTween?.Invoke (value); 

				tween.valoreFloatIniziale = valoreIniziale;
				tween.valoreFloatDaRaggiungereFinale = valoreDaRaggiungere;

				tween.AggiungiCoda ();
				return tween;
			}

		/// <summary>
		/// Same as the float version but with Vector3 start and end values and the
		/// Metodo_Valore_Vector3 mode.
		/// </summary>
		public static Tween Valore (GameObject gameObject , Vector3 valoreIniziale , Vector3 valoreDaRaggiungere , float tempo)
			{
				Tween tween;

				tween = new Tween (gameObject , null , tempo);
				tween.Nome ("Valore tween su '"+gameObject.name+"'");
				tween.modalitàUpdate = Tween.ModalitàUpdate.Nessuno;

				tween.metodoInvocaParametro0 = () => tween.modalitàUpdate = Tween.ModalitàUpdate.Metodo_Valore_Vector3;
				tween.metodoInvocaParametro1 = (value) => tween.metodoInvocaPerCiascunTween?.Invoke (value); 

				tween.valoreVector3Iniziale = valoreIniziale;
				tween.valoreVector3DaRaggiungereFinale = valoreDaRaggiungere;

				tween.AggiungiCoda ();
				return tween;
			}

		/// <summary>
		/// Same as the float version but with Vector2 start and end values and the
		/// Metodo_Valore_Vector2 mode.
		/// </summary>
		public static Tween Valore (GameObject gameObject , Vector2 valoreIniziale , Vector2 valoreDaRaggiungere , float tempo)
			{
				Tween tween;

				tween = new Tween (gameObject , null , tempo);
				tween.Nome ("Valore tween su '"+gameObject.name+"'");
				tween.modalitàUpdate = Tween.ModalitàUpdate.Nessuno;

				tween.metodoInvocaParametro0 = () => tween.modalitàUpdate = Tween.ModalitàUpdate.Metodo_Valore_Vector2;
				tween.metodoInvocaParametro1 = (value) => tween.metodoInvocaPerCiascunTween?.Invoke (value); 

				tween.valoreVector2Iniziale = valoreIniziale;
				tween.valoreVector2DaRaggiungereFinale = valoreDaRaggiungere;

				tween.AggiungiCoda ();
				return tween;
			}

		#endregion metodi operativi GENERICI

		#region metodi operativi COLORI

		/// <summary>
		/// The caller supplies both start and end colours. Unlike Valore, modalitàUpdate is left as
		/// the constructor set it.
		/// </summary>
		public static Tween Colore (GameObject gameObject , Color coloreIniziale , Color coloreDaRaggiungere , float tempo)
			{
				Tween tween;

				tween = new Tween (gameObject , null , tempo);
				tween.Nome ("Colore tween su '"+gameObject.name+"'");
				tween.metodoInvocaParametro0 = () => tween.modalitàUpdate = Tween.ModalitàUpdate.Metodo_Colore_Oggetto;
				tween.metodoInvocaParametro1 = (value) => tween.metodoInvocaPerCiascunTween?.Invoke (value); 

				tween.coloreIniziale = coloreIniziale;
				tween.coloreDaRaggiungereFinale = coloreDaRaggiungere;

				tween.AggiungiCoda ();
				return tween;
			}

		public static Tween Colore (Graphic graphic , Color coloreDaRaggiungere , float tempo)
			{
				Tween tween;

				// The Graphic itself is passed to the constructor instead of a GameObject. The
				// start colour is read from graphic.color when this factory is called.
				tween = new Tween (graphic , null , tempo);
				tween.Nome ("Colore tween su '"+graphic.name+"'");
				tween.metodoInvocaParametro0 = () => tween.modalitàUpdate = Tween.ModalitàUpdate.Metodo_Colore_Oggetto;
				tween.metodoInvocaParametro1 = (value) => tween.metodoInvocaPerCiascunTween?.Invoke (value); 

				// Captured when the tween is built, so changes made to the colour before the tween
				// runs are overwritten from this value.
				tween.coloreIniziale = graphic.color;
				tween.coloreDaRaggiungereFinale = coloreDaRaggiungere;

				tween.AggiungiCoda ();
				return tween;
			}

		public static Tween Colore (SpriteRenderer spriteRenderer , Color coloreDaRaggiungere , float tempo)
			{
				Tween tween;

				tween = new Tween (spriteRenderer , null , tempo);
				tween.Nome ("Colore tween su '"+spriteRenderer.name+"'");
				tween.metodoInvocaParametro0 = () => tween.modalitàUpdate = Tween.ModalitàUpdate.Metodo_Colore_Oggetto;
				tween.metodoInvocaParametro1 = (value) => tween.metodoInvocaPerCiascunTween?.Invoke (value); 

				tween.coloreIniziale = spriteRenderer.color;
				tween.coloreDaRaggiungereFinale = coloreDaRaggiungere;

				tween.AggiungiCoda ();
				return tween;
			}

		public static Tween Colore (TextMesh textMesh , Color coloreDaRaggiungere , float tempo)
			{
				Tween tween;

				tween = new Tween (textMesh , null , tempo);
				tween.Nome ("Colore tween su '"+textMesh.name+"'");
				tween.metodoInvocaParametro0 = () => tween.modalitàUpdate = Tween.ModalitàUpdate.Metodo_Colore_Oggetto;
				tween.metodoInvocaParametro1 = (value) => tween.metodoInvocaPerCiascunTween?.Invoke (value); 

				tween.coloreIniziale = textMesh.color;
				tween.coloreDaRaggiungereFinale = coloreDaRaggiungere;

				tween.AggiungiCoda ();
				return tween;
			}

		/// <summary>
		/// No coloreIniziale is set here. The renderer is stored in rendererColoreDaUsare, and the
		/// mode is Metodo_Colore_Renderer instead of Metodo_Colore_Oggetto.
		/// </summary>
		public static Tween Colore (Renderer renderer , Color coloreDaRaggiungere , float tempo)
			{
				Tween tween;


				tween = new Tween (renderer , null , tempo);
				tween.Nome ("Colore tween su '"+renderer.name+"'");
				tween.metodoInvocaParametro0 = () => tween.modalitàUpdate = Tween.ModalitàUpdate.Metodo_Colore_Renderer;
				tween.metodoInvocaParametro1 = (valore) => tween.metodoInvocaPerCiascunTween?.Invoke (valore); 

				tween.rendererColoreDaUsare = renderer;
				tween.coloreDaRaggiungereFinale = coloreDaRaggiungere;

				tween.AggiungiCoda ();
				return tween;
			}

		/// <summary>
		/// This is the only colour factory that sets modalitàUpdate right away as well as in
		/// metodoInvocaParametro0; both set Metodo_Colore_Material. The name comes from the
		/// material, not from the GameObject.
		/// </summary>
		public static Tween Colore (GameObject gameObject , Material material , Color coloreDaRaggiungere , float tempo)
			{
				Tween tween;

				tween = new Tween (gameObject , null , tempo);
				tween.Nome ("Colore tween su '"+material.name+"'");
				tween.modalitàUpdate = Tween.ModalitàUpdate.Metodo_Colore_Material;
				tween.metodoInvocaParametro0 = () => tween.modalitàUpdate = Tween.ModalitàUpdate.Metodo_Colore_Material;
				tween.metodoInvocaParametro1 = (value) => tween.metodoInvocaPerCiascunTween?.Invoke (value); 

				tween.coloreMaterialeDaUsare = material;
				tween.coloreDaRaggiungereFinale = coloreDaRaggiungere;

				tween.AggiungiCoda ();
				return tween;
			}

		public static Tween Colore (GameObject gameObject , Color coloreDaRaggiungere , float tempo)
			{
				// Reading Renderer.material gives the renderer its own material instance. This
				// overload throws if the object has no MeshRenderer.
				return Colore (gameObject , gameObject.GetComponent<MeshRenderer>().material , coloreDaRaggiungere , tempo);
			}

		public static Tween Audio (AudioSource audioSource , float valoreDaRaggiungere , float tempo)
			{
				Tween tween;

				// The current volume is captured at build time as the start value.
				tween = new Tween (audioSource.gameObject , null , tempo);
				// Volume is written directly by the delegate below, so a callback stored in
				// metodoInvocaPerCiascunTween is not reached by that delegate.
				tween.Nome ("Audio tween su '"+audioSource.name+"'");
				tween.metodoInvocaParametro0 = () => tween.modalitàUpdate = Tween.ModalitàUpdate.Metodo_Valore;
				tween.metodoInvocaParametro1 = (value) => audioSource.volume = value;

				// Start value is the volume when this factory is called. Example: volume 0.8
				// fading to 0 goes from 0.8 down to 0.
				tween.valoreFloatIniziale = audioSource.volume;
				tween.valoreFloatDaRaggiungereFinale = valoreDaRaggiungere;

				tween.AggiungiCoda ();
				return tween;
			}

		public static Tween Alpha (CanvasGroup canvasGroup , float valoreDaRaggiungere , float tempo)
			{
				Tween tween;

				tween = new Tween (canvasGroup.gameObject , null , tempo);
				tween.Nome ("Alpha tween su '"+canvasGroup.name+"'");
				tween.metodoInvocaParametro0 = () => tween.modalitàUpdate = Tween.ModalitàUpdate.Metodo_Valore;
				// Like Audio, this writes straight to the target, here canvasGroup.alpha, instead
				// of going through metodoInvocaPerCiascunTween.
				tween.metodoInvocaParametro1 = (value) => canvasGroup.alpha = value;

				tween.valoreFloatIniziale = canvasGroup.alpha;
				tween.valoreFloatDaRaggiungereFinale = valoreDaRaggiungere;

				tween.AggiungiCoda ();
				return tween;
			}

		public static Tween Alpha (Graphic graphic , float valoreDaRaggiungere , float tempo)
			{
				Tween tween;

				tween = new Tween (graphic , null , tempo);
				tween.Nome ("Alpha tween su '"+graphic.name+"'");
				tween.metodoInvocaParametro0 = () => tween.modalitàUpdate = Tween.ModalitàUpdate.Metodo_Colore_Oggetto;
				tween.metodoInvocaParametro1 = (value) => tween.metodoInvocaPerCiascunTween?.Invoke (value); 

				tween.coloreIniziale = graphic.color;
				// Start and target begin as the same colour, and then only the target's alpha is
				// replaced. Example: colour (1, 0.5, 0, 1) with valoreDaRaggiungere 0 gives target
				// (1, 0.5, 0, 0).
				tween.coloreDaRaggiungereFinale = graphic.color;
				tween.coloreDaRaggiungereFinale.a = valoreDaRaggiungere;

				tween.AggiungiCoda ();
				return tween;
			}

		public static Tween Alpha (SpriteRenderer spriteRenderer , float valoreDaRaggiungere , float tempo)
			{
				Tween tween;

				tween = new Tween (spriteRenderer , null , tempo);
				tween.Nome ("Alpha tween su '"+spriteRenderer.name+"'");
				tween.metodoInvocaParametro0 = () => tween.modalitàUpdate = Tween.ModalitàUpdate.Metodo_Colore_Oggetto;
				tween.metodoInvocaParametro1 = (value) => tween.metodoInvocaPerCiascunTween?.Invoke (value); 

				tween.coloreIniziale = spriteRenderer.color;
				// Same scheme as the Graphic overload: only alpha changes between start and
				// target.
				tween.coloreDaRaggiungereFinale = spriteRenderer.color;
				tween.coloreDaRaggiungereFinale.a = valoreDaRaggiungere;

				tween.AggiungiCoda ();
				return tween;
			}

		public static Tween Alpha (TextMesh textMesh , float valoreDaRaggiungere , float tempo)
			{
				Tween tween;

				tween = new Tween (textMesh , null , tempo);
				tween.Nome ("Alpha tween su '"+textMesh.name+"'");
				tween.metodoInvocaParametro0 = () => tween.modalitàUpdate = Tween.ModalitàUpdate.Metodo_Colore_Oggetto;
				tween.metodoInvocaParametro1 = (value) => tween.metodoInvocaPerCiascunTween?.Invoke (value); 

				tween.coloreIniziale = textMesh.color;
				// Same scheme for TextMesh: the target copies the current colour and only its
				// alpha is replaced.
				tween.coloreDaRaggiungereFinale = textMesh.color;
				tween.coloreDaRaggiungereFinale.a = valoreDaRaggiungere;

				tween.AggiungiCoda ();
				return tween;
			}

		public static Tween Alpha (Renderer renderer , float valoreDaRaggiungere , float tempo , string nomeProprietaColore = null)
			{
				Tween tween;

				tween = new Tween (renderer , null , tempo);
				tween.Nome ("Alpha tween su '"+renderer.name+"'");
				tween.metodoInvocaParametro0 = () => tween.modalitàUpdate = Tween.ModalitàUpdate.Metodo_Colore_Renderer;
				tween.metodoInvocaParametro1 = (value) => tween.metodoInvocaPerCiascunTween?.Invoke (value); 

				tween.rendererColoreDaUsare = renderer;
				// When nomeProprietaColore is given, the colour comes from that shader property;
				// otherwise it comes from material.color. Only the target is set here. Reading
				// renderer.material gives this renderer its own material instance.
				tween.coloreDaRaggiungereFinale = nomeProprietaColore != null ? renderer.material.GetColor (nomeProprietaColore) : renderer.material.color;
				tween.coloreDaRaggiungereFinale.a = valoreDaRaggiungere;

				tween.AggiungiCoda ();
				return tween;
			}

		public static Tween Alpha (GameObject gameObject , Material material , float valoreDaRaggiungere , float tempo)
			{
				Tween tween;

				tween = new Tween (gameObject , null , tempo);
				tween.Nome ("Alpha tween su '"+material.name+"'");
				tween.metodoInvocaParametro0 = () => tween.modalitàUpdate = Tween.ModalitàUpdate.Metodo_Colore_Material;
				tween.metodoInvocaParametro1 = (value) => tween.metodoInvocaPerCiascunTween?.Invoke (value); 

				tween.coloreMaterialeDaUsare = material;
				// Target RGB comes from material.color at build time. No start colour is set here.
				tween.coloreDaRaggiungereFinale = material.color;
				tween.coloreDaRaggiungereFinale.a = valoreDaRaggiungere;

				tween.AggiungiCoda ();
				return tween;
			}

		public static Tween Alpha (GameObject gameObject , float valoreDaRaggiungere , float tempo)
			{
				// Throws if the GameObject has no MeshRenderer, and gives that renderer its own
				// material instance.
				return Alpha (gameObject , gameObject.GetComponent<MeshRenderer>().material , valoreDaRaggiungere , tempo);
			}

		public static Tween Scala (GameObject gameObject , float scalaDaRaggiungere , float tempo)
			{
				Tween tween;

				tween = new Tween (gameObject , null , tempo);
				tween.Nome ("Scala tween su '"+gameObject.name+"'");
				tween.metodoInvocaParametro0 = () => tween.modalitàUpdate = Tween.ModalitàUpdate.Metodo_Valore;
				// Each value is written to all three axes. Example: a localScale of (2, 1, 1)
				// gives a start of 2, and the first applied value turns the scale into a uniform
				// one such as (2, 2, 2).
				tween.metodoInvocaParametro1 = (value) => tween.trDaMuovere.localScale = Vector3.one * value;

				// Only the x component is read as the start value.
				tween.valoreFloatIniziale = gameObject.transform.localScale.x;
				tween.valoreFloatDaRaggiungereFinale = scalaDaRaggiungere;

				tween.AggiungiCoda ();
				return tween;
			}

		public static Tween Scala (GameObject gameObject , Vector3 scalaDaRaggiungere , float tempo)
			{
				Tween tween;
                
				tween = new Tween (gameObject , null , tempo);
				tween.Nome ("Scala tween su '"+gameObject.name+"'");
				tween.metodoInvocaParametro0 = () => tween.modalitàUpdate = Tween.ModalitàUpdate.Metodo_Valore_Vector3;

				tween.valoreVector3Iniziale = gameObject.transform.localScale;
				tween.valoreVector3DaRaggiungereFinale = scalaDaRaggiungere;
				// Assigning this delegate after the start and end values is harmless, because
				// nothing runs until the tween is updated.
				tween.metodoInvocaParametro1 = (value) => tween.trDaMuovere.localScale = value;

				tween.AggiungiCoda ();
				return tween;
			}

		public static Tween ScalaX (GameObject gameObject , float scalaDaRaggiungere , float tempo)
			{
				Tween tween;

				tween = new Tween (gameObject , null , tempo);
				tween.Nome ("Scala X tween su '"+gameObject.name+"'");
				tween.metodoInvocaParametro0 = () => tween.modalitàUpdate = Tween.ModalitàUpdate.Metodo_Valore_Vector3;
				tween.metodoInvocaParametro1 = (value) => tween.trDaMuovere.localScale = value;

				tween.valoreVector3Iniziale = gameObject.transform.localScale;
				// y and z are captured when the factory runs, and the delegate writes the whole
				// vector. Any change made to y or z by something else while this tween runs is
				// overwritten with the captured values.
				tween.valoreVector3DaRaggiungereFinale = new Vector3 (scalaDaRaggiungere , gameObject.transform.localScale.y , gameObject.transform.localScale.z);

				tween.AggiungiCoda ();
				return tween;
			}

		public static Tween ScalaY (GameObject gameObject , float scalaDaRaggiungere , float tempo)
			{
				Tween tween;

				tween = new Tween (gameObject , null , tempo);
				tween.Nome ("Scala Y tween su '"+gameObject.name+"'");
				tween.metodoInvocaParametro0 = () => tween.modalitàUpdate = Tween.ModalitàUpdate.Metodo_Valore_Vector3;
				tween.metodoInvocaParametro1 = (value) => tween.trDaMuovere.localScale = value;

				tween.valoreVector3Iniziale = gameObject.transform.localScale;
				// x and z are fixed at build time. The whole vector is written back on every
				// value.
				tween.valoreVector3DaRaggiungereFinale = new Vector3 (gameObject.transform.localScale.x , scalaDaRaggiungere , gameObject.transform.localScale.z);

				tween.AggiungiCoda ();
				return tween;
			}

		public static Tween ScalaZ (GameObject gameObject , float scalaDaRaggiungere , float tempo)
			{
				Tween tween;

				tween = new Tween (gameObject , null , tempo);
				tween.Nome ("Scala Z tween su '"+gameObject.name+"'");
				tween.metodoInvocaParametro0 = () => tween.modalitàUpdate = Tween.ModalitàUpdate.Metodo_Valore_Vector3;
				tween.metodoInvocaParametro1 = (value) => tween.trDaMuovere.localScale = value;

				tween.valoreVector3Iniziale = gameObject.transform.localScale;
				// x and y are fixed at build time. The whole vector is written back on every
				// value.
				tween.valoreVector3DaRaggiungereFinale = new Vector3 (gameObject.transform.localScale.x , gameObject.transform.localScale.y , scalaDaRaggiungere);

				tween.AggiungiCoda ();
				return tween;
			}

		public static Tween Muovi (GameObject gameObject , Vector3 posizioneDaRaggiungere , float tempo)
			{
				Tween tween;

				tween = new Tween (gameObject , null , tempo);
				tween.Nome ("Muovi tween su '"+gameObject.name+"'");
				tween.metodoInvocaParametro0 = () => tween.modalitàUpdate = Tween.ModalitàUpdate.Metodo_Valore_Vector3;
				// Writes transform.position, which is world space, not local position.
				tween.metodoInvocaParametro1 = (value) => tween.trDaMuovere.position = value;

				tween.valoreVector3Iniziale = gameObject.transform.position;
				tween.valoreVector3DaRaggiungereFinale = posizioneDaRaggiungere;

				tween.AggiungiCoda ();
				return tween;
			}

		public static Tween Muovi (GameObject gameObject , CurvaBezier curvaBezierDaSeguire, float tempo)
			{
				Tween tween;

				tween = new Tween (gameObject , null , tempo);
				tween.Nome ("Muovi tween su '"+gameObject.name+"'");
				// No delegates are set. The mode is set directly, and the Bezier curve is stored
				// for the tween to follow.
				tween.modalitàUpdate = Tween.ModalitàUpdate.Metodo_CurvaBezier;

				tween.curvaBezierCorrente = curvaBezierDaSeguire;

				tween.AggiungiCoda ();
				return tween;
			}

		public static Tween MuoviX (GameObject gameObject , float coordinataDaRaggiungere , float tempo)
			{
				Tween tween;
                                            
				tween = new Tween (gameObject , null , tempo);
				tween.Nome ("MuoviX tween su '"+gameObject.name+"'");
				tween.metodoInvocaParametro0 = () => tween.modalitàUpdate = Tween.ModalitàUpdate.Metodo_Valore_Vector3;
				tween.metodoInvocaParametro1 = (value) => tween.trDaMuovere.position = value;

				tween.valoreVector3Iniziale = gameObject.transform.position;
				// y and z are taken from the world position at build time, and the delegate writes
				// all three components.
				tween.valoreVector3DaRaggiungereFinale = new Vector3 (coordinataDaRaggiungere , gameObject.transform.position.y , gameObject.transform.position.z);

				tween.AggiungiCoda ();
				return tween;
			}

		public static Tween MuoviY (GameObject gameObject , float coordinataDaRaggiungere , float tempo)
			{
				Tween tween;

				tween = new Tween (gameObject , null , tempo);
				tween.Nome ("MuoviY tween su '"+gameObject.name+"'");
				tween.metodoInvocaParametro0 = () => tween.modalitàUpdate = Tween.ModalitàUpdate.Metodo_Valore_Vector3;
				tween.metodoInvocaParametro1 = (value) => tween.trDaMuovere.position = value;

				tween.valoreVector3Iniziale = gameObject.transform.position;
				// x and z are taken from the world position at build time and written back with
				// each value.
				tween.valoreVector3DaRaggiungereFinale = new Vector3 (gameObject.transform.position.x , coordinataDaRaggiungere , gameObject.transform.position.z);

				tween.AggiungiCoda ();
				return tween;
			}

		public static Tween MuoviZ (GameObject gameObject , float coordinataDaRaggiungere , float tempo)
			{
				Tween tween;

				tween = new Tween (gameObject , null , tempo);
				tween.Nome ("MuoviZ tween su '"+gameObject.name+"'");
				tween.metodoInvocaParametro0 = () => tween.modalitàUpdate = Tween.ModalitàUpdate.Metodo_Valore_Vector3;
				tween.metodoInvocaParametro1 = (value) => tween.trDaMuovere.position = value;

				tween.valoreVector3Iniziale = gameObject.transform.position;
				// x and y are taken from the world position at build time and written back with
				// each value.
				tween.valoreVector3DaRaggiungereFinale = new Vector3 (gameObject.transform.position.x , gameObject.transform.position.y , coordinataDaRaggiungere);

				tween.AggiungiCoda ();
				return tween;
			}

		public static Tween Ruota (GameObject gameObject , Vector3 angoliDaRaggiungere , float tempo)
			{
				Tween tween;

				tween = new Tween (gameObject , null , tempo);
				tween.Nome ("Ruota tween su '"+gameObject.name+"'");
				tween.metodoInvocaParametro0 = () => tween.modalitàUpdate = Tween.ModalitàUpdate.Metodo_Valore_Quaternion;
				tween.metodoInvocaParametro1 = (value) => tween.trDaMuovere.rotation = value;

				tween.valoreQuaternionIniziale = gameObject.transform.rotation;
				// Euler angles are converted once. Angles that differ by 360 give the same
				// orientation, so (0, 360, 0) names the same orientation as (0, 0, 0).
				tween.valoreQuaternionDaRaggiungereFinale = Quaternion.Euler (angoliDaRaggiungere);

				tween.AggiungiCoda ();
				return tween;
			}

		public static Tween Ruota (GameObject gameObject , Quaternion rotazioneDaRaggiungere , float tempo)
			{
				Tween tween;

				tween = new Tween (gameObject , null , tempo);
				tween.Nome ("Ruota tween su '"+gameObject.name+"'");
				tween.metodoInvocaParametro0 = () => tween.modalitàUpdate = Tween.ModalitàUpdate.Metodo_Valore_Quaternion;
				tween.metodoInvocaParametro1 = (value) => tween.trDaMuovere.rotation = value;

				tween.valoreQuaternionIniziale = gameObject.transform.rotation;
				// Uses the target quaternion as given, with world rotation as the start.
				tween.valoreQuaternionDaRaggiungereFinale = rotazioneDaRaggiungere;

				tween.AggiungiCoda ();
				return tween;
			}

		public static Tween RuotaX (GameObject gameObject , float angolo , float tempo)
			{
				Tween tween;

				tween = new Tween (gameObject , null , tempo);
				tween.Nome ("RuotaX tween su '"+gameObject.name+"'");
				tween.metodoInvocaParametro0 = () => tween.modalitàUpdate = Tween.ModalitàUpdate.Metodo_Valore_Quaternion;
				tween.metodoInvocaParametro1 = (value) => tween.trDaMuovere.rotation = value;

				tween.valoreQuaternionIniziale = gameObject.transform.rotation;
				// The other two angles come from transform.eulerAngles, which Unity reports in the
				// range 0 to 360 and which may not match the angles that were originally set.
				tween.valoreQuaternionDaRaggiungereFinale = Quaternion.Euler (angolo , gameObject.transform.eulerAngles.y , gameObject.transform.eulerAngles.z);

				tween.AggiungiCoda ();
				return tween;
			}

		public static Tween RuotaY (GameObject gameObject , float angolo , float tempo)
			{
				Tween tween;

				tween = new Tween (gameObject , null , tempo);
				tween.Nome ("RuotaY tween su '"+gameObject.name+"'");
				tween.metodoInvocaParametro0 = () => tween.modalitàUpdate = Tween.ModalitàUpdate.Metodo_Valore_Quaternion;
				tween.metodoInvocaParametro1 = (value) => tween.trDaMuovere.rotation = value;

				tween.valoreQuaternionIniziale = gameObject.transform.rotation;
				// x and z come from eulerAngles at build time, and only y is replaced.
				tween.valoreQuaternionDaRaggiungereFinale = Quaternion.Euler (gameObject.transform.eulerAngles.x , angolo , gameObject.transform.eulerAngles.z);

				tween.AggiungiCoda ();
				return tween;
			}

		public static Tween RuotaZ (GameObject gameObject , float angolo , float tempo)
			{
				Tween tween;

				tween = new Tween (gameObject , null , tempo);
				tween.Nome ("RuotaZ tween su '"+gameObject.name+"'");
				tween.metodoInvocaParametro0 = () => tween.modalitàUpdate = Tween.ModalitàUpdate.Metodo_Valore_Quaternion;
				tween.metodoInvocaParametro1 = (value) => tween.trDaMuovere.rotation = value;

				tween.valoreQuaternionIniziale = gameObject.transform.rotation;
				// x and y come from eulerAngles at build time, and only z is replaced.
				tween.valoreQuaternionDaRaggiungereFinale = Quaternion.Euler (gameObject.transform.eulerAngles.x , gameObject.transform.eulerAngles.y , angolo);

				tween.AggiungiCoda ();
				return tween;
			}

		public static Tween Punch (GameObject gameObject , float scalaDaRaggiungere = 1.2f, float scalaIniziale = 1f , float tempo = 0.3f , AnimationCurve curvaAnimazione = null)
			{
				// The target is the current scale multiplied by the factor. Example: (1, 1, 1)
				// with the default 1.2 gives (1.2, 1.2, 1.2). Scala captures its start value
				// inside this call, before the assignment two lines below.
				Tween tween = Scala (gameObject , gameObject.transform.localScale * scalaDaRaggiungere , tempo);
				tween.Nome ("Punch tween su '"+gameObject.name+"'");
				tween.trDaMuovere.localScale = Vector3.one * scalaIniziale; //posso fare questa assegnazione visto che prima ho già inizializzato il tween perché mi serve il trasform
				// Calls AggiungiInversione and then ImpostaAnimazione; the curve passed along is
				// null when the caller gives none.
				tween.AggiungiInversione();
				tween.ImpostaAnimazione (curvaAnimazione);
				tween.InvocaPrimaDelAvvio (()=> gameObject.transform.localScale = Vector3.one * scalaIniziale);
				//anche se è già stata fatta questa assegnazione nel prima metodo, bisogna impostarlo di nuovo perché se hai N gameObject puniti contemporaneamente
				//si ha, per l'appunto, che molti valori sono stati impostati in contemporanea. Metterlo anche sotto la funzione Delayed impone che il valore si
				//cambi magicamente al momento giusto

				return tween;
			}

		public static Tween Punch (GameObject gameObject , Vector3 scalaDaRaggiungere , float tempo = 0.3f , AnimationCurve curvaAnimazione = null)
			{
				Vector3 scalaModificata;
				Tween tween;

				// The argument is added to the current scale, not used as a factor. Example: (1,
				// 1, 1) plus (0.2, 0.2, 0.2) gives a target of (1.2, 1.2, 1.2). Unlike the float
				// overload, the scale is not reset first.
				scalaModificata = gameObject.transform.localScale + scalaDaRaggiungere;
				tween = Scala (gameObject , scalaModificata , tempo);
				tween.Nome ("Punch tween su '"+gameObject.name+"'");
				tween.AggiungiInversione ();
				tween.ImpostaAnimazione (curvaAnimazione);

				return tween;
			}

		public static void Shake (GameObject gameObject , float tempoVibrazioneTotale = 0.5f , float magnitudine = 0.5f , Vector3? posizioneLocaleIniziale = null , Vector3? modificatoreAssi = null)
			{
				// The count is truncated. Example: 0.55 seconds gives (int)5.5, so 5 vibrations of
				// 0.1 seconds each.
				Shake (gameObject , (int)(tempoVibrazioneTotale / 0.1f) , 0.1f , magnitudine , null , posizioneLocaleIniziale , modificatoreAssi);
			}

		//posizioneLocaleIniziale serve per rendere questo metodo usabile per più tween nello stesso gameObject ad esempio con lo scadere di un tempo
		//Se invocato molte volte di fila prende la posizione dalla casua base e non dalle vibrazioni di cui altri metodi si stanno ancora occupando n volte
		public static void Shake (GameObject gameObject , int numeroVibrazioni , float tempoPerVibrazione , float magnitudine , AnimationCurve curvaAnimazione = null , Vector3? posizioneLocaleIniziale = null , Vector3? modificatoreAssi = null)
			{
				Vector3 posizioneBase;
				Vector3 posDaRaggiungere;
				Vector3 modificatore;
				Tween tween;
				Tween concatena;
				int i;

				// A caller-supplied base lets several shakes on the same object share a fixed
				// centre, instead of reading a position that an earlier shake has already moved.
				if (posizioneLocaleIniziale != null) posizioneBase = posizioneLocaleIniziale.Value;
				else posizioneBase = gameObject.transform.localPosition;
                                                           
				if (modificatoreAssi != null) modificatore = modificatoreAssi.Value;
				else modificatore = Vector3.one;

				tween = null;

				for (i = 0 ; i < numeroVibrazioni ; i++)
					{
						// Each axis uses a separate insideUnitSphere sample, so each offset stays
						// within ±magnitudine times its modifier. Example: magnitudine 0.5 with
						// modificatoreAssi (1, 0, 1) gives a y offset that is always 0.
						posDaRaggiungere = new Vector3 (UnityEngine.Random.insideUnitSphere.x * magnitudine * modificatore.x , UnityEngine.Random.insideUnitSphere.y * magnitudine * modificatore.y , UnityEngine.Random.insideUnitSphere.z * magnitudine * modificatore.z) + posizioneBase;
						// The first tween created becomes the head, and every later tween is
						// attached to it through Concatena. Five vibrations produce 15 tweens,
						// plus 3 more for the return.
						if (tween == null)
							{
								tween = MuoviX (gameObject , posDaRaggiungere.x , tempoPerVibrazione);
								tween.Nome ("Shake tween su '"+gameObject.name+"'");
								tween.ImpostaAnimazione (curvaAnimazione);
							}
						else
							{
								concatena = MuoviX (gameObject , posDaRaggiungere.x , tempoPerVibrazione);
								concatena.Nome ("Shake tween su '"+gameObject.name+"'");
								tween.Concatena (concatena);
								concatena.ImpostaAnimazione (curvaAnimazione);
							}

						concatena = MuoviY (gameObject , posDaRaggiungere.y , tempoPerVibrazione);
						concatena.Nome ("Shake tween su '"+gameObject.name+"'");
						tween.Concatena (concatena);
						concatena.ImpostaAnimazione (curvaAnimazione);

						concatena = MuoviZ (gameObject , posDaRaggiungere.z , tempoPerVibrazione);
						concatena.Nome ("Shake tween su '"+gameObject.name+"'");
						tween.Concatena (concatena);
						concatena.ImpostaAnimazione (curvaAnimazione);
					}

				// When numeroVibrazioni is 0 or less, no tween exists and the return moves are
				// skipped as well.
				if (tween == null) return;

				// The last three moves target posizioneBase one axis at a time.
				concatena = MuoviX (gameObject , posizioneBase.x , tempoPerVibrazione);
				concatena.Nome ("Shake tween su '"+gameObject.name+"'");
				tween.Concatena (concatena);
				concatena.ImpostaAnimazione (curvaAnimazione);

				concatena = MuoviY (gameObject , posizioneBase.y , tempoPerVibrazione);
				concatena.Nome ("Shake tween su '"+gameObject.name+"'");
				tween.Concatena (concatena);
				concatena.ImpostaAnimazione (curvaAnimazione);

				concatena = MuoviZ (gameObject , posizioneBase.z , tempoPerVibrazione); //Assicurarmi visivamente sempre di arrivare alla posizione iniziale
				concatena.Nome ("Shake tween su '"+gameObject.name+"'");
				tween.Concatena (concatena);
				concatena.ImpostaAnimazione (curvaAnimazione);
			}

		public static void CameraHitPOV (Camera telecamera = null , float fovIniziale = 0f , float fovFinale = 0 , int numeroVibrazioni = 4 , float tempoPerVibrazione = 0.1f , AnimationCurve curvaAnimazione = null)
			{
				Tween tween;
                                                                                      
				// Zero and null act as "not given": an explicit field of view of 0 cannot be
				// requested. GestioneInquadratura is read even when a camera is passed in.
				if (telecamera == null) telecamera = Camera.main;
				if (fovFinale == 0) fovFinale = GestioneInquadratura.Istanza.fieldOfView;
				// Defaults example: a field of view of 60 gives a start of 51 (60 × 0.85) and an
				// end of 60.
				if (fovIniziale == 0) fovIniziale = GestioneInquadratura.Istanza.fieldOfView * 0.85f;

				// Odd counts are rounded up, for example 3 becomes 4. Here the count only sets the
				// duration: 4 × 0.1 = 0.4 seconds.
				if (numeroVibrazioni % 2 != 0) numeroVibrazioni++;
				tween = Valore (telecamera.gameObject , fovIniziale , fovFinale , numeroVibrazioni * tempoPerVibrazione);
				tween.Nome ("CameraHitPOV tween su '"+telecamera.gameObject.name+"'");

				// Valore leaves metodoInvocaPerCiascunTween empty, so this callback is what
				// actually changes the camera.
				tween.InvocaOgniVolta ((valore)=> telecamera.fieldOfView = valore);
				tween.ImpostaAnimazione (curvaAnimazione);
			}

		public static Tween Salta (GameObject gameObject , Vector3 direzioneSalto , float tempo = 0.3f , AnimationCurve curvaAnimazione = null)
			{
				Tween tween;
				Vector3 posizioneIniziale;

				// The argument is treated as a point to jump towards; the current position is
				// subtracted from it to get a direction.
				posizioneIniziale = gameObject.transform.position;
				direzioneSalto -= gameObject.transform.position;
				direzioneSalto.Normalize();
				direzioneSalto *= 3;
				// y is forced after normalizing and scaling. Example: from (0, 0, 0) towards (4,
				// 0, 3), the direction normalizes to (0.8, 0, 0.6), scales to (2.4, 0, 1.8), and
				// becomes (2.4, 0.2, 1.8). If the point equals the current position, Normalize
				// gives zero and the jump only rises by 0.2.
				direzioneSalto.y = 0.2f;

				tween = Muovi (gameObject , posizioneIniziale + direzioneSalto , tempo);
				tween.Nome ("Salta tween su '"+gameObject.name+"'");
				// The second leg comes back to the starting point.
				tween.Concatena (Muovi (gameObject , posizioneIniziale , tempo));
				// The rotation is a separate tween lasting both legs. It is not returned, so the
				// caller only holds the move tween.
				Ruota (gameObject , new Vector3 (0f , 360f , 0f) , tempo * 2f);
				// The reset to identity localRotation is attached to the first move tween.
				tween.InvocaAlCompletamento (()=>gameObject.transform.localRotation = Quaternion.identity);
				tween.ImpostaAnimazione (curvaAnimazione);
				return tween;
			}

		public static void Pausa (GameObject gameObject)
			{
				List<Tween> identificaTween;

				// Works on the copy returned by TweenSuGameObject; null entries are skipped.
				identificaTween = LorrariaTween.Istanza.TweenSuGameObject (gameObject);
				foreach (Tween tween in identificaTween)
					{
						if (tween != null) tween.Pausa();
					}
			}

		public static void Pausa (Tween tween)
			{
				// Null-safe wrapper around the tween's own Pausa.
				if (tween != null) tween.Pausa();
			}

		public static void Riprendi (GameObject gameObject)
			{
				List<Tween> identificaTween;

				// Same lookup as Pausa; each non-null tween on the object gets Riprendi.
				identificaTween = LorrariaTween.Istanza.TweenSuGameObject (gameObject);
				foreach (Tween tween in identificaTween)
					{
						if (tween != null) tween.Riprendi();
					}
			}

		public static void Riprendi (Tween tween)
			{
				// Null-safe wrapper around the tween's own Riprendi.
				if (tween != null) tween.Riprendi();
			}

		/// <summary>
		/// Returns true at the first tween on the object that is not tweenDaEscludere, compared by
		/// reference, and for which tipoTweenAttivo(tipoTween) is true. Returns false when no tween
		/// matches.
		/// </summary>
		public static bool IsTweening (GameObject gameObject , Tween.TipoTween tipoTween , Tween tweenDaEscludere)
			{
				List<Tween> identificaTween;
				bool result;
                                                                   
				result = false;
				identificaTween = LorrariaTween.Istanza.TweenSuGameObject (gameObject);
                if (identificaTween != null)
                    {
	                    foreach (Tween tween in identificaTween)
		                    {
			                    if (tween != null && tweenDaEscludere != tween)
				                    {
					                    if (tween.tipoTweenAttivo (tipoTween))
						                    {
							                    result = true;
							                    break;
						                    }
				                    }
		                    }
                    }

				return result;
			}

		public static bool IsTweening (GameObject gameObject)
			{
				return IsTweening (gameObject , Tween.TipoTween.Tutti , null);
			}

		public static bool IsTweening (GameObject gameObject , Tween.TipoTween tipoTween)
			{
				return IsTweening (gameObject , tipoTween , null );
			}

		public static bool IsTweening (Tween tween)
			{
				// Asks whether another tween on the same object is active. The tween itself is
				// excluded, and a null tween throws when gameObject is read.
				return IsTweening (tween.gameObject , Tween.TipoTween.Tutti , tween);
			}

		public static void Cancella (GameObject gameObject)
			{
				Tween tween;
				List<Tween> identificaTween;

				// Iterating the copy lets Interrompi change listaTween without disturbing this
				// loop.
				identificaTween = LorrariaTween.Istanza.TweenSuGameObject (gameObject);
                foreach (Tween tw in identificaTween)
	                {
		                if (tw != null)
			                {
				                tween = tw;
				                // Every non-null tween on the object is interrupted with the
				                // argument false.
				                tween.Interrompi (false);
			                }
	                }
			}

		public static void Cancella (GameObject gameObject , Tween.TipoTween tipoTweenDaCancellare)
			{
				Tween tween;
				List<Tween> identificaTween;

				identificaTween = LorrariaTween.Istanza.TweenSuGameObject (gameObject);
                foreach (Tween tw in identificaTween)
	                {
		                if (tw != null)
			                {
				                tween = tw;
				                // Only tweens for which tipoTweenAttivo is true for the requested
				                // type are interrupted.
				                if (tween.tipoTweenAttivo (tipoTweenDaCancellare))
					                {
						                tween.Interrompi (false);
					                }
			                }
	                }
			}

		public static void Cancella (Tween tween)
			{
				// Null-safe wrapper around Interrompi(false).
				if (tween != null) tween.Interrompi (false);
			}

		//N.B. In tutti i metodi sotto non si prende in considerazione l'eventuale presenza di GameObjects passati nei parametri della chiamata di ciascun tween
		public static void CancellaTutti (Tween.TipoTween tipoTween)
			{
				List<Tween> tweenDaCancellare;
				int n;
				System.Collections.ObjectModel.ReadOnlyCollection<Tween> x;

				tweenDaCancellare = new List<Tween>();
				// AsReadOnly wraps the live list without copying it. The FindAll branch builds a
				// new list first. In both branches, the copy into tweenDaCancellare is finished
				// before the first Interrompi, and that is what keeps the cancel loop from
				// changing the list it is reading.
				if (tipoTween == Tween.TipoTween.Tutti) x = Istanza.listaTween.AsReadOnly();
				else x = Istanza.listaTween.FindAll(o=>o.tipoTweenAttivo (tipoTween)).AsReadOnly();

				//Fondamentale prima mettere tutti i potenziali tween da cancellare in una ReadOnlyCollection e poi in una lista
				//Se si usano i potenziali tween da cancellare direttamente dentro il ciclo foreach si modifica la lista durante l'iterazione
				//Pertanto l'intera lista viene processata e ci sono cambiamenti nella lista durante che va a ciascun elemento e quindi può succedere
				//di non cancellare qualcuno e di generare eccezioni

				if (x != null)
				{
				foreach (Tween tweenDaCanc in x)
					{
						if (tweenDaCanc != null) tweenDaCancellare.Add (tweenDaCanc);
					}

				for (n = 0 ; n < tweenDaCancellare.Count ; n++)
					{
						// Every collected tween is interrupted with false, in list order.
						tweenDaCancellare[n].Interrompi (false);
					}
				}
			}

		public static void CancellaTutti ()
			{
				// Same as calling CancellaTutti with TipoTween.Tutti.
				LorrariaTween.CancellaTutti (Tween.TipoTween.Tutti);
			}

		public static void CancellaTranne (GameObject gameObject , Tween tweenDaTenere , Tween.TipoTween tipoTweenDaCancellare)
			{
				Tween tween;
				List<Tween> identificaTween;

				identificaTween = LorrariaTween.Istanza.TweenSuGameObject (gameObject);
                foreach (Tween tw in identificaTween)
	                {
		                if (tw != null)
			                {
				                tween = tw;
				                // tweenDaTenere is compared by reference, so a tween that is equal
				                // in content but a different object is still cancelled.
				                if (tween != tweenDaTenere && tween.tipoTweenAttivo (tipoTweenDaCancellare))
					                {
						                tween.Interrompi (false);
					                }
			                }
	                }
			}
	
		public static void CancellaTweenCompletati ()
			{
				// Entries marked Completato are dropped straight from listaTween, without calling
				// Interrompi on them.
				LorrariaTween.Istanza.listaTween.RemoveAll(o=>o.stato == Tween.Stato.Completato);
			}

		#endregion metodi operativi COLORI
	}
