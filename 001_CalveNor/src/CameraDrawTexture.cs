using UnityEngine;
using UnityEngine.Experimental.Rendering;
using UnityEngine.Rendering;

public partial class CameraDrawTexture : MonoBehaviour 
{
	#region [Variabili & Proprietà]
	
	[Header("[ -> CONFIGURAZIONE <- ]")]
	public Material materialeSuCuiDisegnare;	//Il materiale che il quad o lo sprite/uimageutilizza, che grazie a questo script avrà come texture il RenderTexture della Camera.
	public Camera telecameraCheDisegna;			//Telecamera che disegna nel RenderTexture la rappresentazione della scena.

	[Header("[ -> OPZIONI <- ]")]
	public bool onStart = false;						//Se TRUE inizializza la render texture allo Start.
	[Tooltip ("Nel passaggio su android/iphone/mac app renderebbe alfanumerico l'UNITY_ANDROID badando a dove in console della piattaforma in cui stai buildando il gioco. e.g. NVidia su windows, liquid su MacOS")]
	public bool creaAtRuntime = true;					//Se TRUE si creerà in runtime una nuova istanza di render texture. Importante se l'oggetto viene utilizzato più volte quanto si instanziano più stessi prefab. NB: le textures NON sono condivise, viene creata una per ogni singola istanza dell'oggetto.
	[Tooltip ("Nel passaggio su android/iphone/mac app renderebbe alfanumerico l'UNITY_ANDROID badando a dove in console della piattaforma in cui stai buildando il gioco. e.g. NVidia su windows, liquid su MacOS")]
	public bool limitaDimensioneMassimaPerDevice = true;	//Se TRUE limita la dimensione massima della render texture in base al limite settato e al device su cui si sta effettuando il build, evitando che render textures troppo grandi distruggano le prestazione del device target. VEDI ANCHE [dimensioneMassima].

	[EnableIf("creaAtRuntime", true)]
	public int width = 512;							//Larghezza in pixel della render texture
	[EnableIf("creaAtRuntime", true)]
	public int height = 512;						//Altezza in pixel della render texture
	[EnableIf("creaAtRuntime", true)]
	public RenderTextureFormat formatoRenderTexture = RenderTextureFormat.Default;			//Il formato di render texture, con canale alpha di default.
	[EnableIf("creaAtRuntime", true)]
	public FilterMode modalitaFiltro = FilterMode.Point;			//La modalità di filtro applicata ai colori dei voxel che andranno a comporre la render texture
	[EnableIf("creaAtRuntime", true)]
	public bool doubleBufferedOutput = true;					//La texture in uscita

	public GraphicsFormat formatoColore;

	[Tooltip("Serve solo a quelle texture che andranno poi a creare texture interne.")]
	public FilterMode modalitaFiltroOutput = FilterMode.Point;			//La modalità di filtro applicata ai colori dei voxel che andranno a comporre la render texture di output

	[Tooltip ("Percentuale di risoluzione in cui verrà generata la textura controllo colore rispetto a quella della render texture di base. e.g. Se impostato su 50% genera generalmente metà risoluzione.")]
	public Vector2Int risoluzioneControlliPercentuale = new Vector2Int(20, 20);	//Percentuale di risoluzione del controllo che si effettua sulla render textures

	[Header ("[ -> Settaggi dinamici <- ]")]
	[Tooltip ("Se TRUE la telecamera di rendertextures cambia in runtime le dimensioni di output in base alla risoluzione dello schermo di gioco")]
	public bool autoResize;
	
	[EnableIf ("autoResize")]
	public Transform quadTela;	//Se settata automanticamente calcola le dimensioni da dare al quad. Infatti se non si è in ortografica, per farlo matchare alle render textures, è necessario proporzionarlo di conseguenza.
	
	[Tooltip ("Definisce la dimensione massima in pixel che la render texture ha di altezza e larghezza. \n\n E' utilizzato per limitare la vram occupata e non far andare la texture in null exception se il device target non ha abbastanza vram.")]
	[EnableIf ("limitaDimensioneMassimaPerDevice", true)]
	public int dimensioneMassima = 512;


	[Header ("[ -> Riferimenti reali <- ]")]
	[ReadOnly]
	public RenderTexture renderTextureCamera;
	[ReadOnly]
	public CustomRenderTexture renderTextureOutput;
	[ReadOnly]
	public Texture2D textureControlloColore;			//La textura visibile su cui si andrà a fare il controllo del colore

