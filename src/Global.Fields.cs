/*
 * The plain static fields of Global: per-city progress arrays, the level and unlock tables that
 * the game config fills (ConfigResponse), and the scratch values of the running level and of the
 * analytics events.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class Global
{
	// 17 cities are playable (scenes City1..City17); the bundle tables keep 24 slots as Game does.
	public const int totalCities = 17;
	/// <summary>
	/// Only citiesDownloadable, citiesDownloaded and bundleVersion use this length. Every other
	/// per-city array has totalCities entries, so a loop up to totalBundleSlots must not touch
	/// those arrays: index 17 through 23 would be out of range there.
	/// </summary>
	public const int totalBundleSlots = 24;
	/// <summary>
	/// This sizes the flat stars array to 17 × 40 = 680 entries, indices 0 to 679.
	/// </summary>
	public const int levelsPerCity = 40;
	/// <summary>
	/// This sizes the flat challenge stars array to 17 × 15 = 255 entries, indices 0 to 254.
	/// </summary>
	public const int challengeLevelsPerCity = 15;
	/// <summary>
	/// This gives starsAchievedPerSeasonalEvent 15 entries; unlike the other stars arrays, it is
	/// not multiplied by a city count.
	/// </summary>
	public const int seasonalEventLevels = 15;

	#region City and level progress
	/// <summary>
	/// Used as the index into every per-city array below, so it must stay in 0..16; 0 is
	/// City.PastaStreet.
	/// </summary>
	public static int cityID = 0;
	/// <summary>
	/// Level numbers count from 1 while the arrays count from 0, which is why the stars index
	/// subtracts 1.
	/// </summary>
	public static int levelNumber = 1;
	/// <summary>
	/// Starts at 1, like levelNumber; it is a separate counter for challenge levels.
	/// </summary>
	public static int challangeLevelNumber = 1;
	public static int seasonalEventLevelNo = 1;
	/// <summary>The weekly challenge's city, -1 while none is picked; saved, as the challenge's start is.</summary>
	public static int cityIDForEnableChallenge
	{
		// Each read goes to PlayerPrefs; nothing is cached. A missing key reads as -1, the same
		// value as "no city picked".
		get { return PlayerPrefs.GetInt("cityIDForEnableChallenge", -1); }
		// The write goes to PlayerPrefs at once. Unity keeps it on disk after PlayerPrefs.Save or
		// a normal quit.
		set { PlayerPrefs.SetInt("cityIDForEnableChallenge", value); }
	}
	/// <summary>
	/// Unlike the saved property above, this is held only in memory and is -1 again on every
	/// launch.
	/// </summary>
	public static int cityIDForEnableChallengeOnServer = -1;
	/// <summary>
	/// Stored under its own key with its own -1 default. Setting this or cityIDForEnableChallenge
	/// never changes the other.
	/// </summary>
	public static int preCityIDForEnableChallenge
	{
		get { return PlayerPrefs.GetInt("preCityIDForEnableChallenge", -1); }
		set { PlayerPrefs.SetInt("preCityIDForEnableChallenge", value); }
	}

	/// <summary>
	/// Every element is 0 until filled; index it by cityID.
	/// </summary>
	public static int[] currentLevelNo = new int[totalCities];
	public static int[] nextLevelNo = new int[totalCities];
	/// <summary>
	/// These are challenge copies of the two arrays above; each is 17 long, indexed by cityID.
	/// </summary>
	public static int[] challangeCurrentLevelNo = new int[totalCities];
	public static int[] challangeNextLevelNo = new int[totalCities];
	/// <summary>
	/// Plain ints that are 0 at launch; the seasonal event has a single level track, not one per
	/// city.
	/// </summary>
	public static int seasonalEventCurrentLevelNo;
	public static int seasonalEventNextLevelNo;

	/// <summary>Flat per-level stars: city * totalLevelsPerCity[city] + level - 1.</summary>
	public static int[] starsAchievedPerLevel = new int[totalCities * levelsPerCity];
	/// <summary>
	/// Flat like starsAchievedPerLevel, with 255 entries, 15 per city.
	/// </summary>
	public static int[] starsAchievedPerChallangeLevel = new int[totalCities * challengeLevelsPerCity];
	public static int[] starsAchievedPerSeasonalEvent = new int[seasonalEventLevels];

	/// <summary>
	/// One flag per city, all false at launch; nothing in this file sets them.
	/// </summary>
	public static bool[] isCityDataLoadedFromCloud = new bool[totalCities];
	public static bool[] citiesUnlocked = new bool[totalCities];
	/// <summary>
	/// 24 entries, while citiesUnlocked has 17; the two are indexed in the same way only for slots
	/// 0 to 16.
	/// </summary>
	public static bool[] citiesDownloadable = new bool[totalBundleSlots];
	public static bool[] citiesDownloaded = new bool[totalBundleSlots];
	public static bool[] lastLevelPopUpShowedPerCity = new bool[totalCities];
	public static bool[] lastLevelPopUpShowedPerCityWithAll3StarComplete = new bool[totalCities];
	public static int[] allStarLevelsCountPerCity = new int[totalCities];
	public static int[] latestLevelUnlocked = new int[totalCities];
	public static int[] latestChallangeLevelUnlocked = new int[totalCities];
	/// <summary>
	/// Starts empty. Reading a missing key with the indexer throws KeyNotFoundException, so check
	/// first with ContainsKey or TryGetValue.
	/// </summary>
	public static Dictionary<int, List<string>> levelAllStars = new Dictionary<int, List<string>>();
	/// <summary>
	/// The values are array references, so writing into an array taken from this dictionary changes
	/// the stored entry too.
	/// </summary>
	public static Dictionary<int, int[]> levelAttemptCountPerCity = new Dictionary<int, int[]>();
	/// <summary>
	/// The fixed length of 35 is not tied to totalCities or levelsPerCity.
	/// </summary>
	public static bool[] seg_container = new bool[35];
	/// <summary>
	/// Same length as seg_container, so element-by-element copies between the two stay in range.
	/// </summary>
	public static bool[] seg_temp_container = new bool[35];
	/// <summary>
	/// A List allows duplicate keys; adding the same key twice stores it twice.
	/// </summary>
	public static List<int> listOfKeysToBePushedtoCloud = new List<int>();
	/// <summary>
	/// SaveQuestData copies only the first three quests here because of its length guard;
	/// ResetQuestData clears all three.
	/// </summary>
	public static bool[] isQuestUnlocked = new bool[3];
	#endregion

	#region Challenge (cook-off) and seasonal event
	public static bool[] isChallengeEnabled = new bool[totalCities];
	public static bool[] isChallangeUnlocked = new bool[totalCities];
	public static bool[] isChallangeCompleted = new bool[totalCities];
	public static bool[] isChallangeRewardClaimed = new bool[totalCities];
	public static bool[] isChallengeShownForNewCity = new bool[totalCities];
	/// <summary>
	/// Seventeen literal -1 entries; the length comes from the literal, not from totalCities.
	/// </summary>
	public static int[] randomCitiesChallengeArray = new int[] { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 };
	public static bool[] isChallangedtimerEnd = new bool[totalCities];
	/// <summary>
	/// Entries are null until assigned, so check them before any string call.
	/// </summary>
	public static string[] challangeTimer = new string[totalCities];
	/// <summary>
	/// SavenotificationDateForChallenge writes entry i to the key "notificationDateForChallenge" +
	/// i, so set the entry before that call.
	/// </summary>
	public static string[] notificationDateForChallenge = new string[totalCities];
	public static int[] challangeRemaingTimeForNotifiInSec = new int[totalCities];
	/// <summary>
	/// Date parts of the challenge start, kept as separate ints; all are 0 at launch and are not
	/// saved here.
	/// </summary>
	public static int challangeStartDate;
	public static int challangeStartMonth;
	public static int challangeStartYear;
	public static string challangeStartTime;
	public static int challangeElapsedTime = 96;
	public static bool[] Lfirebase_Unlocked = new bool[totalCities];
	public static bool[] Lfirebase_Enabled = new bool[totalCities];
	public static bool[] Lfirebase_Completed = new bool[totalCities];
	/// <summary>
	/// Per-city totals, all 0 at launch and held in memory only.
	/// </summary>
	public static int[] totalCoinsEarnedPerChallengeLocation = new int[totalCities];
	public static int[] totalGemsEarnedPerChallengeLocation = new int[totalCities];
	/// <summary>Challenges cleared in all; saved.</summary>
	public static int challengeCountForAnalytics
	{
		// Being a property, challengeCountForAnalytics++ reads PlayerPrefs and then writes it: a
		// stored 4 becomes 5.
		get { return PlayerPrefs.GetInt("challengeCountForAnalytics", 0); }
		set { PlayerPrefs.SetInt("challengeCountForAnalytics", value); }
	}
	/// <summary>
	/// Not saved, so it reads true again on every launch.
	/// </summary>
	public static bool ChallengeFirstTime = true;

	/// <summary>
	/// Five independent flags, all false at launch; setting one leaves the others as they are.
	/// </summary>
	public static bool isSeasonalEventEnabled;
	public static bool isSeasonalEventUnlocked;
	public static bool isSeasonalEventCompleted;
	public static bool isSeasonalEventRewardClaimed;
	public static bool isSeasonalEventBoughtIn;
	#endregion

	#region Tables from the game config (ConfigResponse)
	/// <summary>
	/// Starts equal to totalCities. The arrays keep their size from the constant, so a larger count
	/// would index past their ends.
	/// </summary>
	public static int totalCitiesImplemented = totalCities;
	public static int totalCitiesImplementedForChallengeMode = totalCities;
	/// <summary>
	/// All zeros until filled. With the stars formula, city 3 and level 5 with 40 levels gives 3 ×
	/// 40 + 5 − 1 = 124.
	/// </summary>
	public static int[] totalLevelsPerCity = new int[totalCities];
	public static int[] totalChallengeLevelsPerCity = new int[totalCities];
	/// <summary>
	/// This default is lower than levelsPerCity, which still sizes the stars array at 40 per city.
	/// </summary>
	public static int numberOfLevelsInSpaceStreet = 30;
	/// <summary>
	/// Empty at launch, so any index throws until a filled array replaces it.
	/// </summary>
	public static int[] bonusLevel = new int[0];
	/// <summary>
	/// The second dimension is 0: GetLength(0) is 17 and GetLength(1) is 0, so any [c, j] throws
	/// until the array is reassigned.
	/// </summary>
	public static int[,] bonusLevelCoinAmount = new int[totalCities, 0];
	public static int[] bonusLevelIndexPerCity = new int[totalCities];
	public static int[] dailyBonusAmount = new int[totalCities];
	/// <summary>
	/// Entries are null until assigned.
	/// </summary>
	public static string[] dailyBonusTimer = new string[totalCities];
	public static int[] unlockCityExperienceLevel = new int[totalCities];
	public static int[] unlockCityCoinsRequired = new int[totalCities];
	public static int[] unlockCityGemsRequired = new int[totalCities];
	public static int unlockCasinoExperienceLevel;
	public static int[] challengeCoinCost = new int[totalCities];
	public static int[] challengeGemCost = new int[totalCities];
	public static int[] challengeCoinRewarded = new int[totalCities];
	public static int[] challengeGemRewarded = new int[totalCities];
	public static float carnivalChallengeRewardMultipierInPercent = 1f;
	public static int[] Lfirebase_allproductUnlockedIncity = new int[totalCities];
	/// <summary>
	/// One version per bundle slot, 24 entries, all 0 at launch.
	/// </summary>
	public static int[] bundleVersion = new int[totalBundleSlots];
	public static int noOfAssetBundleNeedsToBeUpdated;
	/// <summary>Sorting layer of each customer slot (MoveCustomer.customerNumber) when it walks normally.</summary>
	public static string[] defaultCharacterLayer = { "Customer1", "Customer2", "Customer3", "Customer4", "Customer5", "Customer6", "Customer7", "Customer8" };
	public static int dishBurnTime = 10;
	public static int welcomeBackRewardAmount;
	public static int seasonalEventCoinRewarded;
	public static int seasonalEventGemRewarded;
	public static int upgradeCostForMission;
	public static int persistentStarterPackGapDay;
	public static string persistentStarterPackData;
	#endregion

	#region Boot and server switches
	/// <summary>The game config text; the splash waits for it to be non-empty.</summary>
	public static string gameData;
	/// <summary>
	/// Null until assigned; unlike gameData, nothing in this file waits on it.
	/// </summary>
	public static string levelGamedata;
	/// <summary>
	/// The only switch in this region that starts true; the others start false.
	/// </summary>
	public static bool isDemoLevelEnabled = true;
	public static bool isTPInitialized;
	public static bool isCustomPermissionPopupShown;
	public static bool isCyberMondayEnabledOnServer;
	public static bool isThanksGivingEnabledOnServer;
	public static bool isUpdateAvailableForAndroid;
	public static bool isOfferEnableFromServer;
	public static bool isStarterPackSwitchOn;
	public static bool isRateEnabledFromServer;
	public static bool isPersistentStarterPackEnabled;
	public static bool isDailyQuestEnabledFromSwrve;
	public static bool isLowPayoutQuestBucket;
	public static bool isPartyBusDisabled;
	public static bool isCasinoEnabled;
	public static bool isCheatEnabled;
	public static bool isDiscountAvailableForCity;
	public static bool isBoosterDataAvailableInPB;
	public static bool setlanguageOnce;
	/// <summary>
	/// Starts as an empty string rather than null, so it can be compared without a null check.
	/// </summary>
	public static string previousSceneName = "";
	public static string bucketID;
	public static string experimentID;
	public static string dailyQuestVariant;
	public static string serverTimeForQuest;
	public static string currentOfferType;
	public static string currentOfferTriggerDate;
	public static string IAPCurrencyCode;
	public static string IAPPrice;
	/// <summary>The player's purchases in USD in all; saved.</summary>
	public static double totalUsdSpentOnIap
	{
		// The double passes through a float. 0.1 is stored as 0.1f and reads back as
		// 0.100000001490116, and 1234567.89 reads back as 1234568.
		get { return PlayerPrefs.GetFloat("totalUsdSpentOnIap", 0); }
		set { PlayerPrefs.SetFloat("totalUsdSpentOnIap", (float)value); }
	}
	public static int totalOffersCompleted;
	public static int tempPurchasesDone;
	public static List<string> userFBAgeRange = new List<string>();
	/// <summary>
	/// Initial text of the status string; it stays in memory and is not saved here.
	/// </summary>
	public static string partyBusStatus = "Bus Idle";
	#endregion

	#region Screen and flow flags
	/// <summary>
	/// These flags are in memory only, all false at launch, and nothing in this file clears them.
	/// </summary>
	public static bool loadCitySelectionState;
	public static bool loadCitySelectionStateFromIngame;
	public static bool loadExteriorUpgradeScreen;
	public static bool loadInteriorUpgradeScreen;
	public static bool loadLevelSelectionScreen;
	public static bool isGamePlayState;
	public static bool isTapped;
	public static bool isPlayerLevelUp;
	public static bool isShowingDailyReward;
	public static bool allLevelComplete;
	/// <summary>The quest gift box pays once; saved.</summary>
	public static bool isGiftBoxClaimed
	{
		get { return PlayerPrefsX.GetBool("isGiftBoxClaimed", false); }
		set { PlayerPrefsX.SetBool("isGiftBoxClaimed", value); }
	}
	/// <summary>The Google Play free coins are earned once; saved.</summary>
	public static bool isGoogleplayLoggedinOnceFreenCoin
	{
		get { return PlayerPrefsX.GetBool("isGoogleplayLoggedinOnceFreenCoin", false); }
		set { PlayerPrefsX.SetBool("isGoogleplayLoggedinOnceFreenCoin", value); }
	}
	public static bool isSpecialOfferStarterPackAutoPitch;
	/// <summary>The rating popup after level 6 shows once; saved.</summary>
	public static bool Enable_count
	{
		get { return PlayerPrefsX.GetBool("Enable_count", false); }
		set { PlayerPrefsX.SetBool("Enable_count", value); }
	}
	public static bool m_bIsAchievementOnBoarding;
	public static bool m_bIsRefreshFromSettings;
	public static bool autoEnableQuestPopup;
	/// <summary>Quests are on for this player; saved under its own name, off until set.</summary>
	public static bool shouldActivateQuestForPlayer
	{
		get { return PlayerPrefsX.GetBool("shouldActivateQuestForPlayer", false); }
		set { PlayerPrefsX.SetBool("shouldActivateQuestForPlayer", value); }
	}
	public static bool questFTUE;
	public static bool questNotification;
	public static bool isDailyQuestOpenFromOnBoarding;
	/// <summary>Saved, as the other onboarding flags.</summary>
	public static bool isDailyQuestGeneralOnBoardingDone
	{
		get { return PlayerPrefsX.GetBool("isDailyQuestGeneralOnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("isDailyQuestGeneralOnBoardingDone", value); }
	}
	/// <summary>Saved, as the other onboarding flags.</summary>
	public static bool isLevelUpOnBoardingDone
	{
		get { return PlayerPrefsX.GetBool("isLevelUpOnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("isLevelUpOnBoardingDone", value); }
	}
	/// <summary>The burnt-sauce tutorial shows once per player; saved, as the other onboarding flags.</summary>
	public static bool isBurnedPastaOnBoardingDone
	{
		get { return PlayerPrefsX.GetBool("isBurnedPastaOnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("isBurnedPastaOnBoardingDone", value); }
	}
	/// <summary>The quest location's turn, moved on each quest day; saved.</summary>
	public static int specificQuestLocationIndex
	{
		// A missing key reads as 0. Nothing here bounds the value, so wrapping back to the first
		// location is up to the caller.
		get { return PlayerPrefs.GetInt("specificQuestLocationIndex", 0); }
		set { PlayerPrefs.SetInt("specificQuestLocationIndex", value); }
	}
	/// <summary>The engagement events fire once each; saved.</summary>
	public static bool ow_engagement_1
	{
		// Three separate keys, each false until set; setting one engagement flag leaves the others
		// unchanged.
		get { return PlayerPrefsX.GetBool("ow_engagement_1", false); }
		set { PlayerPrefsX.SetBool("ow_engagement_1", value); }
	}
	public static bool ow_engagement_2
	{
		get { return PlayerPrefsX.GetBool("ow_engagement_2", false); }
		set { PlayerPrefsX.SetBool("ow_engagement_2", value); }
	}
	public static bool ow_engagement_3
	{
		get { return PlayerPrefsX.GetBool("ow_engagement_3", false); }
		set { PlayerPrefsX.SetBool("ow_engagement_3", value); }
	}
	#endregion

	#region Level run scratch
	/// <summary>
	/// Per-level values held in memory; nothing in this file clears them between levels.
	/// </summary>
	public static int tipEarnedInCurrentLevel;
	public static bool isMainDishMadeInKitchen;
	public static bool isEarningDifferenceFromTargetIs200;
	public static bool isCustomerLost;
	public static bool isDishBurned;
	public static bool leaveBurntMealMoreThanAMinute;
	public static bool isSandwichMadewithAllIngredients;
	public static bool isDontLeaveAnyDishOrIngredienBehindAtEndOfLevel;
	public static bool isDontLeaveAnyDishOrIngredienBehindAtEndOfLevelInCity4;
	public static bool isDontLeaveAnyDishOrIngredienBehindAtEndOfLevelInSpaceStreet;
	/// <summary>
	/// Like the rest of this region, not saved, and 0 only at launch.
	/// </summary>
	public static int earnedStars;
	public static int earnedXP;
	public static float delayInDelivery;
	public static int totalItemsOrdered;
	public static int totalItemsServed;
	public static int noOfCustomersServedInCurrentLevel;
	public static int totalNoOfCustomers;
	public static int noOfPastaOrderedInALevel;
	public static int noOfPastaServedInALevel;
	public static int noOfCheeseCakeOrderedInALevel;
	public static int noOfCheeseCakeServedInALevel;
	public static int totalTipPayableInALevel;
	public static int totalTipRecievedInALevel;
	#endregion

	#region Analytics scratch
	public static string sourceType;
	public static string sourceName;
	public static string gcSourced;
	public static string pcSourced;
	/// <summary>
	/// Each double sits beside a string of the same meaning; setting one does not update the other.
	/// </summary>
	public static double gcSourcedDouble;
	public static double pcSourcedDouble;
	public static string gcSunk;
	public static string pcSunk;
	public static double gcSunkDouble;
	public static double pcSunkDouble;
	public static int xpSourced;
	public static string sinkType;
	public static string currencySunkNameForSwrve;
	public static string offerID;
	public static string pitchResult;
	public static string pitchID;
	public static string ctaSource;
	public static string skuOfProduct;
	public static string sKUGCValue;
	public static string sKUPCValue;
	public static string offerNameForSpecialOffer;
	public static string placementName;
	/// <summary>
	/// Defaults that count as set text, not null, from launch on.
	/// </summary>
	public static string invokedFromState = "NullStateID";
	public static string cancellationMessage = "no_internet_connection";
	/// <summary>
	/// Starts as string.Empty rather than null, as do the next few initialised strings.
	/// </summary>
	public static string newScreenTab = string.Empty;
	public static string dismissType = "close_button";
	public static string nextAction;
	public static string itemServed = string.Empty;
	public static string orderedItemsList = string.Empty;
	public static string missionAchievementID = string.Empty;
	public static string upgradeName;
	public static string launchSource;
	public static string notificationType;
	public static string writePermissionStatus;
	public static string analytics_FBID;
	public static string analytics_playerMode;
	public static string loadTimeNetworkType;
	public static string loadTimeScenario = string.Empty;
	public static string questLoadReason;
	public static string questSourceScreen;
	public static string dailyQuestName;
	public static string dailyQuestSubTitle;
	public static int dailyQuestID;
	public static string missionName;
	public static int missionID;
	public static string achievementName;
	public static int achievementID;
	/// <summary>
	/// Starts at 1, while cityID starts at 0.
	/// </summary>
	public static int latestCityUnlocked = 1;
	public static int tapCount;
	public static bool tappedInside;
	public static int tipAmount;
	public static int itemCurrentUpgradeLevel;
	public static int upgradeItemID;
	public static int itemNextUpgradeLevel;
	public static int inviteCount;
	public static int missionCompletedCount;
	public static int achievementCompletedCount;
	public static int noOfFriendsInvited;
	public static int levelNoForAnalytics;
	public static int locationNoForAnalytics;
	public static float loadDelay;
	public static float loadTime;
	public static float totalSecondsForPlayerLevelUp;
	/// <summary>
	/// Captured once, in local time, when Global's static fields are initialized; it does not
	/// advance by itself.
	/// </summary>
	public static DateTime savedDate = DateTime.Now;
	public static double udidForAmazonaPart1;
	public static double udidForAmazonaPart2;
	public static double udidForAmazonaPart3;
	public static double udidForAmazonaPart4;
	#endregion
}
