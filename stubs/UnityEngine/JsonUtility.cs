// Stands in for UnityEngine.JsonUtility: public and [SerializeField] fields, nested [Serializable] classes, arrays and lists; parsing is handed to System.Text.Json.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine
{
	public static class JsonUtility
	{
		const int MaxDepth = 10;
		static readonly JsonSerializerOptions stringOptions = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

		public static string ToJson(object obj) { return ToJson(obj, false); }
		public static string ToJson(object obj, bool prettyPrint)
		{
			if (obj == null) return "";
			StringBuilder sb = new StringBuilder();
			WriteObject(sb, obj, 0);
			if (!prettyPrint) return sb.ToString();
			using (JsonDocument doc = JsonDocument.Parse(sb.ToString()))
				return JsonSerializer.Serialize(doc.RootElement, new JsonSerializerOptions { WriteIndented = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping });
		}

		public static T FromJson<T>(string json) { return (T)FromJson(json, typeof(T)); }
		public static object FromJson(string json, Type type)
		{
			if (string.IsNullOrEmpty(json)) return null;
			// Any type with a constructor is created here, a MonoBehaviour included; Unity refuses
			// to create a MonoBehaviour this way and throws an ArgumentException.
			object obj = Activator.CreateInstance(type, true);
			FromJsonOverwrite(json, obj);
			return obj;
		}

		public static void FromJsonOverwrite(string json, object objectToOverwrite)
		{
			if (string.IsNullOrEmpty(json)) return;
			JsonDocument doc;
			try { doc = JsonDocument.Parse(json); }
			catch (JsonException) { throw new ArgumentException("JSON parse error: Invalid value."); }
			using (doc)
			{
				if (doc.RootElement.ValueKind != JsonValueKind.Object) throw new ArgumentException("JSON must represent an object type.");
				ReadInto(doc.RootElement, objectToOverwrite, 0);
			}
		}

		// ---------------------------------------------------------------- which fields
		static IEnumerable<FieldInfo> Fields(Type type)
		{
			List<Type> chain = new List<Type>();
			for (Type t = type; t != null && t != typeof(object) && t != typeof(ValueType); t = t.BaseType) chain.Insert(0, t);
			foreach (Type t in chain)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || ((int)f.Attributes & 0x80) != 0 /* [NonSerialized] */) continue;
					if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) continue;
					if (Supported(f.FieldType)) yield return f;
				}
		}

		static bool IsList(Type t) { return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>); }

		static bool IsComposite(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsArray || t.IsGenericType || t.IsAbstract || t.IsInterface) return false;
			// UnityEngine.Object fields are left out of the JSON here, whereas Unity writes them
			// as an object holding the instance ID.
			if (typeof(Object).IsAssignableFrom(t) || typeof(Delegate).IsAssignableFrom(t)) return false;
			return t.IsDefined(typeof(SerializableAttribute), false) || (t.IsValueType && t.Namespace == "UnityEngine");
		}

		static bool Supported(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && !t.GetElementType().IsArray && !IsList(t.GetElementType()) && Supported(t.GetElementType());
			if (IsList(t)) { Type e = t.GetGenericArguments()[0]; return !e.IsArray && !IsList(e) && Supported(e); }
			return IsComposite(t);
		}

		// ---------------------------------------------------------------- writing
		static void WriteObject(StringBuilder sb, object obj, int depth)
		{
			sb.Append('{');
			bool first = true;
			if (depth <= MaxDepth)
			{
				foreach (FieldInfo f in Fields(obj.GetType()))
				{
					if (!first) sb.Append(',');
					first = false;
					sb.Append(JsonSerializer.Serialize(f.Name, stringOptions)).Append(':');
					WriteValue(sb, f.GetValue(obj), f.FieldType, depth + 1);
				}
			}
			sb.Append('}');
		}

		static void WriteValue(StringBuilder sb, object v, Type t, int depth)
		{
			CultureInfo inv = CultureInfo.InvariantCulture;
			if (t == typeof(string)) { sb.Append(JsonSerializer.Serialize((string)v ?? "", stringOptions)); return; }
			if (t == typeof(bool)) { sb.Append((bool)v ? "true" : "false"); return; }
			if (t == typeof(float) || t == typeof(double))
			{
				double d = t == typeof(float) ? (double)(float)v : (double)v;
				string s = t == typeof(float) ? ((float)v).ToString("R", inv) : d.ToString("R", inv);
				if (s.IndexOfAny(new[] { '.', 'E', 'e', 'N', 'I' }) < 0) s += ".0";
				sb.Append(s);
				return;
			}
			if (t == typeof(char)) { sb.Append(((int)(char)v).ToString(inv)); return; }
			if (t.IsEnum) { sb.Append(Convert.ToInt64(v, inv).ToString(inv)); return; }
			if (t.IsPrimitive) { sb.Append(Convert.ToString(v, inv)); return; }
			if (t.IsArray || IsList(t))
			{
				Type et = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
				sb.Append('[');
				bool first = true;
				if (v != null)
					foreach (object e in (IEnumerable)v)
					{
						if (!first) sb.Append(',');
						first = false;
						WriteValue(sb, e, et, depth);
					}
				sb.Append(']');
				return;
			}
			// A null nested object is written as a default one, as Unity does.
			if (v == null) v = Activator.CreateInstance(t, true);
			WriteObject(sb, v, depth);
		}

		// ---------------------------------------------------------------- reading
		static void ReadInto(JsonElement e, object target, int depth)
		{
			if (depth > MaxDepth) return;
			foreach (FieldInfo f in Fields(target.GetType()))
			{
				JsonElement v;
				if (!e.TryGetProperty(f.Name, out v)) continue;
				object current = f.GetValue(target);
				object value;
				if (Read(v, f.FieldType, current, depth + 1, out value)) f.SetValue(target, value);
			}
		}

		static bool Read(JsonElement v, Type t, object current, int depth, out object value)
		{
			CultureInfo inv = CultureInfo.InvariantCulture;
			value = null;
			if (t == typeof(string))
			{
				if (v.ValueKind == JsonValueKind.String) value = v.GetString();
				else if (v.ValueKind == JsonValueKind.Null) value = "";
				else if (v.ValueKind == JsonValueKind.Object || v.ValueKind == JsonValueKind.Array) return false;
				else value = v.GetRawText();
				return true;
			}
			if (t == typeof(bool))
			{
				if (v.ValueKind == JsonValueKind.True || v.ValueKind == JsonValueKind.False) { value = v.GetBoolean(); return true; }
				if (v.ValueKind == JsonValueKind.Number) { value = v.GetDouble() != 0; return true; }
				return false;
			}
			if (t.IsEnum || t.IsPrimitive)
			{
				string raw = v.ValueKind == JsonValueKind.String ? v.GetString() : v.ValueKind == JsonValueKind.Number ? v.GetRawText() : null;
				double d;
				if (raw == null || !double.TryParse(raw, NumberStyles.Float, inv, out d)) return false;
				if (t.IsEnum) { value = Enum.ToObject(t, (long)d); return true; }
				if (t == typeof(char)) { value = (char)(int)d; return true; }
				if (t == typeof(float) || t == typeof(double)) { value = Convert.ChangeType(d, t, inv); return true; }
				value = Convert.ChangeType(Math.Truncate(d), t, inv);
				return true;
			}
			if (t.IsArray || IsList(t))
			{
				if (v.ValueKind != JsonValueKind.Array) return false;
				Type et = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
				List<object> items = new List<object>();
				foreach (JsonElement item in v.EnumerateArray())
				{
					object o;
					items.Add(Read(item, et, null, depth, out o) ? o : Default(et));
				}
				if (t.IsArray)
				{
					Array a = Array.CreateInstance(et, items.Count);
					for (int i = 0; i < items.Count; i++) a.SetValue(items[i], i);
					value = a;
				}
				else
				{
					IList l = (IList)Activator.CreateInstance(t);
					foreach (object o in items) l.Add(o);
					value = l;
				}
				return true;
			}
			if (v.ValueKind != JsonValueKind.Object) return false;
			object target = current ?? Activator.CreateInstance(t, true);
			ReadInto(v, target, depth);
			value = target;
			return true;
		}

		static object Default(Type t)
		{
			if (t == typeof(string)) return "";
			if (t.IsValueType) return Activator.CreateInstance(t);
			if (IsComposite(t)) return Activator.CreateInstance(t, true);
			return null;
		}
	}
}
