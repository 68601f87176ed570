using System;
using UnityEngine;

/// <summary>
/// The platform (Google Play) achievements. The id's name is the achievement id reported to the
/// platform.
/// </summary>
public enum GPAchievementID
{
	playFor1HourStraight,
	loseALevel3TimesInARow,
	complete5LevelsWithoutBurningDishInARow,
	complete15LevelsWithoutBurningDishInARow,
	complete30LevelsWithoutBurningDishInARow,
	Complete200Levels,
	complete20LevelsInADay,
	completeEveryLevelInPastaStreetWith3Stars,
	CompleteAllLevelsInBakerStreetWith3Stars,
	CompleteAllLevelsinSandwichStreetWith3Stars,
	CompleteAllLevelsInAsianStreetWith3Stars,
	Complete250LevelsWith3Stars,
	burn100Dishes,
	completeWithoutMakingAnyOfMainDish,
	spend50Gems,
	Spend2000diamonds,
	spend10000CoinsOnUpgrades,
	spend25000CoinsOnUpgrades,
	spent50000CoinsOnUpgrades,
	fullyUpgradeThreeFoodTrucks,
	FullyUpgradeFiveFoodTrucks,
	fullyUpgradeSevenFoodTrucks
}

/// <summary>
/// Checks the platform achievements against the game's counters. An achievement whose condition
/// holds is unlocked once (kept in PlayerPrefs) and reported to the platform when the player is
/// signed in; one that could not be reported yet is reported again by AddAchivementAgain.
/// </summary>
public class GPAchievementManager : MonoBehaviour
{
	public static GPAchievementManager instance;

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Unlocks the achievement if its condition holds now, and reports it.
	/// </summary>
	public void CheckGPAchievement(GPAchievementID id)
	{
		// A won level ends a losing run; a lost one extends it.
		if (id == GPAchievementID.completeWithoutMakingAnyOfMainDish)
		{
			PlayerPrefs.SetInt("GPLevelsLostInARow", 0);
		}
		else if (id == GPAchievementID.loseALevel3TimesInARow)
		{
			PlayerPrefs.SetInt("GPLevelsLostInARow", PlayerPrefs.GetInt("GPLevelsLostInARow", 0) + 1);
		}

		if (IsUnlocked(id) || !IsConditionMet(id))
			return;

		PlayerPrefs.SetInt("GPAchievementUnlocked_" + id, 1);
		ReportAchievement(id);
	}

	/// <summary>
	/// Reports again every unlocked achievement the platform has not accepted yet.
	/// </summary>
	public void AddAchivementAgain()
	{
		foreach (GPAchievementID id in Enum.GetValues(typeof(GPAchievementID)))
		{
			if (IsUnlocked(id) && PlayerPrefs.GetInt("GPAchievementReported_" + id, 0) == 0)
			{
				ReportAchievement(id);
			}
		}
	}

	bool IsUnlocked(GPAchievementID id)
	{
		return PlayerPrefs.GetInt("GPAchievementUnlocked_" + id, 0) == 1;
	}

	void ReportAchievement(GPAchievementID id)
	{
		if (!Social.localUser.authenticated)
			return;

		Social.ReportProgress(id.ToString(), 100.0, (bool success) =>
		{
			if (success)
			{
				PlayerPrefs.SetInt("GPAchievementReported_" + id, 1);
			}
		});
	}

