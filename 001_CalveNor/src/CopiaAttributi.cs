using UnityEngine;
using static MathUnity.Utilities;

public class CopiaAttributi : MonoBehaviour
{
	#region [Variabili & Proprietà]
	[SerializeField][HeaderStackable("Riferimenti")]	//Un Header Stackabile
	private bool inspector_header_12;
	public Transform target;							//L'oggetto da inseguire
	public Vector3 offsetPosizione;						//Offset della posizione rispetto al target
	

	[SerializeField][HeaderStackable("Duplica Parametri", false, 8)][Space(8)]	//Un Header Stackabile
	private bool inspector_header_121;
	public bool posizione;					//Se TRUE copia da target la posizione e la applica all'oggetto
	public bool scala;						//Se TRUE copia da target la scala e la applica all'oggetto
	public bool rotazione;					//Se TRUE copia da target la rotazione e la applica all'oggetto (POTREBBE CREARE BUG SE TARGET HA ROTAZIONE THIST, PER ORA IRRILEVANTE)


	[SerializeField][HeaderStackable("Lerpa Target")]	//Un Header Stackabile
	private bool inspector_header_21;
	public bool lerpaPosizione;						//Se TRUE Anzichè duplicare la posizione del target lerpa smussando l'effetto più figo e realistico (Determina natura camera unity con target per inseguimento)
	public bool lerpaScala;							//Se TRUE Anzichè duplicare la scala del target lerpa smussando l'effetto più figo
	public bool lerpaRotazione;						//Se TRUE Anzichè duplicare la rotazione del target lerpa smussando l'effetto più figo (POTREBBE CREARE BUG SE TARGET HA ROTAZIONE THIST, PER ORA IRRILEVANTE)

	[SerializeField][HeaderStackable("Impostazioni Lerp", false, 8)][EnableIf ("IsLerpAttivo")]	//Un Header Stackabile
	private bool inspector_header_26;
	[EnableIf ("IsLerpAttivo")][Tooltip ("Se TRUE il lerp non risente di Time.timeScale")]
	public bool timeIndipendent;					//Se Time Indipendent non è affetto alla variazione di time.scale necessaria ad esempio nei menu

	[EnableIf ("lerpaPosizione", true)]
	public float velocitaLerpPosizione;				//Velocità del lerp di posizione

	[EnableIf ("lerpaScala", true)]
	public float velocitaLerpScala;					//Velocità del lerp di scala

	[EnableIf ("lerpaRotazione", true)]
	public float velocitaLerpRotazione;				//Velocità del lerp di rotazione

	private Transform myTransform;					//Transform dell'oggetto in cui è questo script
	private float deltaTime;						//Delta time appoggio
	#endregion

	#region [Metodi Relativi alla Classe]
	bool IsLerpAttivo()
	{
		return (lerpaPosizione || lerpaRotazione || lerpaScala);
	}
	#endregion

	#region [Metodi UNITY]
	void Start() 
	{
		myTransform = transform;		//Setta un transform di appoggio a quello dell'oggetto
	}

	/// <summary>
	/// LateUpdate runs after the target has moved in Update, so copying it here avoids a one-frame
	/// lag.
	/// </summary>
	void LateUpdate() 
	{
		//Setta timer da utilizzare
		deltaTime = _deltaTime (timeIndipendent);

		//Check del target, nel caso ne abbia bisogno
		if (target == null)		//Se non c'è assegnato un target
		{
			return;				//Esci dalla LateUpdate per non infastidire
		}

		//10 [Controlli su cosa duplicare e cosa lerpare]
		if (lerpaPosizione == false)			//Se non si richiede di lerpare la posizione
		{
			if (posizione == true)				//Se richiesto di duplicare
			{
				// The offset is added in world space, so it does not turn with the target.
				myTransform.position = target.position + offsetPosizione;		//Duplica la posizione base
			}
		}
		else									//ALTRIMENTI SE PER CASO DOVESSE LERPARE
		{
			// With speed times deltaTime as t, this is exponential smoothing that depends on frame
			// rate. Lerp clamps t at 1, so a large speed snaps to the target.
			myTransform.position = Vector3.Lerp 
			(
				myTransform.position, 
				target.position + offsetPosizione, 
				velocitaLerpPosizione * deltaTime
			);
		}

		//15 [Controlli su cosa duplicare e cosa lerpare  -->  SCALA]
		if (lerpaScala == false)			//Se non si richiede di lerpare la scala
		{
			if (scala == true)				//Se richiesto di duplicare
			{
				// Copies localScale, not lossyScale, so differently scaled parents make the world
				// sizes differ.
				myTransform.localScale = target.localScale;		//Duplica la scala base
			}
		}
		else							//ALTRIMENTI SE PER CASO DOVESSE LERPARE
		{
			myTransform.localScale = Vector3.Lerp
			(
				myTransform.localScale, 
				target.localScale,
				velocitaLerpScala * deltaTime
			);
		}

		//20 [Controlli su cosa duplicare e cosa lerpare  -->  ROTAZIONE]
		if (lerpaRotazione == false)			//Se non si richiede di lerpare la rotazione
		{
			if (rotazione == true)				//Se richiesto di duplicare
			{
				// Uses world rotation, while scale above is local.
				myTransform.rotation = target.rotation;		//Duplica la rotazione base
			}
		}
		else								//ALTRIMENTI SE PER CASO DOVESSE LERPARE
		{
			myTransform.rotation = Quaternion.Lerp
			(
				myTransform.rotation, 
				target.rotation,
				velocitaLerpRotazione * deltaTime
			);
		}
	}
	#endregion
}
