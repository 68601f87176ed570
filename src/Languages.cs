/// <summary>
/// The languages the game is translated into (SettingScript.languageSelected).
/// </summary>
public enum Languages
{
	ENGLISH,
	CHINESE,
	GERMAN,
	SPANISH,
	FRENCH,
	INDONESIAN,
	ITALIAN,
	JAPANESE,
	KOREAN,
	PORTUGUESE,
	RUSSIAN,
	ARABIC
}
