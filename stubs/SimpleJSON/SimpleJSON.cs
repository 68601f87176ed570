// Stands in for SimpleJSON (the community JSON tree for Unity): a node tree parsed by System.Text.Json, with SimpleJSON's indexers, Value, As* readers, comparisons and text output.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.Json;

namespace SimpleJSON
{
	public enum JSONNodeType
	{
		Array = 1,
		Object = 2,
		String = 3,
		Number = 4,
		NullValue = 5,
		Boolean = 6,
		None = 7
	}

	/// <summary>
	/// A JSON value. Reading a key or index that is not there gives a stand-in node that equals null
	/// and converts to a null string; assigning through it creates the missing object or array entry.
	/// Value is the text of a string, number or boolean, and "" for objects and arrays. A string node
	/// equals a string with the same text.
	/// </summary>
	public abstract class JSONNode
	{
		public abstract JSONNodeType Tag { get; }

		public virtual JSONNode this[int aIndex] { get { return null; } set { } }

		public virtual JSONNode this[string aKey] { get { return null; } set { } }

		public virtual string Value { get { return ""; } set { } }

		public virtual int Count { get { return 0; } }

		public virtual IEnumerable<string> Keys { get { yield break; } }

		public virtual JSONNode Remove(int aIndex) { return null; }

		public virtual int AsInt
		{
			get { int v; return int.TryParse(Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : (int)AsDoubleValue(); }
			set { Value = value.ToString(CultureInfo.InvariantCulture); }
		}

		public virtual float AsFloat
		{
			get { return (float)AsDoubleValue(); }
			set { Value = value.ToString("R", CultureInfo.InvariantCulture); }
		}

		public virtual bool AsBool
		{
			get
			{
				bool v;
				if (bool.TryParse(Value, out v)) return v;
				return !string.IsNullOrEmpty(Value);
			}
			set { Value = value ? "true" : "false"; }
		}

		public JSONArray AsArray { get { return this as JSONArray; } }

		public JSONObject AsObject { get { return this as JSONObject; } }

		double AsDoubleValue()
		{
			double v;
			return double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : 0.0;
		}

		/// <summary>The node as compact JSON text.</summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			Write(sb, -1, 0);
			return sb.ToString();
		}

		/// <summary>The node as JSON text, one entry a line, indented by aIndent spaces a level.</summary>
		public virtual string ToString(int aIndent)
		{
			StringBuilder sb = new StringBuilder();
			Write(sb, aIndent, 0);
			return sb.ToString();
		}

		internal abstract void Write(StringBuilder sb, int indent, int level);

		public static implicit operator JSONNode(string s)
		{
			return s == null ? (JSONNode)new JSONNull() : new JSONString(s);
		}

		public static implicit operator string(JSONNode d)
		{
			return d == null ? null : d.Value;
		}

		static bool IsNullNode(object o)
		{
			return o == null || o is JSONNull || o is JSONLazyCreator;
		}

		public static bool operator ==(JSONNode a, object b)
		{
			if (ReferenceEquals(a, b)) return true;
			bool aIsNull = IsNullNode(a);
			bool bIsNull = IsNullNode(b);
			if (aIsNull && bIsNull) return true;
			return !aIsNull && a.Equals(b);
		}

		public static bool operator !=(JSONNode a, object b)
		{
			return !(a == b);
		}

		public override bool Equals(object obj)
		{
			return ReferenceEquals(this, obj);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Text that System.Text.Json rejects throws a JsonException in this stub, while
		/// SimpleJSON's own hand-written parser reads much loose text, such as unquoted values,
		/// without throwing; blank text gives null in both.
		/// </summary>
		public static JSONNode Parse(string aJSON)
		{
			if (string.IsNullOrWhiteSpace(aJSON)) return null;
			JsonDocumentOptions options = new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip };
			using (JsonDocument doc = JsonDocument.Parse(aJSON, options))
			{
				return FromElement(doc.RootElement);
			}
		}

