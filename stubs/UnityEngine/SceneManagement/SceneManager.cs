// Stands in for UnityEngine.SceneManagement: SceneManager, Scene, LoadSceneMode. A scene is made by the builder the start registered for its name.
using System;
using System.Collections.Generic;
using StandIn;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single = 0, Additive = 1 }

	public struct Scene
	{
		internal int handle;
		readonly string sceneName;
		readonly int index;

		internal Scene(int handle, string name, int buildIndex) { this.handle = handle; sceneName = name; index = buildIndex; }

		public string name { get { return sceneName; } }
		public int buildIndex { get { return index; } }
	}

	public static class SceneManager
	{
		internal static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		internal static readonly List<string> order = new List<string>();
		static readonly List<KeyValuePair<string, AsyncOperation>> pending = new List<KeyValuePair<string, AsyncOperation>>();
		static int nextHandle = 1;

		public static event Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;

		public static Scene GetActiveScene() { return Runtime.activeScene; }

		public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
		public static void LoadScene(string sceneName, LoadSceneMode mode)
		{
			// The mode is ignored: each load here replaces the scene's root objects and reports
			// Single, unlike Unity, where Additive keeps the scenes already loaded.
			if (Known(sceneName)) pending.Add(new KeyValuePair<string, AsyncOperation>(sceneName, null));
		}
		public static void LoadScene(int sceneBuildIndex)
		{
			if (sceneBuildIndex >= 0 && sceneBuildIndex < order.Count) LoadScene(order[sceneBuildIndex]);
			else Debug.LogError("Cannot load scene: Invalid scene index " + sceneBuildIndex);
		}

		public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
		{
			if (!Known(sceneName)) return null;
			AsyncOperation op = new AsyncOperation();
			pending.Add(new KeyValuePair<string, AsyncOperation>(sceneName, op));
			return op;
		}

		static bool Known(string sceneName)
		{
			if (sceneName != null && builders.ContainsKey(sceneName)) return true;
			Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.\nTo add a scene to the build settings use the menu File->Build Settings...");
			return false;
		}

		internal static void Register(string name, Action build)
		{
			if (!builders.ContainsKey(name)) order.Add(name);
			builders[name] = build;
		}

		/// <summary>Loads the scenes asked for since the last frame (Unity loads them at the next frame).</summary>
		internal static void ProcessPending()
		{
			while (pending.Count > 0)
			{
				KeyValuePair<string, AsyncOperation> p = pending[0];
				if (p.Value != null && !p.Value.allowSceneActivation)
				{
					p.Value.progressValue = 0.9f;
					return;
				}
				pending.RemoveAt(0);
				Load(p.Key);
				if (p.Value != null) p.Value.Complete();
			}
		}

		internal static void ClearPending() { pending.Clear(); }

		/// <summary>Drops the sceneLoaded handlers bound to an object (the game's objects are gone); static ones stay.</summary>
		internal static void ClearInstanceHandlers()
		{
			if (sceneLoaded == null) return;
			foreach (Delegate d in sceneLoaded.GetInvocationList())
				if (d.Target != null) sceneLoaded -= (Events.UnityAction<Scene, LoadSceneMode>)d;
		}

		internal static void Load(string sceneName)
		{
			foreach (GameObject go in Runtime.objects.ToArray())
				if (!go.destroyed && go.scene.handle != Runtime.DontDestroyScene.handle && go.transform.parent == null)
					Runtime.DestroyNow(go);
			Runtime.pendingDestroy.RemoveAll(p => p.Key == null);
			Scene scene = new Scene(nextHandle++, sceneName, order.IndexOf(sceneName));
			Runtime.activeScene = scene;
			Runtime.building = true;
			Runtime.built = new List<Component>();
			try { builders[sceneName](); }
			catch (Exception e) { Runtime.PrintException(e); }
			try { SceneFill.Fill(Runtime.built, scene); }
			catch (Exception e) { Runtime.PrintException(e); }
			Runtime.building = false;
			List<Component> woken = Runtime.built;
			Runtime.built = new List<Component>();
			foreach (Component c in woken)
				if (!c.destroyed && c.gameObject.activeInHierarchy) Runtime.Wake(c);
			if (sceneLoaded != null)
			{
				foreach (Delegate d in sceneLoaded.GetInvocationList())
				{
					try { ((Events.UnityAction<Scene, LoadSceneMode>)d)(scene, LoadSceneMode.Single); }
					catch (Exception e) { Runtime.PrintException(e); }
				}
			}
		}
	}
}