	[ReadOnly] 
	public bool inizializzato = false;					//Verifica lo stato relativo all'inizializzazione della texture.

	private bool renderTextureCameraCreata = false;		//TRUE se renderTextureCamera è stata creata a runtime da questo script.

	[SerializeField]
	[ButtonInspector("MetodoPerUsareButtonInspector")]
	private bool inspector_bottone_20;

	public EventoRenderTexture eventoInizializzato;

	#endregion

	#region [Metodi Unity]
	private void Start()
	{
		if (onStart == false)		//Se NON inzializzo al lancio
		{
			return;		//Esco dalla void e non inzializzo nulla
		}

		Inizializza ();		//Altrimenti procedo normalmente
	}
	#endregion

	#region [Metodi Relativi alla Classe]
	/// <summary>
	/// Overwrites the serialized width and height before building, so later calls to the
	/// parameterless overload reuse these values.
	/// </summary>
	public void Inizializza(int width, int height)
	{
		this.width = width;
		this.height = height;

		Inizializza ();
	}

	/// <summary>
	/// Ricrea la texture della camera e la sua render textures di output
	/// </summary>
	public void Inizializza()
	{
		if (telecameraCheDisegna == null)		//Se non c'è la telecamera
		{
			Debug.LogWarning ("<b> CAMERADRAWTEXTURES </b>  sull'oggetto <b> " + gameObject.name + " </b> non è presente la <b> telecamera </b> che disegnerà nella render texture.) ");
			return;					//Esco dalla void
		}

		if (materialeSuCuiDisegnare == null)		//Se non c'è il materiale, avvisa.
		{
			Debug.LogWarning ("<b> CAMERADRAWTEXTURES </b>  sull'oggetto <b> " + gameObject.name + " </b> non è presente il materiale o la <b> sprite renderer </b> sul quale verrà settata la render textures.) ");
			return;
		}

		if (creaAtRuntime)		//Se devo creare a runtime una nuova istanza di Render Texture (Importante se l'oggetto viene instanziato più volte. NB: Le texture NON sono condivise, viene creata una per ogni singola istanza dell'oggetto))
		{	
			int dimensioneX;
			int dimensioneY;
			
			//LIMITA SE NECESSARIO LE DIMENSIONI DELLE RENDER TEXTURES
			if (limitaDimensioneMassimaPerDevice == true)	//Se si vuole che le dimensioni in pixel delle textures di rendering venga limitata rispetto alla dimensione massima per device
			{
				//DIMENSIONE X (La più grande va tenuta buona e quella minore nella percentuale)
				if (width > height)
				{	
					// The longer side is clamped to the device limit and the shorter side is
					// scaled to keep the ratio. For example, 1024x512 with a limit of 512 gives
					// 512x256.
					dimensioneX = Mathf.Clamp (width, 0, ConfigRenderTextures.DimensioneMassimaConDeviceVersion ());		//Limita la dimensione massima con questo metodo che si istanzierà con SignleTone (fidati, lo so che non si dovrebbero abusare piuttosto che emulare statici ma qui ne ho bisogno)
					// The integer cast truncates, so a very thin ratio can give 0. The next check
					// raises it to 1 because a zero-sized render texture cannot be created.
					dimensioneY = (int)((dimensioneX * (float)(height)) / (float)(width));	//REGOLA DIMENSIONE X in base alla dimensione scelta per la Y => D_max : 1 = Y : x

					if (dimensioneY <= 0 || dimensioneY == 0)			//Se la Y è nulla
						dimensioneY = 1;		//Fallo uno, per spietato calcolo matematico

				}
				else if (height > width)	//Secondo Caso Y OPPOSTE
				{
					// This mirrors the wider case with the axes swapped. For example, 300x900 with
					// a limit of 600 gives 200x600.
					dimensioneY = Mathf.Clamp (height, 0, ConfigRenderTextures.DimensioneMassimaConDeviceVersion ());	//Nel caso si sia pescata la dimensione più grande allora modifica in quella direzione
					dimensioneX = (int)((dimensioneY * (float)(width)) / (float)(height)); //Altrimenti modifica la dimensione minore, in modo da tenere le proporzioni del frame buffer
					
					if (dimensioneX <= 0 || dimensioneX == 0)			//Se la X è nulla
						dimensioneX = 1;		//Fallo uno, per spietato calcolo matematico

				}		//UGUALI
				else					//Se sono uguali va sempre bene la stessa
				{
					//Se la prima è maggiore della seconda e batte il limite massimo
					dimensioneX = Mathf.Clamp (width, 0, ConfigRenderTextures.DimensioneMassimaConDeviceVersion ());	//Imita A E B
					// For a square texture both sides are clamped independently. A width of 0 or
					// less still ends at 1 after the checks below.
					dimensioneY = Mathf.Clamp (height, 0, ConfigRenderTextures.DimensioneMassimaConDeviceVersion ());

					if (dimensioneX <= 0 || dimensioneX == 0)			//Se la X è nulla
						dimensioneX = 1;		//Fallo uno, per spietato calcolo matematico

					if (dimensioneY <= 0 || dimensioneY == 0)			//Se la Y è nulla
						dimensioneY = 1;		//Fallo uno, per spietato calcolo matematico
				}
			}
			else		//NO LIMITAZIONE
			{
				// No clamp or floor is applied here, so width and height must already be positive.
				dimensioneX = width;
				dimensioneY = height;
			}


			//CREA RENDER TEXTURE CON IL SETTAGGIO
			if (renderTextureCameraCreata && renderTextureCamera != null)
			{
				renderTextureCamera.Release ();
				Destroy (renderTextureCamera);
			}
			renderTextureCamera = new RenderTexture(dimensioneX, dimensioneY, 0, formatoRenderTexture);	//DIMENSIONI UCCOZE VAN BENE PER FARE DITO MEDIO A TUTTE LE PROBLEMATICHE CHE STO AFFRONTANDO
			renderTextureCameraCreata = true;
			renderTextureCamera.filterMode = modalitaFiltro;		//Risviluppo a nuovo il filtro dei colori dei pixels

			//DIMENSIONE LATO MAGGIORE IN BASE DIMENSIONE COMPLESSIVA
			if (dimensioneX >= dimensioneY)				//Se la X è maggiore della Y
			{
				// dimensioneMassima is overwritten with the actual longer side, so after
				// initialisation it reports the real size rather than the configured limit.
				dimensioneMassima = dimensioneX;		//Prendi la X sottolineando che è di diverso grado di grandezza
			}
			else										//ALTRIMENTI
			{
				dimensioneMassima = dimensioneY;		//Prendi la Y sottolineando che è di diverso grado di grandezza
			}
		}
		else		//NO, CARICA SOLO LA TEXTURE PRE-ESISTENTE
		{
			//Controllo che la telecamera abbia una render texture assegnata e non nulla.
			if (telecameraCheDisegna.targetTexture == null)
			{
				Debug.LogWarning ("<b> CAMERADRAWTEXTURES riscontra un errore </b>  sull'oggetto <b> " + gameObject.name + " </b> è settato a NON creare a runtime la <b> render texture </b> ma la camera non ha una render texture assegnata.) ");
				return;		//Esco dalla void per evitare errori sul materiale.
			}

			//Se ha una render texture assegnata allora la ricalco come suoi parametri
			renderTextureCameraCreata = renderTextureCameraCreata && telecameraCheDisegna.targetTexture == renderTextureCamera;
			renderTextureCamera = telecameraCheDisegna.targetTexture;


			//SETTA COMPLESSIVA DIMENSIONE MAX	
			//DIMENSIONE LATO MAGGIORE IN BASE DIMENSIONE COMPLESSIVA
			if (renderTextureCamera.width >= renderTextureCamera.height)				//Se la X è maggiore della Y
			{
				dimensioneMassima = renderTextureCamera.width;		//Prendi la X sottolineando che è di diverso grado di grandezza
			}
			else										//ALTRIMENTI
			{
				dimensioneMassima = renderTextureCamera.height;		//Prendi la Y sottolineando che è di diverso grado di grandezza
			}
		}

		#region [CREAZIONE TEXTURE BUFFER DI OUTPUT]
		if (renderTextureOutput != null)
		{
			renderTextureOutput.Release ();
			Destroy (renderTextureOutput);
		}

		//CONTROLLA SE DOBBIAMO SETTARE IL DOUBLE BUFFER
		if (doubleBufferedOutput == true)
		{
			//CREAZIONE DELLA RENDER TEXTURE DI OUTPUT
			renderTextureOutput = new CustomRenderTexture (renderTextureCamera.width, renderTextureCamera.height);		//Crea la render texture di output. Da essa transiterà l'output unificato di MEGADISPLAY
			renderTextureOutput.doubleBuffered = true;		//Setta double buffer
			renderTextureOutput.initializationMaterial = materialeSuCuiDisegnare;
		}
		else		//ALTRIMENTI NO DOUBLE BUFFERED
		{	
			renderTextureOutput = new CustomRenderTexture (renderTextureCamera.width, renderTextureCamera.height);		//Crea la render texture di output. Da essa transiterà l'output unificato di MEGADISPLAY
			renderTextureOutput.doubleBuffered = false;		//Disabilita doppio buffer
			renderTextureOutput.initializationMaterial = materialeSuCuiDisegnare;
		}
		#endregion

		#region [CREAZIONE TEXTURE DERIVATA CONTROLLO COLORE]
		// Integer percentage of each side. For example, 512 at 20% gives 102 (102.4 truncated),
		// and 3 at 20% gives 0, which the checks below raise to 1.
		int larghezzaTextureControllo = (renderTextureCamera.width * risoluzioneControlliPercentuale.x) / 100;
		int altezzaTextureControllo = (renderTextureCamera.height * risoluzioneControlliPercentuale.y) / 100;

		if (larghezzaTextureControllo < 1)
			larghezzaTextureControllo = 1;

		if (altezzaTextureControllo < 1)
			altezzaTextureControllo = 1;

		if (textureControlloColore != null)
			Destroy (textureControlloColore);

		textureControlloColore = new Texture2D (larghezzaTextureControllo, altezzaTextureControllo);
		#endregion

		// The camera and material are assigned only after every texture exists, so a failed early
		// return leaves them on their previous texture.
		telecameraCheDisegna.targetTexture = renderTextureCamera;
		materialeSuCuiDisegnare.mainTexture = renderTextureCamera;
		
		//Modifico le dimensioni del quad se scelto di auto disporlo
		if (autoResize == true)
		{
			ResizeQuadTexture ();
		}

		//Dopo che è completata l'inizializzazione
		inizializzato = true;							//Segnala la texture completamente inizializzata

		eventoInizializzato?.Invoke ();					//Chiama evento inizializzato 
	}