		static JSONNode FromElement(JsonElement e)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.Object:
					JSONObject obj = new JSONObject();
					foreach (JsonProperty p in e.EnumerateObject()) obj[p.Name] = FromElement(p.Value);
					return obj;
				case JsonValueKind.Array:
					JSONArray arr = new JSONArray();
					foreach (JsonElement item in e.EnumerateArray()) arr[-1] = FromElement(item);
					return arr;
				case JsonValueKind.String:
					return new JSONString(e.GetString());
				case JsonValueKind.Number:
					return new JSONNumber(e.GetRawText());
				case JsonValueKind.True:
					return new JSONBool(true);
				case JsonValueKind.False:
					return new JSONBool(false);
				default:
					return new JSONNull();
			}
		}

		internal static void WriteString(StringBuilder sb, string s)
		{
			sb.Append('"');
			foreach (char c in s)
			{
				switch (c)
				{
					case '"': sb.Append("\\\""); break;
					case '\\': sb.Append("\\\\"); break;
					case '\n': sb.Append("\\n"); break;
					case '\r': sb.Append("\\r"); break;
					case '\t': sb.Append("\\t"); break;
					case '\b': sb.Append("\\b"); break;
					case '\f': sb.Append("\\f"); break;
					default:
						if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("X4"));
						else sb.Append(c);
						break;
				}
			}
			sb.Append('"');
		}

		internal static void NewLine(StringBuilder sb, int indent, int level)
		{
			if (indent < 0) return;
			sb.Append('\n');
			sb.Append(' ', indent * level);
		}
	}

	public static class JSON
	{
		public static JSONNode Parse(string aJSON)
		{
			return JSONNode.Parse(aJSON);
		}
	}

	public class JSONObject : JSONNode
	{
		readonly List<KeyValuePair<string, JSONNode>> entries = new List<KeyValuePair<string, JSONNode>>();

		public override JSONNodeType Tag { get { return JSONNodeType.Object; } }

		/// <summary>
		/// A null key is matched like any other key here, so it can be read and written, unlike
		/// SimpleJSON, whose dictionary throws ArgumentNullException for a null key.
		/// </summary>
		int IndexOf(string key)
		{
			for (int i = 0; i < entries.Count; i++)
				if (entries[i].Key == key) return i;
			return -1;
		}

		public override JSONNode this[string aKey]
		{
			get
			{
				int i = IndexOf(aKey);
				return i >= 0 ? entries[i].Value : new JSONLazyCreator(this, aKey);
			}
			set
			{
				if (value == null) value = new JSONNull();
				int i = IndexOf(aKey);
				if (i >= 0) entries[i] = new KeyValuePair<string, JSONNode>(aKey, value);
				else entries.Add(new KeyValuePair<string, JSONNode>(aKey, value));
			}
		}

		public override JSONNode this[int aIndex]
		{
			get { return aIndex < 0 || aIndex >= entries.Count ? null : entries[aIndex].Value; }
			set
			{
				if (value == null) value = new JSONNull();
				if (aIndex < 0 || aIndex >= entries.Count) return;
				entries[aIndex] = new KeyValuePair<string, JSONNode>(entries[aIndex].Key, value);
			}
		}

		public override int Count { get { return entries.Count; } }

		public override IEnumerable<string> Keys
		{
			get
			{
				List<string> keys = new List<string>();
				foreach (KeyValuePair<string, JSONNode> kv in entries) keys.Add(kv.Key);
				return keys;
			}
		}

		public override JSONNode Remove(int aIndex)
		{
			if (aIndex < 0 || aIndex >= entries.Count) return null;
			JSONNode removed = entries[aIndex].Value;
			entries.RemoveAt(aIndex);
			return removed;
		}

		internal override void Write(StringBuilder sb, int indent, int level)
		{
			sb.Append('{');
			for (int i = 0; i < entries.Count; i++)
			{
				if (i > 0) sb.Append(',');
				NewLine(sb, indent, level + 1);
				WriteString(sb, entries[i].Key);
				sb.Append(indent < 0 ? ":" : " : ");
				entries[i].Value.Write(sb, indent, level + 1);
			}
			if (entries.Count > 0) NewLine(sb, indent, level);
			sb.Append('}');
		}
	}

	public class JSONArray : JSONNode
	{
		readonly List<JSONNode> list = new List<JSONNode>();

		public override JSONNodeType Tag { get { return JSONNodeType.Array; } }

		public override JSONNode this[int aIndex]
		{
			get { return aIndex < 0 || aIndex >= list.Count ? new JSONLazyCreator(this) : list[aIndex]; }
			set
			{
				if (value == null) value = new JSONNull();
				if (aIndex < 0 || aIndex >= list.Count) list.Add(value);
				else list[aIndex] = value;
			}
		}

		public override int Count { get { return list.Count; } }

		public override JSONNode Remove(int aIndex)
		{
			if (aIndex < 0 || aIndex >= list.Count) return null;
			JSONNode removed = list[aIndex];
			list.RemoveAt(aIndex);
			return removed;
		}

		internal override void Write(StringBuilder sb, int indent, int level)
		{
			sb.Append('[');
			for (int i = 0; i < list.Count; i++)
			{
				if (i > 0) sb.Append(',');
				NewLine(sb, indent, level + 1);
				list[i].Write(sb, indent, level + 1);
			}
			if (list.Count > 0) NewLine(sb, indent, level);
			sb.Append(']');
		}
	}

	public class JSONString : JSONNode
	{
		string data;

		public JSONString(string aData)
		{
			data = aData;
		}

		public override JSONNodeType Tag { get { return JSONNodeType.String; } }

		public override string Value { get { return data; } set { data = value; } }

		internal override void Write(StringBuilder sb, int indent, int level)
		{
			WriteString(sb, data);
		}

		public override bool Equals(object obj)
		{
			if (base.Equals(obj)) return true;
			string s = obj as string;
			if (s != null) return data == s;
			JSONString other = obj as JSONString;
			return other != null && other.data == data;
		}

		public override int GetHashCode()
		{
			return data == null ? 0 : data.GetHashCode();
		}
	}

	public class JSONNumber : JSONNode
	{
		string text;

		internal JSONNumber(string rawText)
		{
			text = rawText;
		}

		public JSONNumber(double aData)
		{
			text = aData.ToString("R", CultureInfo.InvariantCulture);
		}

		public override JSONNodeType Tag { get { return JSONNodeType.Number; } }

		/// <summary>
		/// Value gives the number's text as it was parsed or set, so 1.50 stays "1.50" here, while
		/// SimpleJSON keeps a double and gives its invariant text, "1.5".
		/// </summary>
		public override string Value
		{
			get { return text; }
			set
			{
				double v;
				if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out v)) text = value;
			}
		}

		double Number
		{
			get { return double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture); }
		}

		internal override void Write(StringBuilder sb, int indent, int level)
		{
			sb.Append(text);
		}

		public override bool Equals(object obj)
		{
			if (obj == null) return false;
			if (base.Equals(obj)) return true;
			JSONNumber other = obj as JSONNumber;
			if (other != null) return other.Number == Number;
			if (obj is int || obj is long || obj is float || obj is double || obj is decimal || obj is short || obj is byte)
				return Convert.ToDouble(obj, CultureInfo.InvariantCulture) == Number;
			return false;
		}

		public override int GetHashCode()
		{
			return Number.GetHashCode();
		}
	}

	public class JSONBool : JSONNode
	{
		bool data;

		public JSONBool(bool aData)
		{
			data = aData;
		}

		public override JSONNodeType Tag { get { return JSONNodeType.Boolean; } }

		public override string Value
		{
			get { return data ? "true" : "false"; }
			set
			{
				bool v;
				if (bool.TryParse(value, out v)) data = v;
			}
		}

		internal override void Write(StringBuilder sb, int indent, int level)
		{
			sb.Append(data ? "true" : "false");
		}

		public override bool Equals(object obj)
		{
			if (obj is bool) return (bool)obj == data;
			JSONBool other = obj as JSONBool;
			return other != null && other.data == data;
		}

		public override int GetHashCode()
		{
			return data.GetHashCode();
		}
	}

	public class JSONNull : JSONNode
	{
		public override JSONNodeType Tag { get { return JSONNodeType.NullValue; } }

		public override string Value { get { return "null"; } set { } }

		public override bool AsBool
		{
			get { return false; }
			set { }
		}

		internal override void Write(StringBuilder sb, int indent, int level)
		{
			sb.Append("null");
		}

		public override bool Equals(object obj)
		{
			return obj == null || obj is JSONNull;
		}

		public override int GetHashCode()
		{
			return 0;
		}
	}

	/// <summary>
	/// What reading a missing key or index gives: it equals null, and assigning through it
	/// (a key, an index or Value) puts the new node into its parent.
	/// </summary>
	internal class JSONLazyCreator : JSONNode
	{
		JSONNode node;
		readonly string key;

		internal JSONLazyCreator(JSONNode parent)
		{
			node = parent;
		}

		internal JSONLazyCreator(JSONNode parent, string key)
		{
			node = parent;
			this.key = key;
		}

		public override JSONNodeType Tag { get { return JSONNodeType.None; } }

		T Set<T>(T aVal) where T : JSONNode
		{
			if (key == null) node[-1] = aVal;
			else node[key] = aVal;
			node = null;
			return aVal;
		}

		public override JSONNode this[int aIndex]
		{
			get { return new JSONLazyCreator(this); }
			set { Set(new JSONArray())[-1] = value; }
		}

		public override JSONNode this[string aKey]
		{
			get { return new JSONLazyCreator(this, aKey); }
			set { Set(new JSONObject())[aKey] = value; }
		}

		/// <summary>
		/// Setting AsInt, AsFloat or AsBool through a missing key reaches this setter by way of the
		/// base class, so it stores a string node: AsInt = 5 stores "5", written quoted.
		/// SimpleJSON's creator stores a number or boolean node instead.
		/// </summary>
		public override string Value
		{
			get { return ""; }
			set { Set(new JSONString(value)); }
		}

		internal override void Write(StringBuilder sb, int indent, int level)
		{
			sb.Append("null");
		}

		public override bool Equals(object obj)
		{
			return obj == null || ReferenceEquals(this, obj);
		}

		public override int GetHashCode()
		{
			return 0;
		}
	}
}
