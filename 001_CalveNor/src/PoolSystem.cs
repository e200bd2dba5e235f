/*
 * Keeps a reusable set of copies of prefab under container, so callers activate and deactivate
 * objects instead of creating and destroying them. Start launches a coroutine that fills
 * oggettiPool one instance per wait, then raises the runtime callback and
 * callbackInizializzazione; lookups made before the fill completes can hit empty slots and return
 * null. Istanzia hands out either the slot index PoolInstantiate supplies or the first inactive
 * entry, growing the array by one when canExpand allows. DisattivaTutti returns every active entry
 * to the pool.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

public partial class PoolSystem : MonoBehaviour
{
	public GameObject prefab;

	/// <summary>
	/// When set, the source prefab is deactivated after the pool is filled.
	/// </summary>
	public bool disattivaPrefab;

	public int numeroOggetti;

	/// <summary>
	/// Deactivates each copy after creation; forced on if a fresh copy comes out inactive.
	/// </summary>
	public bool disattivaOggettiPool;

	public Transform container;

	/// <summary>
	/// Sends a Start message to each new copy, without requiring a receiver.
	/// </summary>
	public bool onStart;

	public bool canExpand;

	public bool inizializzato;

	public float delay;

	/// <summary>
	/// Realtime seconds waited after each copy, spreading creation over frames.
	/// </summary>
	public float tempoYieldCiclo;

	public UnityEvent callbackInizializzazione;

	public GameObject[] oggettiPool;

	private void Start()
	{
		this.Inizializza();
	}

	public void Inizializza(Action callbackInizializzazioneRuntime = null)
	{
		base.StopCoroutine(this.InizializzaCoroutine(callbackInizializzazioneRuntime));
		base.StartCoroutine(this.InizializzaCoroutine(callbackInizializzazioneRuntime));
	}

	private IEnumerator InizializzaCoroutine(Action callbackInizializzazioneRuntime = null)
	{
		Vector3 item = new Vector3(0f, 0f, 0f);
		// The array is reallocated only when it is missing or shorter than numeroOggetti, so a
		// longer existing array keeps its extra entries; a negative count gives an empty array.
		if (oggettiPool == null || oggettiPool.Length < numeroOggetti)
		{
			oggettiPool = new GameObject[Mathf.Max(0, numeroOggetti)];
		}
		// Earlier markers are stripped before the suffix is appended, so repeated runs leave one:
		// "Enemies(Clone)(Pool)" becomes "Enemies(Pool)".
		container.name = container.name.Replace("(Clone)", "");
		container.name = container.name.Replace("(Pool)", "");
		container.name = container.name + "(Pool)";
		for (int i = 0; i < numeroOggetti; i++)
		{
			oggettiPool[i] = UnityEngine.Object.Instantiate<GameObject>(prefab, item, default(Quaternion), container);
			// A copy of an inactive prefab is switched on once, and the pool then switches it and
			// every later copy off, so those entries start inactive and available.
			if (!oggettiPool[i].activeInHierarchy)
			{
				oggettiPool[i].SetActive(true);
				disattivaOggettiPool = true;
			}
			oggettiPool[i].transform.localPosition = item;
			if (disattivaOggettiPool)
			{
				oggettiPool[i].SetActive(false);
			}
			if (onStart)
			{
				oggettiPool[i].SendMessage("Start", SendMessageOptions.DontRequireReceiver);
			}
			yield return new WaitForSecondsRealtime(tempoYieldCiclo);
		}
		// Set before the callbacks run, so they can already use the pool.
		inizializzato = true;
		if (callbackInizializzazioneRuntime != null)
		{
			callbackInizializzazioneRuntime();
		}
		callbackInizializzazione.Invoke();
		if (disattivaPrefab && prefab != null)
		{
			prefab.SetActive(false);
		}
		yield break;
	}

	public GameObject GetItemDisponibile()
	{
		foreach (GameObject gameObject in this.oggettiPool)
		{
			// A null slot means filling has not reached it yet, so the search stops there instead
			// of skipping ahead.
			if (gameObject == null)
			{
				Debug.Log("<color=orange><b>[PoolSystem]</b></color> L'oggeto non è stato istanziato correttamente, assicurati di attendere il completamento del tag callbackInizializzazione");
				return null;
			}
			// Returns the first inactive entry moved to the container's origin; activating it is
			// left to the caller.
			if (!gameObject.activeInHierarchy && gameObject != null)
			{
				gameObject.transform.localPosition = Vector3.zero;
				return gameObject;
			}
		}
		// Growth adds exactly one copy, recovered as the container's last child and appended: a
		// full pool of 20 becomes 21 and returns index 20.
		if (this.canExpand)
		{
			int num = 0;
			UnityEngine.Object.Instantiate<GameObject>(this.prefab, new Vector3(0f, (float)num, 0f), default(Quaternion), this.container);
			GameObject[] array = new GameObject[this.oggettiPool.Length + 1];
			for (int j = 0; j < this.oggettiPool.Length; j++)
			{
				array[j] = this.oggettiPool[j];
			}
			array[this.oggettiPool.Length] = this.container.GetChild(this.container.childCount - 1).gameObject;
			this.oggettiPool = array;
			return this.oggettiPool[this.oggettiPool.Length - 1];
		}
		// Null when every entry is active and growth is off.
		return null;
	}

	public GameObject Istanzia(Vector3 posizione)
	{
		GameObject result = null;
		// A value of -1 selects the normal search; any other value is used directly as an index
		// into oggettiPool, and the current time is recorded.
		int poolInstantiate = PoolSystem.PoolInstantiate.GetPoolInstantiate();
		if (poolInstantiate == -1)
		{
			GameObject itemDisponibile = this.GetItemDisponibile();
			if (itemDisponibile != null)
			{
				// Local position, so posizione is relative to container.
				itemDisponibile.transform.localPosition = posizione;
				itemDisponibile.SetActive(true);
				result = itemDisponibile;
			}
		}
		else
		{
			PoolSystem.PoolInstantiate.poolInstantiateList.Add(Time.time);
			this.oggettiPool[poolInstantiate].transform.localPosition = posizione;
			this.oggettiPool[poolInstantiate].SetActive(true);
			result = this.oggettiPool[poolInstantiate];
		}
		return result;
	}

	public GameObject Istanzia(Vector3 posizione, Vector3 rotazioneLocale)
	{
		GameObject result = null;
		int poolInstantiate = PoolSystem.PoolInstantiate.GetPoolInstantiate();
		if (poolInstantiate == -1)
		{
			GameObject itemDisponibile = this.GetItemDisponibile();
			if (itemDisponibile != null)
			{
				// This overload places the object in world space but rotates it in local space.
				itemDisponibile.transform.position = posizione;
				itemDisponibile.transform.localEulerAngles = rotazioneLocale;
				itemDisponibile.SetActive(true);
				result = itemDisponibile;
			}
		}
		else
		{
			PoolSystem.PoolInstantiate.poolInstantiateList.Add(Time.time);
			this.oggettiPool[poolInstantiate].transform.position = posizione;
			this.oggettiPool[poolInstantiate].transform.localEulerAngles = rotazioneLocale;
			this.oggettiPool[poolInstantiate].SetActive(true);
			result = this.oggettiPool[poolInstantiate];
		}
		return result;
	}

	/// <summary>
	/// English-named aliases that forward unchanged.
	/// </summary>
	public GameObject Instantiate(Vector3 posizione)
	{
		return this.Istanzia(posizione);
	}

	public GameObject Instantiate(Vector3 posizione, Vector3 rotazioneLocale)
	{
		return this.Istanzia(posizione, rotazioneLocale);
	}

	public void DisattivaTutti()
	{
		// Only active entries are touched; null slots from an unfinished fill are skipped.
		foreach (GameObject gameObject in this.oggettiPool)
		{
			if (gameObject != null && gameObject.activeInHierarchy)
			{
				gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Editor defaults: the pool copies its own GameObject under its own transform, with 20 entries
	/// and growth allowed.
	/// </summary>
	private void Reset()
	{
		this.prefab = (this.prefab ?? base.gameObject);
		this.container = (this.container ?? base.transform);
		this.numeroOggetti = 20;
		this.canExpand = true;
		this.delay = 0.02f;
	}
}