	/// <summary>
	/// The quad's half-width is orthographicSize times aspect, and its height follows the render
	/// texture's ratio. For example, size 5 with aspect 2 on 512x256 gives a scale of 20x10.
	/// Requires quadTela and an initialised renderTextureCamera.
	/// </summary>
	public void ResizeQuadTexture()
	{
		// SETTA DIMENSIONE TEXTURE [Modifica scale di Quad, Se non è Ortho la telecamera crea spazio su certi lati quindi bisogna aggiustare la dimensione del quad]
		float quadWidth = telecameraCheDisegna.orthographicSize * telecameraCheDisegna.aspect;
		float quadHeight = quadWidth / ((float)(renderTextureCamera.width) / (float)(renderTextureCamera.height));		//Calcolo quad height	(Sto utilizzando la render texture della camera in qanto questa deriva dalla camera disegnante correttamente)

		quadTela.localScale = new Vector3 (quadWidth * 2.0f, quadHeight * 2.0f, 1.0f);			//Applico allo scale
	}
	#endregion

	#region [Client]
	
	void Update ()
    {
		if (inizializzato == false)		//Se non è inizializzato
		{
			//Non fare assolutamente nulla
			return;
		}

		// Each colour check below does its own downscale and GPU readback, so this block runs four
		// readbacks in a frame while timeScale is below 1.
		renderTextureOutput.Update (1);		//Aggiorna rendering

		//Cerco di fare controlli colori durante l'update
		if (Time.timeScale < 1.0f)
		{
			PercentualeColore (Color.magenta);
			PercentualeCanaleRGBA ();
			PercentualeNero ();

			CopiaRenderTextureInTextureControllo();
		}
		
    }

