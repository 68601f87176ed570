/*
 * The game's texts. Resources/Localization.json maps each language name to a table of
 * key -> text; Get reads the table of the selected language (Global.oldLanguageSelected unless
 * language was set), falls back to English, and a key missing from both reads as the key.
 */
using SimpleJSON;
using UnityEngine;

public static class Localization
{
	private static JSONNode table;
	private static string selectedLanguage;

	/// <summary>The language whose texts Get returns; defaults to Global.oldLanguageSelected.</summary>
	public static string language
	{
		get { return string.IsNullOrEmpty(selectedLanguage) ? Global.oldLanguageSelected : selectedLanguage; }
		set { selectedLanguage = value; }
	}

	private static JSONNode Table
	{
		get
		{
			if (table == null)
			{
				TextAsset asset = Resources.Load("Localization") as TextAsset;
				table = asset != null ? JSON.Parse(asset.text) : null;
				if (table == null)
					table = JSON.Parse("{}");
			}
			return table;
		}
	}

	public static string Get(string key)
	{
		if (string.IsNullOrEmpty(key))
			return key;
		JSONNode texts = Table[language];
		if (texts != null && texts[key] != null)
			return texts[key].Value;
		texts = Table["English"];
		if (texts != null && texts[key] != null)
			return texts[key].Value;
		return key;
	}

	/// <summary>The text of key with every placeholder replaced by value.</summary>
	public static string ReplaceLocalize(string key, string placeholder, string value)
	{
		return Get(key).Replace(placeholder, value);
	}
}
