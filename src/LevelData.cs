/*
 * The values of the level being played, read from the game config ("levelData", and
 * "challengeLevelData" for the challenge's levels: one list per city, one entry per level) by Load.
 */
using SimpleJSON;
using UnityEngine;

public static class LevelData
{
	/// <summary>Coins needed for one, two and three stars.</summary>
	public static int[] levelTarget = new int[3];
	public static int maxCustomer;
	/// <summary>Length of the level in seconds.</summary>
	public static float levelTimer;
	/// <summary>Seconds each customer waits for its order.</summary>
	public static float customerWaitingTime;
	/// <summary>Seconds between two customers arriving.</summary>
	public static float customerInterval;
	/// <summary>Items each customer orders.</summary>
	public static int itemsPerCustomer = 1;
	/// <summary>Coins a served customer pays.</summary>
	public static int coinsPerCustomer;
	/// <summary>XP a served customer leaves with its coins.</summary>
	public static int xpPerCustomer;

	/// <summary>
	/// Reads level levelNumber (1-based) of city cityIndex from the list table of Global.gameData.
	/// </summary>
	public static void Load(int cityIndex, int levelNumber, string table = "levelData")
	{
		if (string.IsNullOrEmpty(Global.gameData))
			return;
		JSONNode cities = JSON.Parse(Global.gameData)[table];
		if (cities == null || cityIndex < 0 || cityIndex >= cities.Count)
			return;
		JSONNode levels = cities[cityIndex];
		if (levels == null || levels.Count == 0)
			return;
		JSONNode level = levels[Mathf.Clamp(levelNumber - 1, 0, levels.Count - 1)];
		JSONNode target = level["target"];
		levelTarget = new int[target.Count];
		for (int i = 0; i < target.Count; i++)
			levelTarget[i] = target[i].AsInt;
		maxCustomer = level["customers"].AsInt;
		levelTimer = level["timer"].AsFloat;
		customerWaitingTime = level["waitingTime"].AsFloat;
		customerInterval = level["interval"].AsFloat;
		itemsPerCustomer = level["items"].AsInt;
		coinsPerCustomer = level["coins"].AsInt;
		xpPerCustomer = level["xp"].AsInt;
	}
}
