using ArabicSupport;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A label that shows the localized text of its key in the current language. The text is set
/// when the label is enabled and again by CheckLocalization, after the language changes.
/// </summary>
public class UiLocalize : MonoBehaviour
{
	public string key;

	void OnEnable()
	{
		CheckLocalization();
	}

	/// <summary>
	/// Re-reads the key in the current language (reshaped for Arabic).
	/// </summary>
	public void CheckLocalization()
	{
		if (string.IsNullOrEmpty(key))
			return;
		Text label = GetComponent<Text>();
		if (label == null)
			return;
		string text = Localization.Get(key);
		if (Global.oldLanguageSelected == "Arabic")
		{
			text = ArabicFixer.Fix(text);
		}
		label.text = text;
	}
}
