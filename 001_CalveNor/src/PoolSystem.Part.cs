using System;
using System.Collections.Generic;
using UnityEngine;

public partial class PoolSystem
{
	/// <summary>
	/// Name that tells the pools apart when one callback hears several of them.
	/// </summary>
	public string idPool;

	public GameObject[] ArrayPool
	{
		get
		{
			return this.oggettiPool;
		}
	}

	public int poolSize
	{
		get
		{
			return this.numeroOggetti;
		}
	}

	public int PrendiNumeroMassimoOggetti()
	{
		return this.poolSize;
	}

	/// <summary>
	/// Objects past the new size leave the pool as they are; new slots stay empty.
	/// </summary>
	public void ResizePool(int dimensione)
	{
		Array.Resize<GameObject>(ref this.oggettiPool, dimensione);
		this.numeroOggetti = dimensione;
	}

	/// <summary>
	/// Adds an inactive copy of the given prefab to the end of the pool.
	/// </summary>
	public GameObject InstantiateDisabled(GameObject prefab, Vector3 posizione, Quaternion rotazione)
	{
		GameObject oggetto = UnityEngine.Object.Instantiate<GameObject>(prefab, posizione, rotazione, this.container);
		oggetto.SetActive(false);
		this.ResizePool(this.numeroOggetti + 1);
		this.oggettiPool[this.numeroOggetti - 1] = oggetto;
		return oggetto;
	}

	/// <summary>
	/// The pool holds a single prefab, so its index is always 0.
	/// </summary>
	public GameObject Istanzia(int indicePrefab, Vector3 posizione, Quaternion rotazione)
	{
		return this.Istanzia(posizione, rotazione.eulerAngles);
	}

	public GameObject Genera()
	{
		return this.Istanzia(Vector3.zero);
	}

	public GameObject CreaOggetto()
	{
		return this.Genera();
	}

	public GameObject RecuperaParticella(int indicePrefab)
	{
		return this.Genera();
	}

	public T Get<T, U>(U indicePrefab) where T : Component
	{
		return this.Genera().GetComponent<T>();
	}

	public T GeneraScriptDaPool<T>(Vector3 posizione) where T : Component
	{
		return this.Istanzia(posizione).GetComponent<T>();
	}

	/// <summary>
	/// Returns the piece's first script, for the caller to cast to its own type.
	/// </summary>
	public MonoBehaviour SpawnaObject(Vector3 posizione, Quaternion rotazione)
	{
		return this.Istanzia(0, posizione, rotazione).GetComponent<MonoBehaviour>();
	}

	public MonoBehaviour SpawnaObject(Vector3 posizione)
	{
		return this.SpawnaObject(posizione, Quaternion.identity);
	}

	/// <summary>
	/// Places the piece at posizione with its right side turned toward destinazione.
	/// </summary>
	public GameObject spawn(Vector3 posizione, Transform destinazione)
	{
		GameObject pezzo = this.Istanzia(posizione, Vector3.zero);
		pezzo.transform.right = destinazione.position - posizione;
		return pezzo;
	}

	public void DisattivaTutto()
	{
		this.DisattivaTutti();
	}

	public void SpegneUnaParticella(GameObject oggetto)
	{
		oggetto.SetActive(false);
	}

	public void Reimposta(GameObject oggetto)
	{
		this.SpegneUnaParticella(oggetto);
	}

	/// <summary>
	/// Every piece under the container, active or not, including those a caller puts there.
	/// </summary>
	public List<GameObject> PrendiParticelle()
	{
		List<GameObject> particelle = new List<GameObject>();
		foreach (Transform figlio in this.container)
		{
			particelle.Add(figlio.gameObject);
		}
		return particelle;
	}

	public List<GameObject> pezziInGioco
	{
		get
		{
			return this.PrendiParticelle().FindAll((GameObject pezzo) => pezzo.activeInHierarchy);
		}
	}

	public int attiviInGioco
	{
		get
		{
			return this.pezziInGioco.Count;
		}
	}

	public List<Transform> Posizioni
	{
		get
		{
			return this.pezziInGioco.ConvertAll<Transform>((GameObject pezzo) => pezzo.transform);
		}
	}

	/// <summary>
	/// A slot reserved for the next Istanzia, which reuses it directly instead of searching for a
	/// free copy; poolInstantiateList keeps the times of those reuses.
	/// </summary>
	public static class PoolInstantiate
	{
		public static int slotRiservato = -1;

		public static List<float> poolInstantiateList = new List<float>();

		/// <summary>
		/// -1 when no slot is reserved; a reservation is used once.
		/// </summary>
		public static int GetPoolInstantiate()
		{
			int slot = PoolInstantiate.slotRiservato;
			PoolInstantiate.slotRiservato = -1;
			return slot;
		}
	}
}
