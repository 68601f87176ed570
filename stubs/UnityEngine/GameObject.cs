// Stands in for UnityEngine.GameObject: components, activation (with Awake/OnEnable/OnDisable), tags, Find.
using System;
using System.Collections.Generic;
using StandIn;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal RectTransform rectTransform;
		internal Scene sceneValue;
		internal bool isAsset;        // a prefab or loaded asset: outside every scene, no life cycle
		internal bool isPlaceholder;  // made up by the stand-in: supplies engine components and children on demand
		bool active = true;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, false) { }
		public GameObject(string name, params Type[] components) : this(name, false)
		{
			foreach (Type t in components) AddComponent(t);
		}

		internal GameObject(string name, bool asAsset)
		{
			this.name = name;
			isAsset = asAsset;
			// Every object gets a RectTransform here, whereas Unity gives a plain GameObject a
			// Transform.
			rectTransform = new RectTransform();
			rectTransform.go = this;
			this.components.Add(rectTransform);
			if (!asAsset)
			{
				sceneValue = Runtime.SceneForNewObjects;
				Runtime.objects.Add(this);
			}
		}

		public Transform transform { get { return rectTransform; } }
		public Scene scene { get { return sceneValue; } }
		public GameObject gameObject { get { return this; } }
		/// <summary>
		/// Any string is accepted as a tag; Unity throws when the tag is not defined in the
		/// project.
		/// </summary>
		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get
			{
				if (destroyed || !active) return false;
				Transform p = rectTransform.parent;
				return p == null ? true : p.gameObject.activeInHierarchy;
			}
		}

		public bool CompareTag(string tag) { return this.tag == tag; }

		public void SetActive(bool value)
		{
			if (destroyed || value == active) return;
			bool before = activeInHierarchy;
			active = value;
			bool after = activeInHierarchy;
			if (isAsset || before == after) return;
			if (after) Runtime.Activate(this); else Runtime.Deactivate(this);
		}

		// ---- components
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = AddComponentRaw(type);
			if (!isAsset && !Runtime.SuppressWake && activeInHierarchy) Runtime.Wake(c);
			return c;
		}

		internal Component AddComponentRaw(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			Runtime.Register(c);
			return c;
		}

		internal void SetActiveRaw(bool value) { active = value; }

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c)) return c;
			// A placeholder adds a missing engine component on demand, whereas Unity returns null.
			if (isPlaceholder && Runtime.IsEngineType(type) && !type.IsAbstract && !type.IsInterface && typeof(Component).IsAssignableFrom(type))
				return AddComponent(type);
			return null;
		}
		public Component GetComponent(string type)
		{
			foreach (Component c in components)
				if (c.GetType().Name == type || c.GetType().FullName == type) return c;
			return null;
		}
		public T[] GetComponents<T>() { return Array.ConvertAll(GetComponents(typeof(T)), c => (T)(object)c); }
		public Component[] GetComponents(Type type)
		{
			List<Component> list = new List<Component>();
			foreach (Component c in components) if (type.IsInstanceOfType(c)) list.Add(c);
			return list.ToArray();
		}

		public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T), false); }
		public T GetComponentInChildren<T>(bool includeInactive) { return (T)(object)GetComponentInChildren(typeof(T), includeInactive); }
		public Component GetComponentInChildren(Type type) { return GetComponentInChildren(type, false); }
		public Component GetComponentInChildren(Type type, bool includeInactive)
		{
			foreach (Component c in InChildren(type, includeInactive)) return c;
			if (isPlaceholder) return GetComponent(type);
			return null;
		}
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			foreach (Component c in InChildren(typeof(T), includeInactive)) list.Add((T)(object)c);
			return list.ToArray();
		}
		public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
		{
			return new List<Component>(InChildren(type, includeInactive)).ToArray();
		}
		internal IEnumerable<Component> InChildren(Type type, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy) yield break;
			foreach (Component c in components.ToArray()) if (type.IsInstanceOfType(c)) yield return c;
			foreach (Transform child in rectTransform.children.ToArray())
				foreach (Component c in child.gameObject.InChildren(type, includeInactive)) yield return c;
		}

		public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }
		public Component GetComponentInParent(Type type)
		{
			for (Transform t = rectTransform; t != null; t = t.parent)
			{
				if (!t.gameObject.activeInHierarchy) continue;
				foreach (Component c in t.gameObject.components) if (type.IsInstanceOfType(c)) return c;
			}
			return null;
		}
		// ---- finding
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Runtime.objects.ToArray())
				if (go.activeInHierarchy && Runtime.MatchesPath(go, name)) return go;
			return null;
		}
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		/// <summary>
		/// An undefined tag simply matches nothing here; Unity throws for a tag that is not
		/// defined.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in Runtime.objects.ToArray())
				if (go.activeInHierarchy && go.tag == tag) return go;
			return null;
		}
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in Runtime.objects.ToArray())
				if (go.activeInHierarchy && go.tag == tag) list.Add(go);
			return list.ToArray();
		}

		internal void SetSceneTree(Scene s)
		{
			sceneValue = s;
			foreach (Transform child in rectTransform.children) child.gameObject.SetSceneTree(s);
		}
	}
}
