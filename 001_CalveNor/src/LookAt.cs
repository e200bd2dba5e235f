/*
 * Turns the object toward target, using the Vector of asseLocalUp as the up direction, and
 * ExecuteInEditMode makes this run in the editor too. Start looks once, LateUpdate repeats the
 * look each frame unless soloOnStart is set or target is null, and Inizializza swaps the target
 * and looks at once.
 */
using UnityEngine;
[ExecuteInEditMode]
public class LookAt : MonoBehaviour
{
	public bool guardaCamera;

	[Tooltip( "This is the target that will be looked at" )]
	[EnableIf( "guardaCamera", false )]
	public Transform target;
	[HeaderStackable( "Allineamento" )][SerializeField][Space] bool inspector_header_19;
	[Tooltip( "Make LookAt align towards the target in fact aligning also the Z" )]
	public bool allineaAsseTarget;

	[Tooltip( "Allineamento degli assi" )]
	public Asse asseLocalUp;

	[Tooltip( "Fa il look at solamente all'avvio dello script" )]
	public bool soloOnStart;

	[Tooltip( "Inverte l'asse locale scelto. Utile quando l'oggetto da vedere non possiede come asse front (asse con cui punta il target) lo zero" )]
	public bool invertiAsse;

	[Header( "Blocca gli assi" )]
	public bool x;
	public bool y;
	public bool z;

	[Header( "DEV" )]
	public bool eseguiInEditMode;
	private Transform myTrans;

	void Start() {
		PrendiReferences();

		Look();
	}

	void LateUpdate() {
		// This branch calls Transform.LookAt directly, so soloOnStart and the x, y and z flags do
		// not apply here.
		if (guardaCamera) {
			PrendiReferences();

			this.transform.LookAt( target, asseLocalUp.Vector );
		} else if (!soloOnStart && target != null)
			Look();
	}

	public void Look() {
		myTrans.LookAt( target, asseLocalUp.Vector );

		// A true flag keeps that local Euler angle and a false one zeroes it: (30, 120, 5) with
		// only y set becomes (0, 120, 0).
		Vector3 look = myTrans.localEulerAngles;
		if (!x)
			look.x = 0;
		if (!y)
			look.y = 0;
		if (!z)
			look.z = 0;

		myTrans.localEulerAngles = look;
	}

	/// <summary>
	/// Looks at a new target from now on.
	/// </summary>
	public void Inizializza(Transform target) {
		this.target = target;
		PrendiReferences();
		Look();
	}

	private void Reset() {
		asseLocalUp = Asse.Y;

		soloOnStart = false;
		invertiAsse = false;
	}

	private void PrendiReferences() {
		myTrans = transform;
	}
}
