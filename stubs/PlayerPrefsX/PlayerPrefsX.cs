// Stand-in for PlayerPrefsX, the community PlayerPrefs helper script: bools stored as ints 1/0.

public static class PlayerPrefsX
{
	public static bool GetBool(string name)
	{
		return UnityEngine.PlayerPrefs.GetInt(name) == 1;
	}

	public static bool GetBool(string name, bool defaultValue)
	{
		if (!UnityEngine.PlayerPrefs.HasKey(name))
			return defaultValue;
		return UnityEngine.PlayerPrefs.GetInt(name) == 1;
	}

	public static bool SetBool(string name, bool value)
	{
		UnityEngine.PlayerPrefs.SetInt(name, value ? 1 : 0);
		return true;
	}
}
