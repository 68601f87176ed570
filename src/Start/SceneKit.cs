/*
 * What the scene builders share: named GameObjects with their components and children, made the
 * way a scene file lays them out (each UI object under a canvas, popups closed at start).
 */
using System;
using System.Collections.Generic;
using StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class SceneKit
{
	// The objects the builder of the scene being loaded made; every other root of a fresh scene
	// came from the reference fill.
	private static readonly HashSet<GameObject> built = new HashSet<GameObject>();
	private static bool listening;

	/// <summary>Registers a scene builder, and once the layout pass that runs after each load.</summary>
	public static void Register(string sceneName, Action build)
	{
		if (!listening)
		{
			listening = true;
			SceneManager.sceneLoaded += OnSceneLoaded;
		}
		Player.RegisterScene(sceneName, () =>
		{
			built.Clear();
			build();
		});
	}

	/// <summary>
	/// In a scene file every UI object sits under a canvas and a popup is closed until the code
	/// opens it. The objects the reference fill made for the scene's fields are laid out so: each
	/// gets a canvas of its own as parent (the code toggles screens with their parents), and the
	/// popups among them start closed.
	/// </summary>
	private static void OnSceneLoaded(Scene scene, LoadSceneMode mode)
	{
		foreach (GameObject go in UnityEngine.Object.FindObjectsOfType<GameObject>())
		{
			if (go.transform.parent != null || built.Contains(go) || go.scene.name != scene.name)
				continue;
			GameObject canvas = new GameObject(go.name + "Canvas");
			canvas.AddComponent<Canvas>();
			go.transform.SetParent(canvas.transform, false);
			if (go.name.IndexOf("popup", StringComparison.OrdinalIgnoreCase) >= 0)
				go.SetActive(false);
		}
		built.Clear();
	}

	/// <summary>A GameObject named name under parent (a root when parent is null).</summary>
	public static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		built.Add(go);
		if (parent != null)
			go.transform.SetParent(parent.transform, false);
		if (!active)
			go.SetActive(false);
		return go;
	}

	/// <summary>A GameObject named name under parent holding a T (engine components are reused).</summary>
	public static T Obj<T>(string name, GameObject parent = null, bool active = true) where T : Component
	{
		return Add<T>(Obj(name, parent, active));
	}

	/// <summary>The T of go, added when go has none.</summary>
	public static T Add<T>(GameObject go) where T : Component
	{
		T c = go.GetComponent<T>();
		if (c == null)
			c = go.AddComponent<T>();
		return c;
	}

	/// <summary>A canvas object: the parent the code toggles with a screen.</summary>
	public static GameObject Canvas(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = Obj(name, parent, active);
		Add<Canvas>(go);
		return go;
	}

	/// <summary>A screen or popup (closed unless active) under a canvas of its own.</summary>
	public static GameObject Screen(string name, GameObject parent = null, bool active = false)
	{
		GameObject canvas = Canvas(name + "Canvas", parent);
		return Obj(name, canvas, active);
	}

	/// <summary>A text object with its first text.</summary>
	public static Text Label(string name, GameObject parent, string text = "")
	{
		Text t = Obj<Text>(name, parent);
		t.text = text;
		return t;
	}

	/// <summary>A text object that shows the localized text of key (UiLocalize).</summary>
	public static UiLocalize Localized(string name, GameObject parent, string key)
	{
		Text t = Label(name, parent);
		UiLocalize l = t.gameObject.AddComponent<UiLocalize>();
		l.key = key;
		return l;
	}

	/// <summary>count objects named prefix + 1.. under parent.</summary>
	public static GameObject[] Many(string prefix, int count, GameObject parent, bool active = true)
	{
		GameObject[] list = new GameObject[count];
		for (int i = 0; i < count; i++)
			list[i] = Obj(prefix + (i + 1), parent, active);
		return list;
	}

	/// <summary>An object with a child 0 holding a ParticleSystem (stars, tickets).</summary>
	public static GameObject WithParticle(string name, GameObject parent, bool active = true)
	{
		GameObject go = Obj(name, parent, active);
		Obj<ParticleSystem>(name + "Particle", go);
		return go;
	}
}