	/// <summary>
	/// CalcolaLa percentuale di Colore Disegnata in questo frame da questa Materialee nella Telecamere
	/// </summary>
	/// <param name="colore">Colore di cui controllare la percentuale</param>
	/// <param name="tolleranza">Tolleranza al confronto colore (+- tolleranza/255)</param>
	/// <returns>Ritorna float number intero, che molto molto approx approx è la percentuale </returns>
	/// <param name="ancheAlfa">Se nel controllo anche il canale Alpha deve risultare conteggiato come match nel confronto</param>
	public float PercentualeColore(Color colore, float tolleranza = 0.1f, bool ancheAlfa = false)
	{
		float percentuale = 0.0f;

		//Ottieni Copia di Render Texture nella texture su cui elaborare il controllo del colore
		CopiaRenderTextureInTextureControllo ();

		//Ottieni array dei pixels della texture
		Color32[] arrayPixels = textureControlloColore.GetPixels32 ();

		Color32 coloreRiferimento = colore;		//Colore da cercare, nella stessa scala [0,255] dei pixels

		//Loop nella texture e controlla
		for (int i = 0; i < arrayPixels.Length; i++)		//Scorri i Pixels dell'Array finchè non sono finiti
		{
			// Tolerance is a fraction of 1 turned into a byte offset. For example, 0.1 gives 25,
			// and values above 1 overflow the byte cast.
			byte c = (byte)(tolleranza * 255);	//Setta il byte di tolleranza che serve per effettuare il controllo dei colori, modulo del colore

			Color32 coloreControllato = new Color32 ();

			if (ancheAlfa)
			{
				 coloreControllato = new Color32 
				(
					arrayPixels [i].r,
					arrayPixels [i].g,
					arrayPixels [i].b,
					arrayPixels [i].a
				);
			}
			else
			{
				 coloreControllato = new Color32 
				(
					arrayPixels [i].r,
					arrayPixels [i].g,
					arrayPixels [i].b,
					255
				);
			}
			

			// Bounds are exclusive and computed as int, so with the default tolerance a channel
			// matches only when it lies within 24 of the reference. Alpha is never compared here,
			// so ancheAlfa does not change the result.
			if (coloreControllato.r > (coloreRiferimento.r - c) && coloreControllato.r < (coloreRiferimento.r + c) &&		//Se il colore(pixel) sta tra (Colore - tolleranza) e (Colore + Tolleranza)
				coloreControllato.g > (coloreRiferimento.g - c) && coloreControllato.g < (coloreRiferimento.g + c) &&		
				coloreControllato.b > (coloreRiferimento.b - c) && coloreControllato.b < (coloreRiferimento.b + c))
			{
				percentuale++;				//Segnala uno
			}

		}

		// If the control texture has no pixels this divides by zero and yields NaN. Its size is
		// forced to at least 1x1 at initialisation.
		percentuale = (percentuale / (float)arrayPixels.Length) * 100.0f;		//Calcola la percentuale a vista D'uccio

		return percentuale;
	}