	bool IsConditionMet(GPAchievementID id)
	{
		switch (id)
		{
		case GPAchievementID.playFor1HourStraight:
			return Time.realtimeSinceStartup >= 3600f;
		case GPAchievementID.loseALevel3TimesInARow:
			return PlayerPrefs.GetInt("GPLevelsLostInARow", 0) >= 3;
		case GPAchievementID.complete5LevelsWithoutBurningDishInARow:
			return Global.noOfLevelClearedWithoutBurningDishInARow >= 5;
		case GPAchievementID.complete15LevelsWithoutBurningDishInARow:
			return Global.noOfLevelClearedWithoutBurningDishInARow >= 15;
		case GPAchievementID.complete30LevelsWithoutBurningDishInARow:
			return Global.noOfLevelClearedWithoutBurningDishInARow >= 30;
		case GPAchievementID.Complete200Levels:
			return CountLevels(1) >= 200;
		case GPAchievementID.complete20LevelsInADay:
			return Global.noOfLevelCompletedInADay >= 20;
		case GPAchievementID.completeEveryLevelInPastaStreetWith3Stars:
			return AllLevelsWith3Stars((int)Global.City.PastaStreet);
		case GPAchievementID.CompleteAllLevelsInBakerStreetWith3Stars:
			return AllLevelsWith3Stars((int)Global.City.BakeryStreet);
		case GPAchievementID.CompleteAllLevelsinSandwichStreetWith3Stars:
			return AllLevelsWith3Stars((int)Global.City.SandwichStreet);
		case GPAchievementID.CompleteAllLevelsInAsianStreetWith3Stars:
			return AllLevelsWith3Stars((int)Global.City.OrientalStreet);
		case GPAchievementID.Complete250LevelsWith3Stars:
			return CountLevels(3) >= 250;
		case GPAchievementID.burn100Dishes:
			return Global.totalNoOfDishesBurned >= 100;
		case GPAchievementID.completeWithoutMakingAnyOfMainDish:
			return !Global.isMainDishMadeInKitchen;
		case GPAchievementID.spend50Gems:
			return Global.totalGemsSpent >= 50;
		case GPAchievementID.Spend2000diamonds:
			return Global.totalGemsSpent >= 2000;
		case GPAchievementID.spend10000CoinsOnUpgrades:
			return Global.totalCoinsSpent >= 10000;
		case GPAchievementID.spend25000CoinsOnUpgrades:
			return Global.totalCoinsSpent >= 25000;
		case GPAchievementID.spent50000CoinsOnUpgrades:
			return Global.totalCoinsSpent >= 50000;
		case GPAchievementID.fullyUpgradeThreeFoodTrucks:
			return CountFullyUpgradedFoodTrucks() >= 3;
		case GPAchievementID.FullyUpgradeFiveFoodTrucks:
			return CountFullyUpgradedFoodTrucks() >= 5;
		case GPAchievementID.fullyUpgradeSevenFoodTrucks:
			return CountFullyUpgradedFoodTrucks() >= 7;
		}
		return false;
	}

	/// <summary>
	/// Normal levels, over all cities, with at least minStars stars.
	/// </summary>
	int CountLevels(int minStars)
	{
		int count = 0;
		for (int i = 0; i < Global.starsAchievedPerLevel.Length; i++)
		{
			if (Global.starsAchievedPerLevel[i] >= minStars && Global.starsAchievedPerLevel[i] <= 3)
				count++;
		}
		return count;
	}

	/// <summary>
	/// Whether every normal level of the city holds 3 stars (the city's block of the flat star
	/// array starts at cityID × its level count).
	/// </summary>
	bool AllLevelsWith3Stars(int cityID)
	{
		int start = cityID * Global.totalLevelsPerCity[cityID];
		for (int i = start; i < start + Global.totalLevelsPerCity[cityID]; i++)
		{
			if (i >= Global.starsAchievedPerLevel.Length || Global.starsAchievedPerLevel[i] != 3)
				return false;
		}
		return true;
	}

	/// <summary>
	/// Cities (food trucks) whose exterior upgrades are all at their highest level.
	/// </summary>
	int CountFullyUpgradedFoodTrucks()
	{
		int count = 0;
		for (int city = 0; city < UpgradeManager.exteriorUpgradePerCity.Length; city++)
		{
			if (UpgradeManager.exteriorUpgradePerCity[city] == null || UpgradeManager.exteriorUpgradePerCity[city].interiorUpgrade == null
				|| UpgradeManager.exteriorUpgradePerCity[city].interiorUpgrade.Length == 0)
				continue;
			bool allUpgraded = true;
			for (int i = 0; i < UpgradeManager.exteriorUpgradePerCity[city].interiorUpgrade.Length; i++)
			{
				if (UpgradeManager.exteriorUpgradePerCity[city].interiorUpgrade[i].upgradeLevel < UpgradeManager.exteriorUpgradePerCity[city].interiorUpgrade[i].maxUpgradeLevel)
				{
					allUpgraded = false;
					break;
				}
			}
			if (allUpgraded)
				count++;
		}
		return count;
	}
}
