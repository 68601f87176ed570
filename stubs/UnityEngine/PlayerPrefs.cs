// Stands in for UnityEngine.PlayerPrefs: typed key/value pairs kept in persistentDataPath/playerprefs.json, loaded at start, written by Save and at quit.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		sealed class Entry { public string type { get; set; } public string value { get; set; } }

		static Dictionary<string, Entry> prefs;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.json"); } }

		static Dictionary<string, Entry> Prefs { get { if (prefs == null) Load(); return prefs; } }

		internal static void Load()
		{
			prefs = new Dictionary<string, Entry>();
			if (File.Exists(FilePath))
				prefs = JsonSerializer.Deserialize<Dictionary<string, Entry>>(File.ReadAllText(FilePath)) ?? prefs;
		}

		static void Set(string key, string type, string value) { Prefs[key] = new Entry { type = type, value = value }; }
		static string Get(string key, string type)
		{
			Entry e;
			return Prefs.TryGetValue(key, out e) && e.type == type ? e.value : null;
		}

		public static void SetInt(string key, int value) { Set(key, "int", value.ToString(CultureInfo.InvariantCulture)); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			string v = Get(key, "int");
			return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture);
		}

		public static void SetFloat(string key, float value) { Set(key, "float", value.ToString("R", CultureInfo.InvariantCulture)); }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue)
		{
			string v = Get(key, "float");
			return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture);
		}

		public static void SetString(string key, string value) { Set(key, "string", value ?? ""); }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return Get(key, "string") ?? defaultValue; }

		public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
		public static void DeleteKey(string key) { Prefs.Remove(key); }
		public static void DeleteAll() { Prefs.Clear(); }

		public static void Save()
		{
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Prefs, new JsonSerializerOptions { WriteIndented = true }));
		}
	}
}
