/*
 * The game config ("ServerData"): WriteDataIntoText keeps the text in the persistent file
 * ServerData.txt, ReadDataFromText reads that file; both then put the config into Global
 * (Global.gameData, the city, level, unlock, bonus and challenge tables and the dish burn time),
 * Products' item XP table and the seasonal event's window, then start the splash's daily ad config check.
 */
using System.IO;
using SimpleJSON;
using UnityEngine;

namespace ConfigCSharp
{
	public class ConfigResponse
	{
		/// <summary>
		/// The writer and the reader use this one path under Application.persistentDataPath, so
		/// text written in one session is what ReadDataFromText finds in the next.
		/// </summary>
		public static string FilePath
		{
			get { return Application.persistentDataPath + "/ServerData.txt"; }
		}

		public void WriteDataIntoText(string text)
		{
			// The text is stored before it is parsed, so the file keeps it even when Apply finds
			// no JSON in it and returns without changing anything.
			File.WriteAllText(FilePath, text);
			Apply(text);
		}

		public void ReadDataFromText()
		{
			// With no stored file nothing is applied: Global keeps whatever values it has,
			// Global.gameData is not set and the ad config check is not started.
			if (File.Exists(FilePath))
				Apply(File.ReadAllText(FilePath));
		}

		private static void Apply(string text)
		{
			JSONNode config = JSON.Parse(text);
			// Text that does not parse leaves every table, switch and Global.gameData as they
			// were.
			if (config == null)
				return;
			// Each scalar key keeps its current value when the config lacks it; a config without
			// welcomeBackRewardAmount leaves Global.welcomeBackRewardAmount untouched.
			Global.totalCitiesImplemented = ReadInt(config, "totalCitiesImplemented", Global.totalCitiesImplemented);
			Global.totalCitiesImplementedForChallengeMode = ReadInt(config, "totalCitiesImplementedForChallengeMode", Global.totalCitiesImplementedForChallengeMode);
			Global.numberOfLevelsInSpaceStreet = ReadInt(config, "numberOfLevelsInSpaceStreet", Global.numberOfLevelsInSpaceStreet);
			Global.unlockCasinoExperienceLevel = ReadInt(config, "unlockCasinoExperienceLevel", Global.unlockCasinoExperienceLevel);
			Global.cityIDForEnableChallengeOnServer = ReadInt(config, "cityIDForEnableChallengeOnServer", Global.cityIDForEnableChallengeOnServer);
			Global.welcomeBackRewardAmount = ReadInt(config, "welcomeBackRewardAmount", Global.welcomeBackRewardAmount);
			Global.seasonalEventCoinRewarded = ReadInt(config, "seasonalEventCoinRewarded", Global.seasonalEventCoinRewarded);
			Global.seasonalEventGemRewarded = ReadInt(config, "seasonalEventGemRewarded", Global.seasonalEventGemRewarded);
			SeasonalEventManager.eventStartDate = config["seasonalEventStartDate"].Value;
			SeasonalEventManager.eventEndDate = config["seasonalEventEndDate"].Value;
			Global.upgradeCostForMission = ReadInt(config, "upgradeCostForMission", Global.upgradeCostForMission);
			Global.persistentStarterPackGapDay = ReadInt(config, "persistentStarterPackGapDay", Global.persistentStarterPackGapDay);
			// The seconds a cooked dish waits on its pan before it burns (Global.dishBurnTime).
			if (config["BurnTime"] != null)
				FryingPanDetails.ParseDishBurnTime(text);
			// The product XP table and the friend-invite reward (ParseProductDetails reads both keys).
			if (config["Products"] != null && config["Invite"] != null)
				Products.ParseProductDetails(text);
			// Read as a float, unlike the integer keys, and only when the key is present.
			if (config["carnivalChallengeRewardMultipierInPercent"] != null)
				Global.carnivalChallengeRewardMultipierInPercent = config["carnivalChallengeRewardMultipierInPercent"].AsFloat;

			// These tables are filled in place and never resized: a list of 5 numbers into an
			// array of 17 overwrites indices 0 to 4, keeps 5 to 16, and numbers past the array's
			// end are dropped.
			ReadInts(config["totalLevelsPerCity"], Global.totalLevelsPerCity);
			ReadInts(config["totalChallengeLevelsPerCity"], Global.totalChallengeLevelsPerCity);
			ReadInts(config["unlockCityExperienceLevel"], Global.unlockCityExperienceLevel);
			ReadInts(config["unlockCityCoinsRequired"], Global.unlockCityCoinsRequired);
			ReadInts(config["unlockCityGemsRequired"], Global.unlockCityGemsRequired);
			ReadInts(config["dailyBonusAmount"], Global.dailyBonusAmount);
			ReadInts(config["challengeCoinCost"], Global.challengeCoinCost);
			ReadInts(config["challengeGemCost"], Global.challengeGemCost);
			ReadInts(config["challengeCoinRewarded"], Global.challengeCoinRewarded);
			ReadInts(config["challengeGemRewarded"], Global.challengeGemRewarded);
			ReadInts(config["Lfirebase_allproductUnlockedIncity"], Global.Lfirebase_allproductUnlockedIncity);
			ReadInts(config["bundleVersion"], Global.bundleVersion);

			JSONNode bonusLevel = config["bonusLevel"];
			if (bonusLevel != null)
			{
				// Unlike the tables above, the bonus level list is replaced by a new array of
				// exactly the server's length.
				Global.bonusLevel = new int[bonusLevel.Count];
				ReadInts(bonusLevel, Global.bonusLevel);
				JSONNode amounts = config["bonusLevelCoinAmount"];
				// The coin table is rebuilt zero-filled, one row per city by one column per bonus
				// level; cells the config does not give stay 0 and values beyond either bound are
				// ignored, so with 3 bonus levels and a city row of 2 amounts that city's third
				// column is 0.
				Global.bonusLevelCoinAmount = new int[Global.totalCities, bonusLevel.Count];
				// When bonusLevelCoinAmount is absent the loop does not run and the whole table
				// stays 0.
				for (int c = 0; amounts != null && c < amounts.Count && c < Global.totalCities; c++)
				{
					for (int i = 0; i < amounts[c].Count && i < bonusLevel.Count; i++)
						Global.bonusLevelCoinAmount[c, i] = amounts[c][i].AsInt;
				}
			}

			JSONNode switches = config["switches"];
			// Without a switches block every switch flag keeps its value; with one, each flag is
			// set from its key.
			if (switches != null)
			{
				Global.isOfferEnableFromServer = switches["isOfferEnableFromServer"].AsBool;
				Global.isStarterPackSwitchOn = switches["isStarterPackSwitchOn"].AsBool;
				Global.isRateEnabledFromServer = switches["isRateEnabledFromServer"].AsBool;
				Global.isCasinoEnabled = switches["isCasinoEnabled"].AsBool;
				Global.isPartyBusDisabled = switches["isPartyBusDisabled"].AsBool;
				Global.isCyberMondayEnabledOnServer = switches["isCyberMondayEnabledOnServer"].AsBool;
				Global.isThanksGivingEnabledOnServer = switches["isThanksGivingEnabledOnServer"].AsBool;
				Global.isPersistentStarterPackEnabled = switches["isPersistentStarterPackEnabled"].AsBool;
				Global.isDiscountAvailableForCity = switches["isDiscountAvailableForCity"].AsBool;
			}

			// Set last: the splash goes on as soon as the config text is there.
			Global.gameData = text;
			// When no ServerDataHandler instance exists the config is still applied; only the ad
			// config check is not started.
			if (ServerDataHandler.instance != null)
				ServerDataHandler.instance.checkToDownloadAdConfig();
		}

		private static int ReadInt(JSONNode config, string key, int fallback)
		{
			// A missing key returns the fallback, which every caller passes as the field's current
			// value.
			return config[key] != null ? config[key].AsInt : fallback;
		}

		private static void ReadInts(JSONNode list, int[] into)
		{
			if (list == null)
				return;
			// Copies the first min(list.Count, into.Length) numbers; a null list leaves the array
			// unchanged.
			for (int i = 0; i < list.Count && i < into.Length; i++)
				into[i] = list[i].AsInt;
		}
	}

	/// <summary>Server-side records the config answers with.</summary>
	public class ServerData
	{
		/// <summary>The analytics bucket the player is in.</summary>
		public class BucketDetail
		{
			public string bucketID;
		}
	}
}
