/*
 * Runs a cannon turret that switches on and fires one projectile after a delay. Inizializza resets
 * the state, loads the countdown from sogliaSparo and calls Accendi. Accendi's coroutine sets
 * isAcceso before its first yield, so the turret is already on when Inizializza returns. Update
 * then counts the timer down each frame and calls Spara when it reaches zero. The timer ends below
 * zero, so no second shot follows, and Spegni cancels a pending shot by setting the timer to -1.
 */
using System.Collections;
using UnityEngine;

public class TorrettaCannone : MonoBehaviour
{
	private bool IsPlaying()
	{
		return this.isAcceso;
	}

	/// <summary>
	/// The controller has placed and turned the cannon by its type: it comes on and fires once
	/// sogliaSparo has passed.
	/// </summary>
	public void Inizializza(ControllerRobotArena controller, TorrettaLaser.TipoLaser tipoLaser)
	{
		base.StopAllCoroutines();
		this.controller = controller;
		this.isAcceso = false;
		this.isAnimando = false;
		// Example: with sogliaSparo 2 the shot comes about two seconds after Inizializza; 0 fires
		// on the first Update, and a negative value never fires.
		this.timerSparo = this.sogliaSparo;
		this.Accendi();
	}

	private void Update()
	{
		bool flag = this.IsPlaying();
		if (flag && this.timerSparo >= 0f)
		{
			this.timerSparo -= Time.deltaTime;
			bool flag2 = this.timerSparo <= 0f;
			if (flag2)
			{
				this.Spara();
			}
		}
	}

	public void Accendi()
	{
		bool isAcceso = this.isAcceso;
		if (!isAcceso)
		{
			base.StartCoroutine(this.AccendiCoroutine());
		}
	}

	private IEnumerator AccendiCoroutine()
	{
		bool flag = this.isAcceso;
		if (flag)
		{
			yield break;
		}
		else
		{
			// Zeroes the local X and Z of the mesh but keeps its height.
			this.mesh.localPosition = new Vector3(0f, this.mesh.localPosition.y, 0f);
			bool flag2 = this.squash != null;
			if (flag2)
			{
				this.squash.StartSquash(Vector3.up, SquashStretch.Curva.Up);
			}
			bool flag3 = this.suonoCannone != null;
			if (flag3)
			{
				this.controller.playSound(this.suonoCannone, 1f, false, 1f);
			}
			// Turning sparatore off and then on again makes Unity disable and re-enable it, so its
			// components restart even if it was already active.
			this.sparatore.SetActive(false);
			this.sparatore.SetActive(true);
			this.isAcceso = true;
			yield return null;
		}
		yield break;
	}

	public void Spegni()
	{
		bool flag = this.isAcceso && !this.isAnimando;
		if (flag)
		{
			base.StartCoroutine(this.SpegniCoroutine());
		}
	}

	private IEnumerator SpegniCoroutine()
	{
		this.isAnimando = true;
		this.timerSparo = -1f;
		this.isAcceso = false;
		bool flag = this.squash != null;
		if (flag)
		{
			this.squash.StartSquash(Vector3.up, SquashStretch.Curva.Down);
		}
		bool flag2 = this.suonoCannone != null;
		if (flag2)
		{
			this.controller.playSound(this.suonoCannone, 1f, false, 1f);
		}
		this.sparatore.SetActive(false);
		this.isAnimando = false;
		yield return null;
		yield break;
	}

	public void Spara()
	{
		bool flag = this.prefabProiettile != null;
		if (flag)
		{
			// The projectile is spawned at the muzzle's position and rotation under the
			// controller's proiettili container. Spara does not check isAcceso, so a direct call
			// fires even while the cannon is off.
			Transform transform = Instantiate<GameObject>(this.prefabProiettile, this.boccaCannone.position, this.boccaCannone.rotation, this.controller.proiettili).transform;
			transform.GetComponent<ProiettileTorrettaCannone>().Inizializza(controller, Vector3.forward);
		}
	}

	public float sogliaSparo;

	private float timerSparo;

	private bool isAcceso;

	private bool isAnimando;

	public ControllerRobotArena controller;

	public Transform mesh;

	/// <summary>
	/// The firing part, on while the cannon is on.
	/// </summary>
	public GameObject sparatore;

	public GameObject prefabProiettile;

	public SquashStretch squash;

	public Transform boccaCannone;

	public AudioClip suonoCannone;

	[SerializeField]
	private bool inspector_bottone_8;

	public enum TipoCannone
	{
		FissoAlto,
		FissoBasso,
		MobileAlto,
		MobileBasso,
		OscillanteAlto,
		OscillanteBasso
	}
}
