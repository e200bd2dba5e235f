/*
 * Spawns particle effects from the pool of a scene-wide manager. The three explosion methods share
 * one path. Each takes pooled item 0 at the given place and reaches it through its AudioSource. It
 * then recolours the particle system and its renderer's shared material and scales start size and
 * lifetime by dimensione. Last, it sets the sorting order of every child renderer. Avversario
 * impacts are red. Normale impacts use coloreNero, or in Esplosione the given colour. Any other
 * type spawns nothing.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class VFXManager : Singleton<VFXManager>
{
	public enum PianoImpatto
	{
		FrontView,
		TopView
	}

	public PoolSystem pool;

	/// <summary>
	/// The colour of Normale impacts in the front and top view explosions.
	/// </summary>
	public Color coloreNero;

	/// <summary>
	/// The effect from the pool at that place and turn; the pool holds one effect, whatever the
	/// name asked for. Nothing without a manager in the scene.
	/// </summary>
	public static void SpawnVFX(string nome, Vector3 posizione, Quaternion rotazione)
	{
		if (VFXManager.instance != null)
		{
			VFXManager.instance.pool.Istanzia(0, posizione, rotazione);
		}
	}

	public void ResettaEsplosioni()
	{
		// Destroy takes effect at the end of the frame, so childCount holds while the loop runs
		// and each child is reached.
		for (int i = 0; i < this.pool.transform.childCount; i++)
		{
			UnityEngine.Object.Destroy(this.pool.transform.GetChild(i).gameObject);
		}
	}

	public void EsplosioneFrontView(TipoImpatto tipo, Vector3 posizione, float dimensione = 1f, int orderLayer = 100)
	{
		TipoImpatto tipoImpatto = tipo;
		if (tipoImpatto != TipoImpatto.Normale)
		{
			if (tipoImpatto != TipoImpatto.Avversario)
			{
				return;
			}
			// The effect is found through its AudioSource, so the pooled object must carry one
			// beside its ParticleSystem and ParticleSystemRenderer.
			AudioSource component = this.pool.Istanzia(0, posizione, Quaternion.identity).GetComponent<AudioSource>();
			// MainModule is a struct but works as a handle on the system, so setting its fields
			// changes the particle system without writing it back.
			ParticleSystem.MainModule main = component.GetComponent<ParticleSystem>().main;
			main.startColor = Color.red;
			// sharedMaterial is the asset shared by every renderer that uses it, so this colour
			// also reaches other effects drawn with that material.
			component.GetComponent<ParticleSystemRenderer>().sharedMaterial.color = Color.red;
			// Size and lifetime are scaled by the same factor: dimensione 2 turns a 1-unit,
			// 1-second start into 2 units lasting 2 seconds.
			main.startSizeMultiplier *= dimensione;
			main.startLifetimeMultiplier *= dimensione;
			Renderer[] componentsInChildren = component.GetComponentsInChildren<Renderer>();
			for (int i = 0; i < componentsInChildren.Length; i++)
			{
				// A higher orderLayer, 100 by default here, draws the effect over sprites with
				// lower orders in the same sorting layer.
				componentsInChildren[i].sortingOrder = orderLayer;
			}
			return;
		}
		else
		{
			AudioSource component2 = this.pool.Istanzia(0, posizione, Quaternion.identity).GetComponent<AudioSource>();
			ParticleSystem.MainModule main2 = component2.GetComponent<ParticleSystem>().main;
			main2.startColor = this.coloreNero;
			component2.GetComponent<ParticleSystemRenderer>().sharedMaterial.color = this.coloreNero;
			main2.startSizeMultiplier *= dimensione;
			main2.startLifetimeMultiplier *= dimensione;
			Renderer[] componentsInChildren2 = component2.GetComponentsInChildren<Renderer>();
			for (int j = 0; j < componentsInChildren2.Length; j++)
			{
				componentsInChildren2[j].sortingOrder = orderLayer;
			}
			return;
		}
	}

	/// <summary>
	/// Works like EsplosioneFrontView; both spawn with no rotation.
	/// </summary>
	public void EsplosioneTopView(TipoImpatto tipo, Vector3 posizione, float dimensione = 1f, int orderLayer = 100)
	{
		TipoImpatto tipoImpatto = tipo;
		if (tipoImpatto != TipoImpatto.Normale)
		{
			if (tipoImpatto != TipoImpatto.Avversario)
			{
				return;
			}
			AudioSource component = this.pool.Istanzia(0, posizione, Quaternion.identity).GetComponent<AudioSource>();
			ParticleSystem.MainModule main = component.GetComponent<ParticleSystem>().main;
			main.startColor = Color.red;
			component.GetComponent<ParticleSystemRenderer>().sharedMaterial.color = Color.red;
			main.startSizeMultiplier *= dimensione;
			main.startLifetimeMultiplier *= dimensione;
			Renderer[] componentsInChildren = component.GetComponentsInChildren<Renderer>();
			for (int i = 0; i < componentsInChildren.Length; i++)
			{
				componentsInChildren[i].sortingOrder = orderLayer;
			}
			return;
		}
		else
		{
			AudioSource component2 = this.pool.Istanzia(0, posizione, Quaternion.identity).GetComponent<AudioSource>();
			ParticleSystem.MainModule main2 = component2.GetComponent<ParticleSystem>().main;
			main2.startColor = this.coloreNero;
			component2.GetComponent<ParticleSystemRenderer>().sharedMaterial.color = this.coloreNero;
			main2.startSizeMultiplier *= dimensione;
			main2.startLifetimeMultiplier *= dimensione;
			Renderer[] componentsInChildren2 = component2.GetComponentsInChildren<Renderer>();
			for (int j = 0; j < componentsInChildren2.Length; j++)
			{
				componentsInChildren2[j].sortingOrder = orderLayer;
			}
			return;
		}
	}

	public void Esplosione(TipoImpatto tipo, Vector3 posizione, Vector3 asseUp, Vector3 asseForward, Color colore, float dimensione = 1f, int orderLayer = 10)
	{
		// The effect is turned to face asseForward, with asseUp as its up.
		Quaternion rotation = Quaternion.LookRotation(asseForward, asseUp);
		TipoImpatto tipoImpatto = tipo;
		if (tipoImpatto != TipoImpatto.Normale)
		{
			if (tipoImpatto != TipoImpatto.Avversario)
			{
				return;
			}
			AudioSource component = this.pool.Istanzia(0, posizione, rotation).GetComponent<AudioSource>();
			ParticleSystem.MainModule main = component.GetComponent<ParticleSystem>().main;
			main.startColor = Color.red;
			component.GetComponent<ParticleSystemRenderer>().sharedMaterial.color = Color.red;
			main.startSizeMultiplier *= dimensione;
			main.startLifetimeMultiplier *= dimensione;
			Renderer[] componentsInChildren = component.GetComponentsInChildren<Renderer>();
			for (int i = 0; i < componentsInChildren.Length; i++)
			{
				componentsInChildren[i].sortingOrder = orderLayer;
			}
			return;
		}
		else
		{
			AudioSource component2 = this.pool.Istanzia(0, posizione, rotation).GetComponent<AudioSource>();
			ParticleSystem.MainModule main2 = component2.GetComponent<ParticleSystem>().main;
			// Only this Normale branch takes the caller's colour; Avversario stays red.
			main2.startColor = colore;
			component2.GetComponent<ParticleSystemRenderer>().sharedMaterial.color = colore;
			main2.startSizeMultiplier *= dimensione;
			main2.startLifetimeMultiplier *= dimensione;
			Renderer[] componentsInChildren2 = component2.GetComponentsInChildren<Renderer>();
			for (int j = 0; j < componentsInChildren2.Length; j++)
			{
				componentsInChildren2[j].sortingOrder = orderLayer;
			}
			return;
		}
	}

	public void ImpattoScenaPerformance()
	{
		// The controller's forward fills asseUp and its up fills asseForward, so the effect faces
		// along the level controller's up axis. It spawns white, at size 1 and order 10, at the
		// world origin.
		this.Esplosione(TipoImpatto.Normale, global::UnityEngine.Vector3.zero, GameManager.instance.livelloCorrente.controllerLivello.transform.forward, GameManager.instance.livelloCorrente.controllerLivello.transform.up, global::UnityEngine.Color.white, 1f, 10);
	}
}
