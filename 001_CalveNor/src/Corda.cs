using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using static MathUnity.Utilities;

public class Corda : MonoBehaviour
{
	#region [Variabili & Proprietà]
	#region [Generazione Corda]
	[Header("[Settaggi <- Corda]")]
	public int risoluzione = 10;					//Risoluzione della corda generata, percentuale risoluzione in cui la corda recreata va generata, meno serve più tempo ci mette ad essere generata.
	public int frequenzaCreste = 10;							//Quanto sono frequenti le creste dall'andamento ondulatorio della fune
	public float ampiezzaMassima = 1.0f;						//Quanto è alta l'ampiezza dell'onda della corda
	public AnimationCurve curvaAmpiezza;						//La curva con modulo adattararsi dell'onda da [start, end]
	public float estensioneMassima = 2.0f;							//Estensione massima della lunghezza della corda, tra i due punti calato tra[0, estensione]
	public float estensioneMinima = 2.0f;							//Estensione minima della lunghezza della corda

	public bool offsetGuardaTelecamera = false;					//Gradi di offset rispetto alla telecamera, l'offset fa sì che , ad esempio, sia la corda di una rpg game di clash royale

	[EnableIf("offsetGuardaTelecamera", true)]
	public Transform telecamera;								//Telecamera di riferimento in prospettiva che guarda i punti della corda

	[EnableIf("offsetGuardaTelecamera", true)]
	public float angoloRotazione = 0.0f;							//GRADI da incrementarde per ruzotare sulla Y il forward della corda legato ai punti, questo fa sì che corda sembri offsettata rispetto al punto center di tiro, utile per rpg 

	[Header ("[ -> Oggetti Riferimenti <- ]")] 
	public LineRenderer lineRenderer;							//Il componente LineRenderer di riferimento della corda corrente
	public Transform direzioneCordaTransform;					//Empty da utilizzare per il look at dei due punti della corda

	public Transform puntoIniziale;								//Riferimento alla Transform del punto iniziale della corda
	public Transform puntoFinale;								//Riferimento alla Transform del punto finale della corda

	[SerializeField][ButtonInspector("CreaCorda")]
	private bool inspector_bottone_15;							//Il bottone utile ad inspector

	#region [Riferimenti a metodi privati]
	private float lunghezzaCorda;								//La lunghezza attuale della corda (distanza vettoriale tra i due punti iniziale e finale)
	private float lunghezzaCordaNormalizzata;					//Lunghezza reale della corda da utilizzare come riferimento per l'andamento tra [0,1], modulo. (Si crea da curva animationCurve e normalizzando poi con metodo creazione corda)

	private float ampiezza;										//Ampiezza dell'onda derivata da curva animazione ampiezza

	private Vector3 direzioneOffset;							//Vettore di direzione normalizzato dell'offset, dovuto agli angoli gradi di rotazione da telecamera a corda per fingere soggettiva come rpg					
	#endregion
	#endregion
	#endregion

	#region [Metodi Relativi alla Classe]
	/// <summary>
	/// Inizializza la creazione della corda
	/// </summary>
	private void CreaCorda()
	{
		InizializzaCorda ();		//Modulo privato
	}
	#endregion

	#region [Metodi Unity]
	private void Start() 
	{

	}
	#endregion

	#region [Metodi Privati e Pubblici]

