using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The mini-games' scenes, as the engine would create them from their scene files, which are not
/// written here. Each file of this folder builds one game's objects and registers its builder
/// under the controller's class name, and under the build index GameInformation gives the game
/// where Controller.Gioco names it. A scene is built under one root, inactive, then turned on, so
/// every Awake sees its fields set. The art is blank placeholders.
/// </summary>
public static partial class ScenaGioco
{
	// Being there, it makes every Registra initializer run before RegistraTutte returns, not at a field's first use.
	static ScenaGioco()
	{
	}

	/// <summary>Every builder of this folder is registered by the time this returns.</summary>
	public static void RegistraTutte()
	{
	}

	static bool Registra(string nome, int indiceBuild, Action crea)
	{
		SceneManager.Register(nome, indiceBuild, crea);
		return true;
	}

	static GameObject Radice(string nome)
	{
		var radice = new GameObject(nome);
		radice.SetActive(false);
		return radice;
	}

	/// <summary>The camera tagged MainCamera, looking at the table from in front of it.</summary>
	static Camera Telecamera(GameObject radice, float dimensioneOrtografica)
	{
		Camera telecamera = Oggetto(radice, "Main Camera", new Vector3(0, 0, -10)).AddComponent<Camera>();
		telecamera.gameObject.tag = "MainCamera";
		telecamera.orthographicSize = dimensioneOrtografica;
		return telecamera;
	}

	static GameObject Oggetto(GameObject padre, string nome, Vector3 posizione)
	{
		var oggetto = new GameObject(nome);
		oggetto.transform.SetParent(padre.transform, false);
		oggetto.transform.position = posizione;
		return oggetto;
	}

	/// <summary>A part with a blank sprite, at that local point of its parent.</summary>
	static Transform Parte(GameObject padre, string nome, Vector3 posizioneLocale)
	{
		GameObject parte = new GameObject(nome);
		parte.transform.SetParent(padre.transform, false);
		parte.transform.localPosition = posizioneLocale;
		parte.AddComponent<SpriteRenderer>();
		return parte.transform;
	}

	/// <summary>A wall: a solid box without a body, of that size centred there.</summary>
	static BoxCollider2D Bordo(GameObject radice, string nome, Vector2 centro, Vector2 dimensione)
	{
		BoxCollider2D bordo = Oggetto(radice, nome, centro).AddComponent<BoxCollider2D>();
		bordo.size = dimensione;
		return bordo;
	}

	static AudioClip Suono(string nome) => AudioClip.Create(nome, 22050, 1, 44100, false);

	/// <summary>
	/// A joystick of the UI over a band of the screen as wide as the screen and as tall as asked,
	/// centred at the screen point given, its knob reaching that many pixels: the EventSystem hands
	/// it the fingers that go down there.
	/// </summary>
	static JoystickMobile JoystickSchermo(GameObject padre, Canvas canvas, string nome, Vector2 centro, float altezza, float portata)
	{
		GameObject oggetto = BootScene.Figlio(padre, nome);
		var area = (RectTransform)oggetto.transform;
		area.position = centro;
		area.sizeDelta = new Vector2(Screen.width, altezza);
		JoystickMobile joystick = oggetto.AddComponent<JoystickMobile>();
		joystick.canvas = canvas;
		joystick.triggerJoystick = BootScene.Figlio(oggetto, "Trigger");
		joystick.graficaJoystick = BootScene.Figlio(oggetto, "Grafica");
		joystick.limitatoreDistanzaMassima = (RectTransform)BootScene.Figlio(oggetto, "Limitatore").transform;
		joystick.manopola = (RectTransform)BootScene.Figlio(oggetto, "Manopola").transform;
		joystick.distanzaMassima = portata;
		joystick.deadzone = 0.1f;
		joystick.velocitaLerp = 10;
		joystick.curvaSensibilita = AnimationCurve.Linear(0, 1, 1, 1);
		return joystick;
	}

	/// <summary>The same over a band centred at world height y of the camera's view, its height and reach in world units.</summary>
	static JoystickMobile JoystickSchermo(Canvas canvas, Camera telecamera, Giocatore giocatore, float y, float altezza, float portata)
	{
		float pixelPerUnita = Screen.height / (2 * telecamera.orthographicSize);
		Vector3 centro = telecamera.WorldToScreenPoint(new Vector3(0, y));
		return JoystickSchermo(canvas.gameObject, canvas, "Joystick" + giocatore, centro, altezza * pixelPerUnita, portata * pixelPerUnita);
	}

	static PoolSystem Pool(GameObject radice, string nome, GameObject prefab, int numeroOggetti) => Pool<PoolSystem>(radice, nome, prefab, numeroOggetti);

	/// <summary>A pool with its own object as container, filled with copies of the template.</summary>
	static T Pool<T>(GameObject radice, string nome, GameObject prefab, int numeroOggetti) where T : PoolSystem
	{
		T pool = Oggetto(radice, nome, Vector3.zero).AddComponent<T>();
		pool.prefab = prefab;
		pool.container = pool.transform;
		pool.numeroOggetti = numeroOggetti;
		pool.canExpand = true;
		return pool;
	}
}
