// Stands in for Object.Instantiate's copy: clones a GameObject tree with its components, copying fields shallowly and remapping references inside the tree.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using Object = UnityEngine.Object;

namespace StandIn
{
	/// <summary>
	/// All non-readonly instance fields are copied, private and [NonSerialized] ones too, whereas
	/// Unity's Instantiate copies only serialized fields and leaves the rest as the constructor
	/// sets them.
	/// </summary>
	internal static class Cloner
	{
		internal static Object Instantiate(Object original, Transform parent, bool worldStays, Vector3? position, Quaternion? rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcGo = original as GameObject;
			if (srcGo == null && original is Component) srcGo = ((Component)original).gameObject;
			if (srcGo == null)
			{
				Object copy = (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
				copy.instanceId = new Object().instanceId;
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(new RefEq());
			List<Component> pairs = new List<Component>();
			Runtime.cloning++;
			GameObject root;
			try
			{
				root = CloneTree(srcGo, map, pairs);
				foreach (Component src in pairs) CopyFields(src, (Component)map[src], map);
				root.name = srcGo.name + "(Clone)";
				if (parent != null) root.transform.SetParent(parent, worldStays && !position.HasValue);
				if (position.HasValue) root.transform.position = position.Value;
				if (rotation.HasValue) root.transform.rotation = rotation.Value;
			}
			finally { Runtime.cloning--; }
			Runtime.Activate(root);
			if (original is GameObject) return root;
			return map[original];
		}

		static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map, List<Component> pairs)
		{
			GameObject go = new GameObject(src.name);
			go.tag = src.tag;
			go.layer = src.layer;
			go.isPlaceholder = src.isPlaceholder;
			go.SetActiveRaw(src.activeSelf);
			map[src] = go;
			((RectTransform)go.transform).CopyRectFrom((RectTransform)src.transform);
			map[src.transform] = go.transform;
			foreach (Component c in src.components)
			{
				if (c is Transform) continue;
				Component copy = go.AddComponentRaw(c.GetType());
				map[c] = copy;
				pairs.Add(c);
				if (c is Behaviour) ((Behaviour)copy).enabled = ((Behaviour)c).enabled;
			}
			foreach (Transform child in src.transform.children)
			{
				GameObject cc = CloneTree(child.gameObject, map, pairs);
				cc.transform.parentTransform = go.transform;
				go.transform.children.Add(cc.transform);
			}
			return go;
		}

		static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
		{
			for (Type t = src.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly) continue;
					f.SetValue(dst, Remap(f.GetValue(src), map));
				}
			}
		}

		static int depth;

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value == null) return null;
			Object o = value as Object;
			if (o != null || value is Object)
			{
				Object m;
				return map.TryGetValue((Object)value, out m) ? m : value;
			}
			if (value is UnityEventBase) return ((UnityEventBase)value).CloneEvent();
			Array a = value as Array;
			if (a != null && a.Rank == 1 && !a.GetType().GetElementType().IsPrimitive)
			{
				Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
				return copy;
			}
			Type t = value.GetType();
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList src = (IList)value;
				IList copy = (IList)Activator.CreateInstance(t);
				foreach (object e in src) copy.Add(Remap(e, map));
				return copy;
			}
			// A [Serializable] plain class of the game is serialized by value: the clone gets its own
			// copy (nested at most 10 deep, Unity's serialization depth limit).
			if (t.IsClass && Attribute.IsDefined(t, typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly && depth < 10)
			{
				object copy = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
				depth++;
				try
				{
					for (Type b = t; b != null && b != typeof(object); b = b.BaseType)
						foreach (FieldInfo f in b.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
							f.SetValue(copy, Remap(f.GetValue(value), map));
				}
				finally { depth--; }
				return copy;
			}
			// Primitive arrays and other objects come back as the same instance, so the original
			// and the clone share them; Unity gives the clone its own copy of a serialized
			// primitive array.
			return value;
		}

		sealed class RefEq : IEqualityComparer<Object>
		{
			public bool Equals(Object a, Object b) { return ReferenceEquals(a, b); }
			public int GetHashCode(Object o) { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(o); }
		}
	}
}