	/// <summary>
	/// Calcola le percentuali dei Canali RGBA
	/// </summary>
	/// <returns></returns>
	public Color PercentualeCanaleRGBA()
	{
		//Ottieni Copia di Render Texture nella texture su cui elaborare il controllo del colore
		CopiaRenderTextureInTextureControllo ();

		//Ottieni array dei pixels della texture
		Color32[] arrayPixels = textureControlloColore.GetPixels32 ();

		float percRosso = 0;
		float percVerde = 0;
		float percBlu = 0;
		float percAlfa = 0;

		//Loop nella texture e controlla
		for (int i = 0; i < arrayPixels.Length; i++)		//Scorri i Pixels dell'Array finchè non sono finiti
		{
			// A channel counts whenever it is above 0, so any non-zero value, however dim, is
			// counted.
			Color32 coloreControllato = new Color32  // Lo recasto in questa variabile
			(
				arrayPixels [i].r,
				arrayPixels [i].g,
				arrayPixels [i].b,
				arrayPixels [i].a
			);

			if (coloreControllato.r > 0)
				percRosso++;

			if (coloreControllato.g > 0)
				percVerde++;
			
			if (coloreControllato.b > 0)
				percBlu++;
			
			if (coloreControllato.a > 0)
				percAlfa++;

		}

		//Calcola la percentuale a vista D'uccio
		percRosso = (percRosso / (float)arrayPixels.Length) * 100.0f;
		percVerde = (percVerde / (float)arrayPixels.Length) * 100.0f;
		percBlu = (percBlu / (float)arrayPixels.Length) * 100.0f;
		percAlfa = (percAlfa / (float)arrayPixels.Length) * 100.0f;

		//Ritorna Array diviso in quattro
		return new Color (percRosso/100.0f, percVerde/100.0f, percBlu/100.0f, percAlfa/100.0f);
	}

