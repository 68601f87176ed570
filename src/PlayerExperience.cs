/*
 * The player's XP (PX) and level (PL), stored scrambled like the wallet. The XP each level needs
 * comes from the game config ("playerLevelXP": total XP to reach level 2, 3, ...).
 */
using SimpleJSON;
using UnityEngine;

public static class PlayerExperience
{
	public static int PX
	{
		get { return Global.GetSecureInt("PX", 0); }
		set { PlayerPrefs.SetInt("PX", Global.Shuffle(value)); }
	}

	public static int PL
	{
		get { return Global.GetSecureInt("PL", 1); }
		set { PlayerPrefs.SetInt("PL", Global.Shuffle(value)); }
	}

	private static int[] levelXP;

	/// <summary>Total XP needed to reach level PL + 1; 0 at the top level.</summary>
	private static int XPForNextLevel(int level)
	{
		if (levelXP == null)
		{
			levelXP = new int[0];
			if (!string.IsNullOrEmpty(Global.gameData))
			{
				JSONNode node = JSON.Parse(Global.gameData)["playerLevelXP"];
				if (node != null)
				{
					levelXP = new int[node.Count];
					for (int i = 0; i < node.Count; i++)
						levelXP[i] = node[i].AsInt;
				}
			}
		}
		int index = level - 1;
		return index >= 0 && index < levelXP.Length ? levelXP[index] : 0;
	}

	/// <summary>
	/// Raises PL while PX reaches the next level's XP, and marks the level-up for the menus.
	/// </summary>
	public static void CalculatePlayerExperience()
	{
		int level = PL;
		int next = XPForNextLevel(level);
		while (next > 0 && PX >= next)
		{
			level++;
			Global.isPlayerLevelUp = true;
			next = XPForNextLevel(level);
		}
		if (level != PL)
		{
			PL = level;
			Global.playerXPLevel = level;
			ShowLevelOnPopups(level);
		}
	}

	/// <summary>Shows PL, PX against the next level and the XP bar on the menu and in-game HUDs, and PL on the level-up popups.</summary>
	public static void SetHUDValue()
	{
		MainMenuState menu = MainMenuState.instance;
		if (menu == null)
			return;
		int level = PL;
		int previous = level > 1 ? XPForNextLevel(level - 1) : 0;
		int next = XPForNextLevel(level);
		float fill = next > previous ? Mathf.Clamp01((float)(PX - previous) / (next - previous)) : 1f;
		string progress = next > 0 ? PX + "/" + next : PX.ToString();
		if (menu.menuHudPlayerXpLevel != null)
			menu.menuHudPlayerXpLevel.text = level.ToString();
		if (menu.menuHudPlayerXpCurrentProgress != null)
			menu.menuHudPlayerXpCurrentProgress.text = progress;
		if (menu.menuHudPlayerXpProgressBar != null)
			menu.menuHudPlayerXpProgressBar.fillAmount = fill;
		if (menu.inGameHudPlayerXpLevel != null)
			menu.inGameHudPlayerXpLevel.text = level.ToString();
		if (menu.inGameHudPlayerXpCurrentProgress != null)
			menu.inGameHudPlayerXpCurrentProgress.text = progress;
		if (menu.inGameHudPlayerXpProgressBar != null)
			menu.inGameHudPlayerXpProgressBar.fillAmount = fill;
		ShowLevelOnPopups(level);
	}

	/// <summary>The level-up popups show the level reached.</summary>
	private static void ShowLevelOnPopups(int level)
	{
		MainMenuState menu = MainMenuState.instance;
		if (menu == null)
			return;
		if (menu.playerLevelText != null)
			menu.playerLevelText.text = level.ToString();
		if (menu.playerLevelTextCityUnlock != null)
			menu.playerLevelTextCityUnlock.text = level.ToString();
	}

	/// <summary>
	/// After a reward: works out the level from the XP, refreshes the HUD and keeps the profile.
	/// </summary>
	public static void IncreaseXPForSourceAndSync()
	{
		CalculatePlayerExperience();
		SetHUDValue();
		if (Playblazer.PBManager.instance != null)
			Playblazer.PBManager.instance.SavePropertiesData(true);
	}
}
