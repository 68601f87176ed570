// Stands in for scene-file deserialization: after a scene builder runs, each still-null serialized reference of a new component gets a component of the scene, a blank placeholder object, or a new plain instance.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

namespace StandIn
{
	internal static class SceneFill
	{
		const int MaxDepth = 7;

		/// <summary>Fills the serialized fields of the components made by a scene builder (and of the placeholders the fill makes).</summary>
		internal static void Fill(List<Component> built, Scene scene)
		{
			// The components the scene holds: what the builder made, before any placeholder is made up.
			List<Component> held = new List<Component>();
			foreach (GameObject go in Runtime.objects)
				if (!go.destroyed && go.scene.handle == scene.handle) held.AddRange(go.components);
			Dictionary<Component, int> generation = new Dictionary<Component, int>();
			for (int i = 0; i < built.Count; i++)
			{
				Component c = built[i];
				int gen;
				generation.TryGetValue(c, out gen);
				if (c.destroyed || c is Transform || gen > 2) continue;
				int before = built.Count;
				FillObject(c, held, 0, new HashSet<object>());
				for (int j = before; j < built.Count; j++) generation[built[j]] = gen + 1;
			}
		}

		internal static bool IsSerialized(FieldInfo f)
		{
			if (f.IsStatic || f.IsInitOnly || f.IsLiteral || ((int)f.Attributes & 0x80) != 0 /* [NonSerialized] */) return false;
			return f.IsPublic || f.IsDefined(typeof(SerializeField), true);
		}

		static void FillObject(object target, List<Component> held, int depth, HashSet<object> seen)
		{
			if (depth > MaxDepth || !seen.Add(target)) return;
			for (Type t = target.GetType(); t != null && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				{
					if (!IsSerialized(f)) continue;
					object value = f.GetValue(target);
					if (ReferenceEquals(value, null))
					{
						object made = Make(f.FieldType, f.Name, held, depth, seen);
						if (made != null) f.SetValue(target, made);
					}
					else if (!(value is Object))
					{
						FillInside(value, f.FieldType, f.Name, held, depth, seen);
					}
				}
			}
		}

		static void FillInside(object value, Type type, string name, List<Component> held, int depth, HashSet<object> seen)
		{
			if (value is Array)
			{
				Array a = (Array)value;
				Type et = type.IsArray ? type.GetElementType() : value.GetType().GetElementType();
				if (a.Rank != 1) return;
				for (int i = 0; i < a.Length; i++)
				{
					object e = a.GetValue(i);
					if (e == null) { object m = Make(et, name, held, depth, seen); if (m != null) a.SetValue(m, i); }
					else FillInside(e, et, name, held, depth, seen);
				}
			}
			else if (IsList(value.GetType()))
			{
				IList l = (IList)value;
				Type et = value.GetType().GetGenericArguments()[0];
				for (int i = 0; i < l.Count; i++)
				{
					object e = l[i];
					if (e == null) { object m = Make(et, name, held, depth, seen); if (m != null) l[i] = m; }
					else FillInside(e, et, name, held, depth, seen);
				}
			}
			else if (IsPlainSerializable(value.GetType()) && !value.GetType().IsValueType)
			{
				FillObject(value, held, depth + 1, seen);
			}
		}

		static bool IsList(Type t) { return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>); }

		internal static bool IsPlainSerializable(Type t)
		{
			return t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(t) && !t.IsPrimitive && !t.IsEnum
				&& t != typeof(string) && !typeof(Delegate).IsAssignableFrom(t) && !t.IsGenericType && !t.IsArray && t.Namespace != "System" && !t.IsAbstract;
		}

		static object Make(Type t, string name, List<Component> held, int depth, HashSet<object> seen)
		{
			if (t.IsArray) return t.GetArrayRank() == 1 ? Array.CreateInstance(t.GetElementType(), 0) : null;
			if (IsList(t)) return Activator.CreateInstance(t);
			if (typeof(Component).IsAssignableFrom(t))
			{
				// A project component is the one the scene holds; an engine component (Text, Image, Transform ...)
				// gets a placeholder of its own, as each such field points at its own object in a scene file.
				if (!Runtime.IsEngineType(t))
				{
					foreach (Component c in held) if (!c.destroyed && t.IsInstanceOfType(c)) return c;
					return null;
				}
				if (t.IsAbstract) return null;
				GameObject go = new GameObject(name);
				go.isPlaceholder = true;
				return go.GetComponent(t);
			}
			if (t == typeof(GameObject))
			{
				GameObject go = new GameObject(name);
				go.isPlaceholder = true;
				return go;
			}
			if (typeof(Object).IsAssignableFrom(t))
			{
				if (!Runtime.IsEngineType(t) || t.IsAbstract || t == typeof(Object)) return null;
				return Placeholder.Make(t, name);
			}
			if (IsPlainSerializable(t) && t.IsClass && t.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null) != null)
			{
				object o = Activator.CreateInstance(t, true);
				FillObject(o, held, depth + 1, seen);
				return o;
			}
			return null;
		}
	}

	/// <summary>Blank placeholder assets (sprites, textures, clips ...) named after what asked for them.</summary>
	internal static class Placeholder
	{
		internal static Object Make(Type t, string name)
		{
			if (t == typeof(GameObject))
			{
				GameObject go = new GameObject(name, true);
				go.isPlaceholder = true;
				return go;
			}
			if (t.IsAbstract || t.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null) == null) return null;
			Object o = (Object)Activator.CreateInstance(t, true);
			o.name = name;
			return o;
		}
	}
}
