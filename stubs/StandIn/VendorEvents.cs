// Stands in for the sending side of the analytics and attribution SDKs: each event is printed as `[Vendor] name {k=v, ...}`.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace StandIn
{
	internal static class VendorEvents
	{
		internal static void PrintPairs(string vendor, string name, IEnumerable<KeyValuePair<string, object>> values)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append('[').Append(vendor).Append("] ").Append(name).Append(" {");
			bool first = true;
			if (values != null)
			{
				foreach (KeyValuePair<string, object> kv in values)
				{
					if (!first) sb.Append(", ");
					first = false;
					sb.Append(kv.Key).Append('=').Append(Format(kv.Value));
				}
			}
			sb.Append('}');
			Console.WriteLine(sb.ToString());
		}

		internal static void PrintMap(string vendor, string name, IDictionary values)
		{
			List<KeyValuePair<string, object>> list = new List<KeyValuePair<string, object>>();
			if (values != null)
				foreach (DictionaryEntry e in values) list.Add(new KeyValuePair<string, object>(Convert.ToString(e.Key, CultureInfo.InvariantCulture), e.Value));
			PrintPairs(vendor, name, list);
		}

		internal static void Print(string vendor, string name, params object[] keysAndValues)
		{
			List<KeyValuePair<string, object>> list = new List<KeyValuePair<string, object>>();
			for (int i = 0; i + 1 < keysAndValues.Length; i += 2)
				list.Add(new KeyValuePair<string, object>((string)keysAndValues[i], keysAndValues[i + 1]));
			PrintPairs(vendor, name, list);
		}

		static string Format(object value)
		{
			if (value == null) return "null";
			if (value is IFormattable) return ((IFormattable)value).ToString(null, CultureInfo.InvariantCulture);
			return value.ToString();
		}
	}
}