	public float PercentualeNero()
	{
		float percentuale = 0.0f;
		
		//Ottieni Copia di Render Texture nella texture su cui elaborare il controllo del colore
		CopiaRenderTextureInTextureControllo ();
    
    	//Ottieni array dei pixels della texture
    	Color32[] arrayPixels = textureControlloColore.GetPixels32 ();
    
    	//Loop nella texture e controlla voxel nero
    	for (int i = 0; i < arrayPixels.Length; i++)		//Scorri i Pixels dell'Array finchè non sono finiti
    	{
    		Color32 coloreControllato = new Color32  // Lo recasto in questa variabile
    		(
    			arrayPixels [i].r,
    			arrayPixels [i].g,
    			arrayPixels [i].b,
    			arrayPixels [i].a
    		);
            		
    		// Only pure black passes, with every channel at 0. Alpha is ignored.
    		if (coloreControllato.r <= 0 &&
    		    coloreControllato.g <= 0  &&
				coloreControllato.b <= 0)
    		{
    		    percentuale++;				//Segnala uno
    		}
    	}
    
    	percentuale = (percentuale / (float)arrayPixels.Length) * 100.0f;		//Calcola la percentuale a vista D'uccio
    
    	return percentuale;
	}

	/// <summary>
	/// The blit downsamples the camera texture to the control size. ReadPixels reads from
	/// RenderTexture.active, so active must be set before reading and cleared before the temporary
	/// texture is released.
	/// </summary>
	public Texture2D CopiaRenderTextureInTextureControllo()
	{
		//Riduci la render texture alla risoluzione della texture di controllo
		RenderTexture textureRidotta = RenderTexture.GetTemporary (textureControlloColore.width, textureControlloColore.height);
		Graphics.Blit (renderTextureCamera, textureRidotta);

		//Leggi la attiva prossima render texture da copiare
		RenderTexture.active = textureRidotta;

		//Leggi sui pixels tutta la render texture
		textureControlloColore.ReadPixels (new Rect (0.0f, 0.0f, textureRidotta.width, textureRidotta.height), 0, 0, false);

		// Apply uploads to the GPU, and GetPixels32 reads the CPU copy, so the readback is already
		// visible without it.
		textureControlloColore.Apply ();

		RenderTexture.active = null;
		RenderTexture.ReleaseTemporary (textureRidotta);

		//return texture di controllo
		return textureControlloColore;
	}

	private float AverageColor(Color32[] pixels)
	{
		float percentuale = 0.0f;
		
    	//Loop nella texture e controlla
    	for (int i = 0; i < pixels.Length; i++)		//Scorri i Pixels dell'Array finchè non sono finiti
    	{
    		Color coloreControllato = new Color  // Lo recasto in questa variabile
    		(
    			pixels [i].r,
    			pixels [i].g,
    			pixels [i].b,
    			pixels [i].a
    		);
            		
    		if (coloreControllato.r <= 0 &&
    		    coloreControllato.g <= 0  &&
				coloreControllato.b <= 0)
    		{
    		    percentuale++;				//Segnala uno
    		}
    	}

		percentuale = (percentuale / (float)(pixels.Length)) * 100.0f;
    
    	return percentuale;
	}

	/// <summary>
	/// Clearing this only stops Update. The textures are kept and are rebuilt by the next
	/// Inizializza.
	/// </summary>
	public void Resetta()
	{
		inizializzato = false;		//Resetta stato di inizializzazione
	}

	private void OnDestroy() 
	{
		//Prima di morire
		if (renderTextureCameraCreata && renderTextureCamera != null)
		{
			renderTextureCamera.Release ();
			Destroy (renderTextureCamera);
		}

		if (renderTextureOutput != null)
		{
			renderTextureOutput.Release ();
			Destroy (renderTextureOutput);
		}

		if (textureControlloColore != null)
			Destroy (textureControlloColore);

		if (tela != null)
			Destroy (tela);

		renderTextureCamera = null;		//Rilascia il riferimento alla render texture della telecamera
	}

	private void Reset() 
	{
		
	}
	#endregion
}
