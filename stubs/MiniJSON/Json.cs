// Stands in for MiniJSON (the small JSON reader for Unity): text parsed by System.Text.Json into Dictionary<string,object>, List<object>, string, long, double, bool and null.
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json;

namespace MiniJSON
{
	public static class Json
	{
		/// <summary>The value the JSON text holds; null for null text or text that is not JSON.</summary>
		public static object Deserialize(string json)
		{
			if (json == null) return null;
			try
			{
				using (JsonDocument doc = JsonDocument.Parse(json))
				{
					return Read(doc.RootElement);
				}
			}
			catch (JsonException)
			{
				return null;
			}
		}

		static object Read(JsonElement e)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.Object:
					Dictionary<string, object> dict = new Dictionary<string, object>();
					foreach (JsonProperty p in e.EnumerateObject()) dict[p.Name] = Read(p.Value);
					return dict;
				case JsonValueKind.Array:
					List<object> list = new List<object>();
					foreach (JsonElement item in e.EnumerateArray()) list.Add(Read(item));
					return list;
				case JsonValueKind.String:
					return e.GetString();
				case JsonValueKind.Number:
					long l;
					if (long.TryParse(e.GetRawText(), NumberStyles.Integer, CultureInfo.InvariantCulture, out l)) return l;
					return e.GetDouble();
				case JsonValueKind.True:
					return true;
				case JsonValueKind.False:
					return false;
				default:
					return null;
			}
		}
	}
}
