/*
 * Defines the game's own achievements and tracks them against the game's running counters.
 * CreateAchievements builds the static array once, taking each id's target, XP and coins from a
 * fixed table and its progress, unlock and claim flags from PlayerPrefs. CheckAchievements maps an
 * id through GetProgress to one Global counter or flag, or to a level or star count worked out
 * from Global.starsAchievedPerLevel, and clamps it to the target. On reaching the target it
 * unlocks the achievement, fills the Global achievement fields, sends the achievement_cleared
 * analytics event and saves every achievement. Several ids share one counter with rising targets,
 * so they unlock one after another.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's own achievements, by their row in the achievements tab (ids 0 to
/// CustomAchievementsManager.noOfAchievements - 1; the titles are "ach" + (id + 1)).
/// </summary>
public enum CustomAchievementsIDs
{
	/// <summary>
	/// Values count up from 0 in declaration order and serve as the array index, the table row and
	/// the PlayerPrefs key suffix, so an entry inserted anywhere but at the end shifts the saved
	/// state of every later achievement.
	/// </summary>
	serve100Customers = 0,
	serve1000Customers,
	serve5000Customers,
	earn10000Tips,
	earn100000Coins,
	earn1000000Coins,
	earn500Gems,
	Complete200Levels,
	complete20LevelsInADay,
	earn200MoreCoinsThanTheTargetScore,
	leaveBurntMeal,
	spend20Gems,
	spend50Gems,
	Spend2000diamonds,
	spend10000CoinsOnUpgrades,
	spent50000CoinsOnUpgrades,
	spend100000Coins,
	serve500Pasta,
	serve200RedPasta,
	serve200WhitePasta,
	serve200CheesePasta,
	serve300Drinks,
	serve300Coffee,
	serve200GarlicBread,
	serve200CheeseCakes,
	serve200ChickenWings,
	serve100ChocolateTruffles,
	bake200Cakes,
	serve300Waffles,
	make200IceCreams,
	serve200BubbleTeas,
	serve200Cods,
	serve200Ramen,
	serve100SpaceKebabs,
	serve100Churros,
	serve100Dumplings,
	serve100PorkChops,
	serve100Pancakes,
	serve200HappyCustomers,
	serve50CustomersWearingGlasses,
	play7DaysInARow,
	play30Days,
	clear10LevelsWith3StarsInARow,
	clear10LevelsWithoutLosingCustomerInARow,
	clear20LevelsWithoutBurningDish,
	clear10LevelsWithTipFromAllCustomers,
	clear10LevelsServingAllPasta,
	clear10LevelsServingAllCheeseCakes,
	unlock50Items,
	fund5PartyBuses,
	own10Speakers,
	clear20AlpineLevelsWith3Stars,
	collect5000CoinsFromDailyReward,
	earn5000CoinsFromPasta,
	serve500CustomersInTexMex,
	collectAllStarsInOrientalStreet,
	/// <summary>
	/// The last value is 56, so the enum has the 57 members that noOfAchievements counts.
	/// </summary>
	collectStarsInAllCities
}

/// <summary>
/// One achievement: its reward, its progress toward the target and whether it is unlocked
/// (target reached) and claimed (reward taken).
/// </summary>
[Serializable]
public class CustomAchievement
{
	public int id;
	public string name;
	public int targetProgress;
	/// <summary>
	/// Never above targetProgress once CheckAchievements has run for this achievement, because it
	/// clamps the counter it reads.
	/// </summary>
	public int currentProgress;
	public int xp;
	public int coins;
	public bool isUnlocked;
	public bool isClaimed;

	/// <summary>
	/// Progress starts at 0 and both flags at false; CreateAchievements then overwrites them from
	/// PlayerPrefs.
	/// </summary>
	public CustomAchievement(int id, string name, int targetProgress, int xp, int coins)
	{
		this.id = id;
		this.name = name;
		this.targetProgress = targetProgress;
		this.xp = xp;
		this.coins = coins;
	}
}

/// <summary>
/// Keeps the achievements of the achievements tab. CheckAchievements reads the progress of one
/// achievement from the game's counters (Global) and unlocks it once the target is reached; the
/// player then claims the reward from its row (UIForAchievement). Progress, unlock and claim are
/// kept in PlayerPrefs.
/// </summary>
public class CustomAchievementsManager : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so it stays null until a component has woken; the static achievement array
	/// does not depend on it.
	/// </summary>
	public static CustomAchievementsManager instance;

	/// <summary>
	/// Must equal the number of table rows in CreateAchievements, because C# rejects an array
	/// initializer whose row count differs from the declared dimension.
	/// </summary>
	public const int noOfAchievements = 57;

	/// <summary>
	/// Built once, when the class is first used, so the saved progress is read from PlayerPrefs at
	/// that moment.
	/// </summary>
	public static CustomAchievement[] customAchievements = CreateAchievements();

	// Set by a claim from an achievement row, so that AchievementsState keeps the scroll position
	// while it redraws the tab.
	public bool claimAchievementClicked = false;

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Missing PlayerPrefs keys give progress 0 and both flags false, so a player with no saved
	/// data starts every achievement locked and unclaimed.
	/// </summary>
	static CustomAchievement[] CreateAchievements()
	{
		// target, xp, coins per id, in the order of CustomAchievementsIDs.
		int[,] table = new int[noOfAchievements, 3]
		{
			{ 100, 10, 100 }, { 1000, 25, 500 }, { 5000, 50, 2000 }, { 10000, 25, 500 },
			{ 100000, 25, 1000 }, { 1000000, 100, 5000 }, { 500, 50, 1000 }, { 200, 50, 2000 },
			{ 20, 25, 500 }, { 1, 10, 200 }, { 1, 10, 100 }, { 20, 10, 200 },
			{ 50, 15, 400 }, { 2000, 100, 5000 }, { 10000, 25, 500 }, { 50000, 50, 2000 },
			{ 100000, 75, 3000 }, { 500, 25, 500 }, { 200, 15, 300 }, { 200, 15, 300 },
			{ 200, 15, 300 }, { 300, 15, 300 }, { 300, 15, 300 }, { 200, 15, 300 },
			{ 200, 15, 300 }, { 200, 15, 300 }, { 100, 15, 300 }, { 200, 15, 300 },
			{ 300, 15, 300 }, { 200, 15, 300 }, { 200, 15, 300 }, { 200, 15, 300 },
			{ 200, 15, 300 }, { 100, 15, 300 }, { 100, 15, 300 }, { 100, 15, 300 },
			{ 100, 15, 300 }, { 100, 15, 300 }, { 200, 15, 300 }, { 50, 15, 300 },
			{ 7, 25, 500 }, { 30, 50, 1000 }, { 10, 25, 500 }, { 10, 25, 500 },
			{ 20, 25, 500 }, { 10, 25, 500 }, { 10, 25, 500 }, { 10, 25, 500 },
			{ 50, 25, 500 }, { 5, 25, 500 }, { 10, 25, 500 }, { 20, 25, 500 },
			{ 5000, 25, 500 }, { 5000, 25, 500 }, { 500, 25, 500 }, { 120, 50, 1000 },
			{ 1500, 100, 5000 }
		};

		CustomAchievement[] achievements = new CustomAchievement[noOfAchievements];
		for (int i = 0; i < noOfAchievements; i++)
		{
			// The name is the enum member's name, such as serve100Customers; row 0 of the table
			// gives it target 100, 10 XP and 100 coins.
			achievements[i] = new CustomAchievement(i, ((CustomAchievementsIDs)i).ToString(), table[i, 0], table[i, 1], table[i, 2]);
			// Keys are suffixed with the id, such as CustomAchievementProgress0, the same keys
			// SaveCustomAchievements writes.
			achievements[i].currentProgress = PlayerPrefs.GetInt("CustomAchievementProgress" + i, 0);
			achievements[i].isUnlocked = PlayerPrefs.GetInt("CustomAchievementUnlocked" + i, 0) == 1;
			achievements[i].isClaimed = PlayerPrefs.GetInt("CustomAchievementClaimed" + i, 0) == 1;
		}
		return achievements;
	}

	/// <summary>
	/// Reads the progress of one achievement and unlocks it once the target is reached. An
	/// unlocked achievement keeps its progress at the target.
	/// </summary>
	public void CheckAchievements(CustomAchievementsIDs id)
	{
		// The enum value is used directly as the array index, which holds because the array is
		// built in enum order.
		CustomAchievement achievement = customAchievements[(int)id];
		// An unlocked achievement is never read again, so it unlocks, counts and reports only
		// once.
		if (achievement.isUnlocked)
			return;

		// For example, with 250 customers served, serve100Customers gets 100 and unlocks, while
		// serve1000Customers reads the same 250, stays below its 1000 and remains locked.
		achievement.currentProgress = Mathf.Min(GetProgress(id), achievement.targetProgress);
		if (achievement.currentProgress >= achievement.targetProgress)
		{
			achievement.isUnlocked = true;
			Global.achievementCompletedCount++;
			Global.achievementName = achievement.name;
			// Global.achievementID is 1-based, matching the "ach" + (id + 1) titles, while the
			// array index stays 0-based.
			Global.achievementID = achievement.id + 1;
			AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.achievement_cleared);
			// Progress reaches PlayerPrefs here only on an unlock; a locked achievement's new
			// progress stays in memory until a later save.
			SaveCustomAchievements();
		}
	}

	/// <summary>
	/// Each id maps to one counter or flag in Global, or to a count worked out from the star array;
	/// an id the switch does not list gets 0, which never reaches a positive target.
	/// </summary>
	int GetProgress(CustomAchievementsIDs id)
	{
		switch (id)
		{
		case CustomAchievementsIDs.serve100Customers:
		case CustomAchievementsIDs.serve1000Customers:
		case CustomAchievementsIDs.serve5000Customers:
			return Global.totalNoOfCustomersServed;
		case CustomAchievementsIDs.earn10000Tips:
			return Global.totalTipsEarned;
		case CustomAchievementsIDs.earn100000Coins:
		case CustomAchievementsIDs.earn1000000Coins:
			return Global.totalCoinsEarnedThroughoutTheGame;
		case CustomAchievementsIDs.earn500Gems:
			return Global.totalGemsEarnedThroughoutTheGame;
		case CustomAchievementsIDs.Complete200Levels:
			return CalculateLevelsCompleted();
		case CustomAchievementsIDs.complete20LevelsInADay:
			return Global.noOfLevelCompletedInADay;
		case CustomAchievementsIDs.earn200MoreCoinsThanTheTargetScore:
			// Flags become 1 or 0 against a target of 1 (rows 9 and 10 of the table), so one true
			// flag unlocks the achievement.
			return Global.isEarningDifferenceFromTargetIs200 ? 1 : 0;
		case CustomAchievementsIDs.leaveBurntMeal:
			return Global.leaveBurntMealMoreThanAMinute ? 1 : 0;
		// These three share totalGemsSpent with targets 20, 50 and 2000, so the same spending
		// unlocks them in turn.
		case CustomAchievementsIDs.spend20Gems:
		case CustomAchievementsIDs.spend50Gems:
		case CustomAchievementsIDs.Spend2000diamonds:
			return Global.totalGemsSpent;
		// All three read totalCoinsSpent, with targets 10000, 50000 and 100000, and unlock in that
		// order.
		case CustomAchievementsIDs.spend10000CoinsOnUpgrades:
		case CustomAchievementsIDs.spent50000CoinsOnUpgrades:
		case CustomAchievementsIDs.spend100000Coins:
			return Global.totalCoinsSpent;
		case CustomAchievementsIDs.serve500Pasta:
			return Global.totalNoOfPastaServed;
		case CustomAchievementsIDs.serve200RedPasta:
			return Global.totalNoOfRedPastaServed;
		case CustomAchievementsIDs.serve200WhitePasta:
			return Global.totalNoOfWhitePastaServed;
		case CustomAchievementsIDs.serve200CheesePasta:
			return Global.totalNoOfCheesePastaServed;
		case CustomAchievementsIDs.serve300Drinks:
			return Global.totalNoOfDrinksServed;
		case CustomAchievementsIDs.serve300Coffee:
			return Global.totalNoOfCoffeeServed;
		case CustomAchievementsIDs.serve200GarlicBread:
			return Global.totalNoOfGarlicBreadServed;
		case CustomAchievementsIDs.serve200CheeseCakes:
			return Global.totalNoOfCheeseCakeServed;
		case CustomAchievementsIDs.serve200ChickenWings:
			return Global.totalNoOfChickenWingsServed;
		case CustomAchievementsIDs.serve100ChocolateTruffles:
			return Global.totalNoOfChocolateTruffleServed;
		case CustomAchievementsIDs.bake200Cakes:
			return Global.totalNoOfCakeBaked;
		case CustomAchievementsIDs.serve300Waffles:
			return Global.totalNoOfWaffleServed;
		case CustomAchievementsIDs.make200IceCreams:
			return Global.NoOfIceCreamDishesMade;
		case CustomAchievementsIDs.serve200BubbleTeas:
			return Global.NoOfBubbleTeaServed;
		case CustomAchievementsIDs.serve200Cods:
			return Global.NoOfCodServed;
		case CustomAchievementsIDs.serve200Ramen:
			return Global.NoOfRamenServed;
		case CustomAchievementsIDs.serve100SpaceKebabs:
			return Global.NoOfSpaceKababServed;
		case CustomAchievementsIDs.serve100Churros:
			return Global.NoOfChurrosServed;
		case CustomAchievementsIDs.serve100Dumplings:
			return Global.NoOfDumplingDishesServed;
		case CustomAchievementsIDs.serve100PorkChops:
			return Global.NoOfBBQPorkChopServed;
		case CustomAchievementsIDs.serve100Pancakes:
			return Global.NoOfBreakfastPanCakeServed;
		case CustomAchievementsIDs.serve200HappyCustomers:
			return Global.noOfHappyCustomer;
		case CustomAchievementsIDs.serve50CustomersWearingGlasses:
			return Global.noOfCustomerServedWearingGlasses;
		case CustomAchievementsIDs.play7DaysInARow:
			return Global.totalNoOfConsecutiveDaysPlayed;
		case CustomAchievementsIDs.play30Days:
			return Global.noOfDaysPlayerPlayed;
		case CustomAchievementsIDs.clear10LevelsWith3StarsInARow:
			return Global.noOfLevelClearedConsecutivelyWith3Stars;
		case CustomAchievementsIDs.clear10LevelsWithoutLosingCustomerInARow:
			return Global.noOfLevelsClearedWithoutLosingCustomerConsecutively;
		case CustomAchievementsIDs.clear20LevelsWithoutBurningDish:
			return Global.noOfLevelClearedWithoutBurningDish;
		case CustomAchievementsIDs.clear10LevelsWithTipFromAllCustomers:
			return Global.noOfLevelsClearedWithTipFromAllCustomers;
		case CustomAchievementsIDs.clear10LevelsServingAllPasta:
			return Global.noOfLevelClearedConsecutivelyByServingAllPasta;
		case CustomAchievementsIDs.clear10LevelsServingAllCheeseCakes:
			return Global.noOfLevelsClearedWithAllCheeseCakeServed;
		case CustomAchievementsIDs.unlock50Items:
			return Global.totalNumberOfItemsUnlocked;
		case CustomAchievementsIDs.fund5PartyBuses:
			return Global.noOfPartyBusFunded;
		case CustomAchievementsIDs.own10Speakers:
			return Global.totalNooFSpeakersOwned;
		case CustomAchievementsIDs.clear20AlpineLevelsWith3Stars:
			return Global.NoOfLevelsCompleted3StarsAlpine;
		case CustomAchievementsIDs.collect5000CoinsFromDailyReward:
			return Global.totalCoinsCollectedFromDailyReward;
		case CustomAchievementsIDs.earn5000CoinsFromPasta:
			return Global.totalNoOfCoinsEarnedFromServingPasta;
		case CustomAchievementsIDs.serve500CustomersInTexMex:
			return Global.NoOfCustomersServedInTexMex;
		case CustomAchievementsIDs.collectAllStarsInOrientalStreet:
			// The city's enum value picks its block of the star array; the target for this id is
			// 120 stars.
			return CalculateStarsPerCity((int)Global.City.OrientalStreet);
		case CustomAchievementsIDs.collectStarsInAllCities:
			// -1 sums the whole star array, against a target of 1500.
			return CalculateStarsPerCity(-1);
		}
		return 0;
	}

	/// <summary>
	/// Levels with at least one star, over all cities.
	/// </summary>
	static int CalculateLevelsCompleted()
	{
		int count = 0;
		// Counts every entry of the whole array with a value above 0, whatever city it belongs to;
		// Complete200Levels needs 200.
		for (int i = 0; i < Global.starsAchievedPerLevel.Length; i++)
		{
			if (Global.starsAchievedPerLevel[i] > 0)
				count++;
		}
		return count;
	}

	/// <summary>
	/// The stars earned in the normal levels of one city (its block of the flat star array
	/// starts at cityIndex × the city's level count), or in all cities for -1.
	/// </summary>
	public int CalculateStarsPerCity(int cityIndex)
	{
		int stars = 0;
		int start = 0;
		int end = Global.starsAchievedPerLevel.Length;
		if (cityIndex >= 0)
		{
			// For example, city 3 with 40 levels reads indices 120 to 159; end is cut at the array
			// length, so a block reaching past it is shortened or empty.
			start = cityIndex * Global.totalLevelsPerCity[cityIndex];
			end = Mathf.Min(start + Global.totalLevelsPerCity[cityIndex], Global.starsAchievedPerLevel.Length);
		}
		for (int i = start; i < end; i++)
		{
			// Only values 1 to 3 count: entries 3, 2, 0 and 5 add up to 5.
			if (Global.starsAchievedPerLevel[i] > 0 && Global.starsAchievedPerLevel[i] <= 3)
				stars += Global.starsAchievedPerLevel[i];
		}
		return stars;
	}

	/// <summary>
	/// Keeps the progress, unlock and claim of every achievement in PlayerPrefs.
	/// </summary>
	public void SaveCustomAchievements()
	{
		// Writes all three keys of every achievement, not just the one that changed.
		for (int i = 0; i < customAchievements.Length; i++)
		{
			PlayerPrefs.SetInt("CustomAchievementProgress" + i, customAchievements[i].currentProgress);
			PlayerPrefs.SetInt("CustomAchievementUnlocked" + i, customAchievements[i].isUnlocked ? 1 : 0);
			PlayerPrefs.SetInt("CustomAchievementClaimed" + i, customAchievements[i].isClaimed ? 1 : 0);
		}
		// PlayerPrefs.Save writes the changes to disk now instead of waiting for the application
		// to quit.
		PlayerPrefs.Save();
	}
}