	/// <summary>
	/// Metodo Effetivo di generazione della corda.
	/// Potrebbe peccare di performance in quanto ricrea al click del bottone se attivata anche la corda.
	/// In questi casi in ogni frame la riassetta. 
	/// </summary>
	private void InizializzaCorda()
	{
		if (lineRenderer == null)		//Se non ci sta atatchata alcuna lineRenderer
		{
			return;		//Non ne segue il codice, in quanto non riuscirebbe a fare il look At dei due punti (puntoIniziale, puntoFinale), ci sta la possibilità in caso di zero, di farlo in caso di distanze molto sottili, ma ho explorato e ci sta una natura 0 ___ 0 piuttosto che X ___ 0 ;)
		}

		if (puntoIniziale == null || puntoFinale == null)		//Se non ci sono i due punti generatori della corda
		{
			return;		//Non ne segue il codice, in quanto ci sta la possibilità in caso di zero, di farlo in caso di distanze molto sottili, ma ho explorato e ci sta una natura 0 ___ 0 piuttosto che X ___ 0 ;)
		}

		if (direzioneCordaTransform == null)					//Se non c'è la direzione corda allora esci dalla funzione
		{
			return;		//Non ne segue il codice, in quanto ci sta la possibilità in caso di zero, di farlo in caso di distanze molto sottili, ma ho explorato e ci sta una natura 0 ___ 0 piuttosto che X ___ 0 ;)
		}
		
		//FASE 1: CALCOLA DISTANZA TRA DUE PUNTI E NORM DIR
		lunghezzaCorda = Vector3.Distance (puntoIniziale.position, puntoFinale.position);		//Calcola distanza lunghezza corda
		// The current amplitude is fed back in as the curve time, so the result depends on the
		// previous call.
		ampiezza = curvaAmpiezza.Evaluate (ampiezza);											//Ampiezza dell'onda dunque della corda dallo spazio che gira e si rigira da start to end secondo keyframes animationCurve e al tempo t del ciclo impostato

		// This clamps the value produced by the previous build, or 0 on the first call, into
		// [estensioneMinima, estensioneMassima].
		if (lunghezzaCordaNormalizzata < estensioneMinima)										//Se la lunghezza reale è minore della lunghezza minima
		{
			lunghezzaCordaNormalizzata = estensioneMinima;				
		}

		if (lunghezzaCordaNormalizzata > estensioneMassima)										//Se la lunghezza reale è maggiore della lunghezza massima
		{
			lunghezzaCordaNormalizzata = estensioneMassima;
		}

		//FASE 2: SETTA GIRO CORDA IN BASE A DISTANZA TRA PUNTI, AZIONE ANTECEDMENTE PER POI RETROCEDERE AL SENTIERO PROPRIO MODULARE DELL GRAFICO ANIMATIONCURVE
		// The helper walks from the start point, not from where the previous build left it.
		direzioneCordaTransform.position = puntoIniziale.position;
		direzioneCordaTransform.LookAt (puntoFinale);											//ROZUZGE TUTTO L'EMPTY IN BASE PUNTI

		Vector3 dirNormalizzata = (puntoFinale.position - puntoIniziale.position).normalized;	//Direzione normalizzata dopo che è stato ruotato il nostro empty...
		

		// Every point is placed by sampling the curve at risoluzione evenly spaced times.
		lineRenderer.positionCount = risoluzione;												//Istanzia nuovi punti risolutori della corda


		//FASE 3: ANDATEVENE
		for (int i = 0; i < risoluzione; i++)
		{
			//Recupera il keyframe della curva in IESIMA PRESENZA relativo allla precisa distanza copiata da posizione punto iniziale (default) ad ogni ciclo+1 + offsettato alla distanza disegnata di una dato andamento proprio della curva
			float tempoCampione = risoluzione > 1 ? (float)i / (risoluzione - 1) : 0.0f;
			Keyframe keyAttuale = new Keyframe (tempoCampione, curvaAmpiezza.Evaluate (tempoCampione));	//Key frame al tempo T della curva animazione ampiezza interna

			// For example, a key at time 0.5 with resolution 10 and frequency 10 places the point
			// 50 units along the direction.
			float distanzaNelPercorso = keyAttuale.time * risoluzione;		//La stessa distanza nel percorso, ma [rapportato SEMPRE IN MODO LINEARE ALLA RISOLUZIONE SELEZIONATA, and "interpolando con lerp"]
			float moduloPerOffset = distanzaNelPercorso * frequenzaCreste;	//Ottengo la distanza effettiva nella curva da raggiungere per poter rendere la distanza effettiva tra un punto e l'altro di moduloFrequenza, se ZERO=> Ma si è usato lerp sopra? Potrebbe generare una no-div-by-ZERO logica interna, non dipende da me.

			//FASE 3: CACCIA E ELABORA NUOVI CAMBIAMENTI
			Vector3 targetOffset =  dirNormalizzata * moduloPerOffset;		//Offset solo all'andamento del target

			#region [AndamentoOffset Calcolata per Telecamera]
			Vector3 offsetFinale; 	//La variabile in cui si calcolerà l'offset finale da applicare da considerare come posizione effettiva. 

			if (offsetGuardaTelecamera == true)																//Se si sta modificando l'andamento dell'offset in base a facciamo finta a suonare il violino in base al "ritmo" del giocatore
			{
				//FASE 1: ALLINEA EMPTY MODULO TRANSFORM DIREZIONI IN BASE ALLA DISTANZA INTERPOLATA 
				//---------------------------------------------------------

				//-SET DI APPOGGIO INIZIALE
				direzioneCordaTransform.position = puntoIniziale.position;									//Prima di tutto riposiziona tutti gli elementi rispetto al punto iniziale della corda
				// The helper is re-aimed from the start point before being moved, so each point's
				// offset starts from the same base orientation.
				direzioneCordaTransform.LookAt (puntoFinale.position);										//Look At Modulare secondo i due punti finali (verso puntoFinale)

				//-NUOVO TARGET SU INDETERMINATA LINEA
				direzioneCordaTransform.position = puntoIniziale.position + targetOffset;					//Applichiamo quindi il target offset ortografico

				//[ROTAZIONE CORDA]
				direzioneCordaTransform.rotation = Quaternion.Euler
				(
					direzioneCordaTransform.rotation.eulerAngles.x,
					direzioneCordaTransform.rotation.eulerAngles.y + angoloRotazione,		//Y Offset su Angolo definito
					direzioneCordaTransform.rotation.eulerAngles.z
				);

				moveInDirection (direzioneCordaTransform, direzioneCordaTransform.forward, ampiezza * ampiezzaMassima);

				// The camera transform is moved and rotated here, so this mode takes over whatever
				// telecamera points to.
				telecamera.position = puntoIniziale.position;				//Ricomincia equaglianza punto iniziale e telecamera ortografica

				//LOOK AT DALLA PROSPETTIVA TELECAMERA, DOVE RIMODULARE IL MODULO PER L'ANDAMENTO OFFSET IN BASE A TELECAMERA
				telecamera.LookAt (direzioneCordaTransform);

				//NEL TARGET ATTUALE, APPLICA UN SLIGHT MODIFY MODULO INIZIALE SOMMANDO O SOTTRAENDO ALPHA
				Vector3 direzioneTelecameraNormalizzata = (direzioneCordaTransform.position - telecamera.position).normalized;												 			//Ottiene la normalizzo il vettore direzione tra la posizione del situazione e di quella della telecamera
				offsetFinale = direzioneTelecameraNormalizzata * moduloPerOffset;																										//Setto ogni frame il vettore offset
				
				//Come con puntoIniziale, anche per quello finale va bene Lerp
				//SMOOTH DEL MODULO DELL'DISTANZA PER COPIA DEL PERSONAGGIO, ora se la taglia del personaggio è minore la corda dovrà adeguarsi di conseguenza, per permettere di essere legata sino in fondo
				lunghezzaCordaNormalizzata = Vector3.Distance (puntoIniziale.position, targetOffset);
			}
			else																							//ALTRIMENTI Offset è seguito soltanto sta corda, is what it is
			{
				//NEL TARGET ATTUALE, APPLICA UN SLIGHT MODIFY MODULO INIZIALE SOMMANDO O SOTTRAENDO ALPHA
				offsetFinale = dirNormalizzata * moduloPerOffset;						//Setto ogni frame il vettore offset
				
				//ROZUZGE TUTTO L'EMPTY IN BASE PUNTI?
				direzioneCordaTransform.LookAt (puntoFinale);							//Look At Modulare secondo i due punti finali (verso puntoFinale)

				moveInDirection (direzioneCordaTransform, direzioneCordaTransform.forward, ampiezza * ampiezzaMassima);
			}

			//ESCE FUORI LINEA ORIZZONTALE E ACCETTA AMPIEZZA CALCOLATA SULLA BASE DELL'ANDAMENTO RICHIESTO NELLA CURVA
			direzioneCordaTransform.Translate (new Vector3 (0, Mathf.Pow (-1, i) * ampiezza * ampiezzaMassima, 0));

			#endregion

			if (lineRenderer != null)				//Controllo arrecato per non far andare a fanculo unity con la rotazione al primo frame, nè sono sicuro di ha senso
			{
				direzioneCordaTransform.rotation
				     = Quaternion.Euler
					(
						direzioneCordaTransform.rotation.eulerAngles.x, 
						direzioneCordaTransform.rotation.eulerAngles.y + (angoloRotazione * (ampiezza/2.0f)), 		//DIVIDE L'ANGOLO IN BASE A METRO DI GIUDIZIO PER FAR ASSUMERE POSA ONDA ON 
						direzioneCordaTransform.rotation.eulerAngles.z
					);
			}

			//NOTA: Se si sono attivate le telecamere, la posizione del nuovo punto sarà modulato secondo la posizione di puntoIniziale (o anche puntoFinale, highly suggested per il lerp figo) rispetto al target dell'andamento bidimensionale del giocatore.
			//Se giocatore estremamente vicino al punto di tiro, ad esempio quando arriva al cannone di rotazione, la posizione del quadrato offset rimarrà identica a quella di distanza originale, con stessa angolazione, ma le distanze dei punti sulla linea vettoriale di direzione viene aggiustato di conseguenza
			//E' soprattutto un metodo decolonizzatoer, ma in quanto l'andamento rispetto alla X viene calcolato dalla curva animazione
			Vector3 posizioneValidaFinale = Vector3.Lerp
			(
				lineRenderer.GetPosition (i),					//Posizione precedente del punto
				direzioneCordaTransform.position, 				//Posizione Target (e.g. Modulata dall'angolo della telecamera ortografica estranea)
				1.0f											//Lerp Value: every vertex, the first too, reaches its computed position in a single build
			);
			
			#region [SetPositions]

			lineRenderer?.SetPosition (i, posizioneValidaFinale);					//Setta posizione vertice punto corda e.g. "Distanze" tra i vari punti, identiche per ora.
			
			#endregion
		}
	}
	#endregion

	#region [Metodi Unity Stack Client]
	/// <summary>
	/// Update only calls an empty Start, so the rope is rebuilt only through the inspector button.
	/// </summary>
	void Update()
	{
		Start ();
	}
	#endregion
}
