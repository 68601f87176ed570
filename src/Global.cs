using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public partial class Global
{
	//For Onboarding
	public static bool isBasilUnlockedOnBoardingDone
	{
		// Onboarding flags default to false, so on a fresh install each reads as not done until
		// its setter stores true.
		get
		{
			return PlayerPrefsX.GetBool("isBasilUnlockedOnBoardingDone", false);
		}
		set {
			PlayerPrefsX.SetBool("isBasilUnlockedOnBoardingDone", value);
		}
	} //For Onboarding


	//For Onboarding
	public static bool isCheeseUnlockedOnBoardingDone
	{
		get
		{
			return PlayerPrefsX.GetBool("isCheeseUnlockedOnBoardingDone", false);
		}
		set {
			PlayerPrefsX.SetBool("isCheeseUnlockedOnBoardingDone", value);
		}
	} //For Onboarding

	//For Onboarding
	public static bool isOlivesUnlockedOnBoardingDone
	{
		get
		{
			return PlayerPrefsX.GetBool("isOlivesUnlockedOnBoardingDone", false);
		}
		set {
			PlayerPrefsX.SetBool("isOlivesUnlockedOnBoardingDone", value);
		}
	} //For Onboarding

	//For Onboarding
	public static bool isLemonTeaOnBoardingDone
	{
		get
		{
			return PlayerPrefsX.GetBool("isLemonTeaOnBoardingDone", false);
		}
		set {
			PlayerPrefsX.SetBool("isLemonTeaOnBoardingDone", value);
		}
	} //For Onboarding

	//For Onboarding
	public static bool isCheeseCakeOnBoardingDone
	{
		get
		{
			return PlayerPrefsX.GetBool("isCheeseCakeOnBoardingDone", false);
		}
		set {
			PlayerPrefsX.SetBool("isCheeseCakeOnBoardingDone", value);
		}
	} //For Onboarding

	//For Onboarding
	public static bool isRanOutOfCheeseOnBoardingDone
	{
		get
		{
			return PlayerPrefsX.GetBool("isRanOutOfCheeseOnBoardingDone", false);
		}
		set {
			PlayerPrefsX.SetBool("isRanOutOfCheeseOnBoardingDone", value);
		}
	} //For Onboarding

	//For Onboarding
	public static bool isRanOutOfBruschettaOnBoardingDone
	{
		get
		{
			return PlayerPrefsX.GetBool("isRanOutOfBruschettaOnBoardingDone", false);
		}
		set {
			PlayerPrefsX.SetBool("isRanOutOfBruschettaOnBoardingDone", value);
		}
	} //For Onboarding

	//For Onboarding
	public static bool isPeachTeaOnBoardingDone
	{
		get
		{
			return PlayerPrefsX.GetBool("isPeachTeaOnBoardingDone", false);
		}
		set {
			PlayerPrefsX.SetBool("isPeachTeaOnBoardingDone", value);
		}
	} //For Onboarding
	//For Onboarding
	public static bool isBruschettaOnBoardingDone
	{
		get
		{
			return PlayerPrefsX.GetBool("isBruschettaOnBoardingDone", false);
		}
		set {
			PlayerPrefsX.SetBool("isBruschettaOnBoardingDone", value);
		}
	} //For Onboarding

	//For Onboarding
	public static bool isCollectAllCoinsOnBoardingDone
	{
		get
		{
			return PlayerPrefsX.GetBool("isCollectAllCoinsOnBoardingDone", false);
		}
		set {
			PlayerPrefsX.SetBool("isCollectAllCoinsOnBoardingDone", value);
		}
	} //For Onboarding

	//For Onboarding
	public static bool isBakerFirstOrderOnBoardingDone
	{
		get
		{
			// The key lacks "OnBoarding". Existing saves live under this key, so renaming it would
			// reset the flag for current players.
			return PlayerPrefsX.GetBool("isBakerFirstOrderDone", false);
		}
		set {
			PlayerPrefsX.SetBool("isBakerFirstOrderDone", value);
		}
	} //For Onboarding

	//For Onboarding
	public static bool isBakerGlazeButterCakeOnBoardingDone
	{
		get
		{
			return PlayerPrefsX.GetBool("isBakerGlazeButterCakeOnBoardingDone", false);
		}
		set {
			PlayerPrefsX.SetBool("isBakerGlazeButterCakeOnBoardingDone", value);
		}
	} //For Onboarding

	//For Onboarding
	public static bool IsMeringueForGarnishingOnBoardingDone
	{
		get
		{
			return PlayerPrefsX.GetBool("IsMeringueForGarnishingOnBoardingDone", false);
		}
		set {
			PlayerPrefsX.SetBool("IsMeringueForGarnishingOnBoardingDone", value);
		}
	} //For Onboarding

	//for glaze unlock onboarding on the level II
	public static bool IsGlazeUnlockingOnBoardingDone
	{
		get
		{
			return PlayerPrefsX.GetBool("IsGlazeUnlockingOnBoardingDone", false);
		}
		set {
			PlayerPrefsX.SetBool("IsGlazeUnlockingOnBoardingDone", value);
		}
	} //For Onboarding
	//for quest Task
	public static bool IsQuestActivatedOnBoardingDone
	{
		get
		{
			return PlayerPrefsX.GetBool("IsQuestActivatedOnBoardingDone", false);
		}
		set {
			PlayerPrefsX.SetBool("IsQuestActivatedOnBoardingDone", value);
		}
	} //For Onboarding

	//for 2nd Quest Task
	public static bool IsQuestActivatedOnBoardingDone1
	{
		get
		{
			return PlayerPrefsX.GetBool("IsQuestActivatedOnBoardingDone1", false);
		}
		set {
			PlayerPrefsX.SetBool("IsQuestActivatedOnBoardingDone1", value);
		}
	} //For Onboarding
	//for quest Task
	public static bool IsQuestClaimedOnBoardingDone
	{
		get
		{
			return PlayerPrefsX.GetBool("IsQuestClaimedOnBoardingDone", false);
		}
		set {
			PlayerPrefsX.SetBool("IsQuestClaimedOnBoardingDone", value);
		}
	} //For Onboarding

	//For Onboarding
	public static bool isPizzaFirstOrderOnBoardingDone
	{
		get
		{
			// The key lacks "OnBoarding". Renaming it would reset the flag for existing saves.
			return PlayerPrefsX.GetBool("isPizzaFirstOrderDone", false);
		}
		set {
			PlayerPrefsX.SetBool("isPizzaFirstOrderDone", value);
		}
	} //For Onboarding

	//For Onboarding
	public static bool isPizzaBakeWithOliveOnBoardingDone
	{
		get
		{
			return PlayerPrefsX.GetBool("isPizzaBakeWithOliveOnBoardingDone", false);
		}
		set {
			PlayerPrefsX.SetBool("isPizzaBakeWithOliveOnBoardingDone", value);
		}
	} //For Onboarding


	//For Onboarding
	public static bool isWelcomingOnBoardingDone
	{
		get
		{
			return PlayerPrefsX.GetBool("isWelcomingOnBoardingDone", false);
		}
		set {
			PlayerPrefsX.SetBool("isWelcomingOnBoardingDone", value);
		}
	} //For Onboarding

	//For Onboarding
	public static bool isLetsStartCookingOnBoardingDone
	{
		get
		{
			// The key lacks the "On" of the property name. Renaming it would reset the flag for
			// existing saves.
			return PlayerPrefsX.GetBool("isLetsStartCookingBoardingDone", false);
		}
		set {
			PlayerPrefsX.SetBool("isLetsStartCookingBoardingDone", value);
		}
	} //For Onboarding

	//For Onboarding
	public static bool isUpgradeScreenOnBoardingDone
	{
		get
		{
			return PlayerPrefsX.GetBool("isUpgradeScreenOnBoardingDone", false);
		}
		set {
			PlayerPrefsX.SetBool("isUpgradeScreenOnBoardingDone", value);
		}
	} //For Onboarding



	//For Onboarding
	public static bool isMissionOnBoardingDone
	{
		get
		{
			return PlayerPrefsX.GetBool("isMissionOnBoardingDone", false);
		}
		set {
			PlayerPrefsX.SetBool("isMissionOnBoardingDone", value);
		}
	} //For Onboarding

	//For Onboarding
	public static bool isAchievementOnBoardingDone
	{
		get
		{
			return PlayerPrefsX.GetBool("isAchievementOnBoardingDone", false);
		}
		set {
			PlayerPrefsX.SetBool("isAchievementOnBoardingDone", value);
		}
	} //For Onboarding

	//For Onboarding
	public static bool isExteriorUpgradeOnBoardingDone
	{
		get
		{
			return PlayerPrefsX.GetBool("isExteriorUpgradeOnBoardingDone", false);
		}
		set {
			PlayerPrefsX.SetBool("isExteriorUpgradeOnBoardingDone", value);
		}
	} //For Onboarding

	//For Onboarding
	public static bool isStatEarningInfoOnBoardingDone
	{
		get
		{
			return PlayerPrefsX.GetBool("isStatEarningInfoOnBoardingDone", false);
		}
		set {
			PlayerPrefsX.SetBool("isStatEarningInfoOnBoardingDone", value);
		}
	} //For Onboarding

	//for isStatUpgradeInfoOnBoardingDone Onboarding
	public static bool isStatUpgradeInfoOnBoardingDone
	{
		get
		{
			return PlayerPrefsX.GetBool("isStatUpgradeInfoOnBoardingDone", false);
		}
		set {
			PlayerPrefsX.SetBool("isStatUpgradeInfoOnBoardingDone", value);
		}
	} //For isStatUpgradeInfoOnBoardingDone

	//For Onboarding
	public static bool isCruiseRoyaleOnBoardingDone
	{
		get
		{
			return PlayerPrefsX.GetBool("isCruiseRoyaleOnBoardingDone", false);
		}
		set {
			PlayerPrefsX.SetBool("isCruiseRoyaleOnBoardingDone", value);
		}
	} //For Onboarding
	//ALL Audio type added
	public static bool isBGMusicOn {
		// Audio reads as on when nothing has been saved.
		get {
			return PlayerPrefsX.GetBool("isBGMusicOn", true);
		}
		set {
			PlayerPrefsX.SetBool("isBGMusicOn", value);
		}
	}//BackGround Music on/off

	public static bool isSfxOn {
		get {
			return PlayerPrefsX.GetBool("isSfxOn" , true);
		}
		set {
			PlayerPrefsX.SetBool("isSfxOn", value);
		}
	}//Sound effects on/off

    #region For Participants setup

    public static bool customCharFace
	{
		get
		{
			return PlayerPrefsX.GetBool("customCharFace", false);
		}
		set
		{
			PlayerPrefsX.SetBool("customCharFace", value);
		}
	}



	/// <summary>
	/// Both arrays are filled in one loop bounded by currentLevelNo.Length, so nextLevelNo must be
	/// at least that long. Values go through GetSecureInt because SaveCurrentLevelOfCities writes
	/// them scrambled under the same "curLN"/"nLN" keys plus index.
	/// </summary>
	public static void LoadCurrentLevelOfCities()
	{

		for (int i = 0; i < currentLevelNo.Length; i++)
		{
			currentLevelNo [i] = GetSecureInt ("curLN" + i, defaultValue: 0);
            nextLevelNo[i] = GetSecureInt("nLN" + i, defaultValue: 0);
		}
	}

	/// <summary>
	/// Keys and scrambling here must match what LoadCurrentLevelOfCities reverses. A level of 0 is
	/// stored as 0x55555555 and reads back as 0.
	/// </summary>
	public static void SaveCurrentLevelOfCities()
	{

		for (int i = 0; i < currentLevelNo.Length; i++)
		{
			UnityEngine.PlayerPrefs.SetInt( "curLN" + i, Shuffle ( currentLevelNo [i] ));
			UnityEngine.PlayerPrefs.SetInt( "nLN" + i, Shuffle ( nextLevelNo [i] ));
		}
	}

	/// <summary>
	/// Same rules as the city levels: both challenge arrays share one loop bound, and the
	/// "ccurLN"/"cnLN" keys must match the save method.
	/// </summary>
	public static void LoadChallangeCurrentLevelOfCities()
	{

		for (int i = 0; i < challangeCurrentLevelNo.Length; i++)
		{
			challangeCurrentLevelNo [i] = GetSecureInt ("ccurLN" + i, defaultValue: 0) ;
			challangeNextLevelNo [i] = GetSecureInt ("cnLN" + i, defaultValue: 0) ;
		}
	}

	public static void LoadEventCurrentLevelOfCities()
	{
		seasonalEventCurrentLevelNo = GetSecureInt ("securLN", defaultValue: 0);
		seasonalEventNextLevelNo = GetSecureInt ("secnLN", defaultValue: 0);
	}

	public static void SaveChallangeCurrentLevelOfCities()
	{

		for (int i = 0; i < challangeCurrentLevelNo.Length; i++)
		{
			UnityEngine.PlayerPrefs.SetInt( "ccurLN" + i, Shuffle ( challangeCurrentLevelNo [i] ));
			UnityEngine.PlayerPrefs.SetInt( "cnLN" + i, Shuffle ( challangeNextLevelNo [i] ));
		}
	}

	public static void SaveEventCurrentLevelOfCities()
	{
		UnityEngine.PlayerPrefs.SetInt( "securLN", Shuffle ( seasonalEventCurrentLevelNo ));
		UnityEngine.PlayerPrefs.SetInt( "secnLN", Shuffle ( seasonalEventNextLevelNo ));
	}

	/// <summary>
	/// Stars are stored scrambled, and a level with no saved stars reads as 0.
	/// </summary>
	public static void LoadStarsAchievedPerLevel()
	{

		for (int i = 0; i < starsAchievedPerLevel.Length; i++)
		{
			starsAchievedPerLevel[i] = GetSecureInt ("starsAchievedPerLevel" + i + "", 0);
		}
	}

	public static void LoadEventStarsAchievedPerLevel()
	{

		for (int i = 0; i < starsAchievedPerSeasonalEvent.Length; i++)
		{
			starsAchievedPerSeasonalEvent[i] = GetSecureInt ("starsAchievedPerSeasonalEventLevel" + i + "", 0);
		}
	}

	public static void SaveStarsAchievedPerLevel()
	{

		for (int i = 0; i < starsAchievedPerLevel.Length; i++)
		{
			UnityEngine.PlayerPrefs.SetInt( "starsAchievedPerLevel" + i + "",Shuffle( starsAchievedPerLevel [i]));
		}
	}

	public static void LoadChallangeStarsAchievedPerLevel()
	{

		for (int i = 0; i < starsAchievedPerChallangeLevel.Length; i++)
		{
			starsAchievedPerChallangeLevel[i] = GetSecureInt ("starsChallangeAchievedPerLevel" + i + "", 0);
		}
	}

	public static void SaveEventStarsAchievedPerLevel()
	{

		for (int i = 0; i < starsAchievedPerSeasonalEvent.Length; i++)
		{
			UnityEngine.PlayerPrefs.SetInt( "starsAchievedPerSeasonalEventLevel" + i + "" ,Shuffle( starsAchievedPerSeasonalEvent [i]));
		}
	}

	public static void SaveChallangeStarsAchievedPerLevel()
	{
		for (int i = 0; i < starsAchievedPerChallangeLevel.Length; i++)
		{
			UnityEngine.PlayerPrefs.SetInt( "starsChallangeAchievedPerLevel" + i + "",Shuffle( starsAchievedPerChallangeLevel [i]));
		}
	}

	/// <summary>
	/// These flags are stored as plain bools, not scrambled.
	/// </summary>
	public static void LoadIsCityDataLoadedFromCloud()
	{
		for (int i = 0; i < isCityDataLoadedFromCloud.Length; i++) {
			isCityDataLoadedFromCloud [i] = PlayerPrefsX.GetBool ("isCityDataLoadedFromCloud" + i, false);
		}
	}

	public static void SaveIsCityDataLoadedFromCloud()
	{
		for (int i = 0; i < isCityDataLoadedFromCloud.Length; i++) {
			PlayerPrefsX.SetBool( "isCityDataLoadedFromCloud" + i, isCityDataLoadedFromCloud [i]);
		}
	}

    public static void LoadCityDetails()
    {

        for (int i = 0; i < citiesUnlocked.Length; i++)
        {
            #region set city unlock status
            // City 0 is always unlocked whatever is saved. The "CUL0" key written by
            // SaveCityDetails is never read.
            if ( i == 0 ) //City bool loading
            {
                citiesUnlocked[ i ] = true;
            }
            else
            {
                citiesUnlocked[ i ] = PlayerPrefsX.GetBool ("CUL" + i, false);
            } 
            #endregion

            #region set downlodable and downloaded flag
            // Cities 0 and 1 are always treated as downloaded and never downloadable. From city 2
            // on, a city counts as downloadable and not downloaded until saved otherwise.
            if (i < 2) {
				citiesDownloadable [i] = false;
				citiesDownloaded [i] = true;
			} else {
				citiesDownloadable [i] = PlayerPrefsX.GetBool ("citiesDownloadable" + i, true);
				citiesDownloaded [i] = PlayerPrefsX.GetBool ("citiesDownloaded" + i, false);
			}
            #endregion

            lastLevelPopUpShowedPerCity [ i ] = PlayerPrefsX.GetBool("lastLevelPopUpShowedPerCity" + i, false);
            lastLevelPopUpShowedPerCityWithAll3StarComplete [ i ] = PlayerPrefsX.GetBool ("lastLevelPopUpShowedPerCityWithAll3StarComplete" + i, false);
            allStarLevelsCountPerCity [ i ] = GetSecureInt ("allStarLevelsCountPerCity" + i, defaultValue: 0);
			// Numbering starts at 1 here, so a city with no save has level 1 unlocked.
			latestLevelUnlocked [ i ] =GetSecureInt ("latestLevelUnlocked" + i, defaultValue: 1);
        }

        for (int i = 0; i < citiesUnlocked.Length; i++)
        {
            List<string> allStarLevels = new List<string>();
            // Reads as many strings as allStarLevelsCountPerCity says. A string already in the
            // list is skipped, so the list can end up shorter than that count.
            for (int j = 0; j < allStarLevelsCountPerCity[i]; j++)
            {
                //Added For the Preventing Additon of the same values.
                if (!allStarLevels.Contains(PlayerPrefs.GetString("CITY" + i + "LAS" + j, null)))
                {
                    allStarLevels.Add(PlayerPrefs.GetString("CITY" + i + "LAS" + j, null));
                }

            }
            // An existing entry for this city is kept, so calling this again does not replace
            // lists already in memory.
            if (!levelAllStars.ContainsKey(i))
            {
                levelAllStars.Add(i, allStarLevels);
            }
        }

        for (int i = 0; i < citiesUnlocked.Length; i++)
        {
            // Each city gets exactly 40 attempt slots, stored as plain ints.
            int[] maxAttempt = new int[40];
            for (int j = 0; j < maxAttempt.Length; j++)
            {
                maxAttempt[j] = PlayerPrefs.GetInt("CITY" + i + "LACPC" + j, 0);
            }

            // As above, an entry already present for the city is left untouched.
            if (!levelAttemptCountPerCity.ContainsKey(i))
            {
                levelAttemptCountPerCity.Add(i, maxAttempt);
            }
        }

		for (int i = 0; i < seg_container.Length; i++) {
			seg_container[i] = PlayerPrefsX.GetBool ("seg_container" + i + "", false);
		}
    }

	public static void SaveCloudSaveList()
	{
		for (int i = 0; i < listOfKeysToBePushedtoCloud.Count; i++)
		{
			UnityEngine.PlayerPrefs.SetInt("listOfKeysToBePushedtoCloud" + i + "", listOfKeysToBePushedtoCloud[i]);
		}
	}

	/// <summary>
	/// Loads only as many entries as the list already holds, so the list must be sized before this
	/// is called. A missing key reads as 0. Values are stored unscrambled.
	/// </summary>
	public static void LoadCloudSaveList()
	{
		for (int i = 0; i < listOfKeysToBePushedtoCloud.Count; i++)
		{
			listOfKeysToBePushedtoCloud[i] = UnityEngine.PlayerPrefs.GetInt("listOfKeysToBePushedtoCloud" + i + "");
		}
	}

	public static void SaveCityDetails()
	{
		for (int i = 0; i < citiesUnlocked.Length; i++)
		{
			PlayerPrefsX.SetBool("CUL" + i, citiesUnlocked [i]);
			PlayerPrefsX.SetBool("citiesDownloadable" + i, citiesDownloadable [i]);
			PlayerPrefsX.SetBool("citiesDownloaded" + i, citiesDownloaded [i]);
			PlayerPrefsX.SetBool("lastLevelPopUpShowedPerCity" + i, lastLevelPopUpShowedPerCity [i]);
			PlayerPrefsX.SetBool("lastLevelPopUpShowedPerCityWithAll3StarComplete" + i, lastLevelPopUpShowedPerCityWithAll3StarComplete [i]);
			UnityEngine.PlayerPrefs.SetInt( "allStarLevelsCountPerCity" + i, Shuffle (allStarLevelsCountPerCity [i]));
			UnityEngine.PlayerPrefs.SetInt( "latestLevelUnlocked" + i, Shuffle(latestLevelUnlocked [i]));
			// This value is saved with the city details but loaded in LoadChallengeCityDetails, so
			// a round trip needs both methods.
			UnityEngine.PlayerPrefs.SetInt("latestChallangeLevelUnlocked" + i, Shuffle(latestChallangeLevelUnlocked [i]));
		}

        // levelAllStars is indexed by key from 0 to Count - 1, so its keys must run contiguously
        // from 0, as LoadCityDetails builds them.
        for (int i = 0; i < levelAllStars.Count; i++)
        {
            for (int j = 0; j < levelAllStars[i].Count; j++)
            {

				// How many of these strings are read back is set by allStarLevelsCountPerCity, not
				// by the list length.
				PlayerPrefs.SetString ("CITY" + i + "LAS" + j, levelAllStars [i] [j]);
            }
        }

		// Writes back as many slots as each stored array holds, unscrambled. LoadCityDetails reads
		// 40 per city.
		for (int i = 0; i < levelAttemptCountPerCity.Count; i++) {
			for (int j = 0; j < levelAttemptCountPerCity[i].Length; j++) {
				UnityEngine.PlayerPrefs.SetInt ("CITY" + i + "LACPC" + j, levelAttemptCountPerCity[i][j]);
			}
		}

		for (int i = 0; i < seg_container.Length; i++) {
			
			PlayerPrefsX.SetBool("seg_container" + i + "", seg_container[i]);
		}
	}


	/// <summary>
	/// The first loop runs over citiesUnlocked.Length, so the four challenge arrays must be at
	/// least that long. randomCitiesChallengeArray is stored unscrambled.
	/// </summary>
	public static void SaveChallengeCityDetails()
	{
		for (int i = 0; i < citiesUnlocked.Length; i++)
		{
			PlayerPrefsX.SetBool("isChallengeEnabled" + i, isChallengeEnabled [i]);
			PlayerPrefsX.SetBool("isChallangeUnlocked" + i, isChallangeUnlocked [i]);
			PlayerPrefsX.SetBool("isChallangeCompleted" + i, isChallangeCompleted [i]);
			PlayerPrefsX.SetBool("isChallangeRewardClaimed" + i, isChallangeRewardClaimed [i]);
		}

		for (int i = 0; i < isChallengeShownForNewCity.Length; i++) {
			PlayerPrefsX.SetBool("isChallengeShownForNewCity" + i, isChallengeShownForNewCity[i]);
		}


		for (int i = 0; i < randomCitiesChallengeArray.Length; i++)
		{
			UnityEngine.PlayerPrefs.SetInt( "randomCitiesChallengeArray" + i, randomCitiesChallengeArray [i]);
		}


	}

	public static void LoadChallengeCityDetails()
	{
		for (int i = 0; i < citiesUnlocked.Length; i++)
		{
			// Defaults to level 1, the same as latestLevelUnlocked.
			latestChallangeLevelUnlocked [i] = GetSecureInt ("latestChallangeLevelUnlocked" + i, 1);
			isChallengeEnabled [i] = PlayerPrefsX.GetBool ("isChallengeEnabled" + i, false) ;
			isChallangeUnlocked [i] = PlayerPrefsX.GetBool ("isChallangeUnlocked" + i, false);
			isChallangeCompleted [i] = PlayerPrefsX.GetBool ("isChallangeCompleted" + i, false);
			isChallangeRewardClaimed [i] = PlayerPrefsX.GetBool ("isChallangeRewardClaimed" + i, false);
		}

		for (int i = 0; i < isChallengeShownForNewCity.Length; i++) {
			isChallengeShownForNewCity[i] = PlayerPrefsX.GetBool("isChallengeShownForNewCity" + i, false);
		}


		for (int i = 0; i < randomCitiesChallengeArray.Length; i++)
		{
			// -1 marks a slot that was never saved.
			randomCitiesChallengeArray [i] = UnityEngine.PlayerPrefs.GetInt( "randomCitiesChallengeArray" + i, -1);
		}
	}




	public static void SaveChallangedtimerEnd()
	{
		for (int i = 0; i < isChallangedtimerEnd.Length; i++)
		{
			PlayerPrefsX.SetBool("isChallangedtimerEnd" + i, isChallangedtimerEnd[i]);
		}
	}
	/// <summary>
	/// Like the other one-index overloads in this class, this writes a single slot. i must be a
	/// valid index of the array, or an IndexOutOfRangeException is thrown.
	/// </summary>
	public static void SaveChallangedtimerEnd(int i)
	{
		
			PlayerPrefsX.SetBool("isChallangedtimerEnd" + i, isChallangedtimerEnd[i]);
	}

	public static void LoadChallangedtimerEnd()
	{
		for (int i = 0; i < isChallangedtimerEnd.Length; i++)
		{
			isChallangedtimerEnd[i] = PlayerPrefsX.GetBool("isChallangedtimerEnd" + i,false);
		}
	}


	/// <summary>
	/// The challenge start date is kept as a separate scrambled day, month and year. Each reads as
	/// 0 when nothing was saved.
	/// </summary>
	public static void SaveDate()
	{
		UnityEngine.PlayerPrefs.SetInt( "Date",Shuffle( challangeStartDate));
	}

	public static void LoadDate()
	{
		challangeStartDate = GetSecureInt ("Date",defaultValue: 0);
	}

	public static void SaveMonth()
	{
		UnityEngine.PlayerPrefs.SetInt("Month",Shuffle ( challangeStartMonth));
	}

	public static void LoadMonth()
	{
		challangeStartMonth = GetSecureInt ("Month",defaultValue: 0);
	}

	public static void SaveYear()
	{
		UnityEngine.PlayerPrefs.SetInt("Year", Shuffle(challangeStartYear));
	}

	public static void LoadYear()
	{
		challangeStartYear =  GetSecureInt ("Year",defaultValue: 0);
	}

	public static void SaveTime()
	{
		UnityEngine.PlayerPrefs.SetString("challangeStartTime", challangeStartTime);
	}
	public static void LoadTime()
	{
		// The start time is a plain string, empty when never saved.
		challangeStartTime = UnityEngine.PlayerPrefs.GetString("challangeStartTime", string.Empty);
	}




	public static bool SettingChallengeFnshPopup {
		get { return PlayerPrefsX.GetBool("chalFnshPopEnable", false); }
		set { PlayerPrefsX.SetBool("chalFnshPopEnable", value); }
	}


	public static void SaveLFiredUnlock()
	{
		for (int i = 0; i < Lfirebase_Unlocked.Length; i++)
		{
			PlayerPrefsX.SetBool("Lfirebase_Unlocked"+i, Lfirebase_Unlocked [i]);
		}
	}

	public static void SaveLFiredUnlock(int i)
	{

		PlayerPrefsX.SetBool("Lfirebase_Unlocked"+i, Lfirebase_Unlocked [i]);
	}

	public static void LoadLFiredUnlock()
	{
		for (int i = 0; i < Lfirebase_Unlocked.Length; i++)
		{
			Lfirebase_Unlocked [i] = PlayerPrefsX.GetBool("Lfirebase_Unlocked"+i);
		}
	}

	public static void SaveLFiredEnable()
	{
		for (int i = 0; i < Lfirebase_Enabled.Length; i++)
		{
			PlayerPrefsX.SetBool("Lfirebase_Enabled"+i, Lfirebase_Enabled [i]);
		}
	}

	public static void SaveLFiredEnable(int i)
	{

			PlayerPrefsX.SetBool("Lfirebase_Enabled"+i, Lfirebase_Enabled [i]);
	}

	public static void LoadLFiredEnable()
	{
		for (int i = 0; i < Lfirebase_Enabled.Length; i++)
		{
			Lfirebase_Enabled [i] = PlayerPrefsX.GetBool("Lfirebase_Enabled"+i);
		}
	}

	public static void SaveLFiredCompleted()
	{
		for (int i = 0; i < Lfirebase_Completed.Length; i++)
		{
			PlayerPrefsX.SetBool("Lfirebase_Completed"+i, Lfirebase_Completed [i]);
		}
	}

	public static void SaveLFiredCompleted(int i)
	{

		PlayerPrefsX.SetBool("Lfirebase_Completed"+i, Lfirebase_Completed [i]);
	}

	public static void LoadLFiredCompleted()
	{
		for (int i = 0; i < Lfirebase_Completed.Length; i++)
		{
			Lfirebase_Completed [i] = PlayerPrefsX.GetBool("Lfirebase_Completed"+i);
		}
	}

	public static void SaveChallTotCoins()
	{
		for (int i = 0; i < totalCoinsEarnedPerChallengeLocation.Length; i++)
		{
			UnityEngine.PlayerPrefs.SetInt("totalCoinsEarnedPerChallengeLocation" + i,Shuffle( totalCoinsEarnedPerChallengeLocation [i]));
		}
	}

	public static void SaveChallTotCoins(int i)
	{
		UnityEngine.PlayerPrefs.SetInt("totalCoinsEarnedPerChallengeLocation" + i,Shuffle( totalCoinsEarnedPerChallengeLocation [i]));
	}

	public static void LoadChallTotCoins()
	{
		for (int i = 0; i < totalCoinsEarnedPerChallengeLocation.Length; i++)
		{
			totalCoinsEarnedPerChallengeLocation [i] = GetSecureInt ("totalCoinsEarnedPerChallengeLocation" + i, defaultValue: 0);
		}
	}

	public static void SaveChallTotGems()
	{
		for (int i = 0; i < totalGemsEarnedPerChallengeLocation.Length; i++)
		{
			UnityEngine.PlayerPrefs.SetInt( "totalGemsEarnedPerChallengeLocation" + i,Shuffle( totalGemsEarnedPerChallengeLocation [i]));
		}
	}

	public static void SaveChallTotGems(int i)
	{
		UnityEngine.PlayerPrefs.SetInt( "totalGemsEarnedPerChallengeLocation" + i,Shuffle( totalGemsEarnedPerChallengeLocation [i]));
	}

	public static void LoadChallTotGems()
	{
		for (int i = 0; i < totalGemsEarnedPerChallengeLocation.Length; i++)
		{
			totalGemsEarnedPerChallengeLocation [i] = GetSecureInt ("totalGemsEarnedPerChallengeLocation" + i, defaultValue: 0);
		}
	}



	/// <summary>
	/// The loop is bounded by dailyBonusAmount.Length but fills dailyBonusTimer, so dailyBonusTimer
	/// must be at least as long. A timer never saved reads as an empty string.
	/// </summary>
	public static void LoadDailyBonus()
	{
		for (int i = 0; i < dailyBonusAmount.Length; i++)
		{
			dailyBonusTimer [i] = PlayerPrefs.GetString ("dailyBonusTimer" + i, string.Empty);
		}

	}

	public static void SaveDailyBonus()
	{
		for (int i = 0; i < dailyBonusAmount.Length; i++)
		{
			PlayerPrefs.SetString( "dailyBonusTimer" + i,dailyBonusTimer [i]);
		}

	}

	public static void SaveDailyBonus(int i)
	{
		PlayerPrefs.SetString( "dailyBonusTimer" + i,dailyBonusTimer [i]);
	}

	public static void LoadChallangeTimer()
	{
		for (int i = 0; i < challangeTimer.Length; i++)
		{
			// The key is "challangerTimer", not the field name. Both load and save must keep it to
			// read existing saves.
			challangeTimer [i] = PlayerPrefs.GetString ("challangerTimer" + i, string.Empty);
		}

	}

	public static void SaveChallangeTimer()
	{
		for (int i = 0; i < challangeTimer.Length; i++)
		{
			PlayerPrefs.SetString( "challangerTimer" + i,challangeTimer [i]);
		}

	}

	public static void SaveChallangeTimer(int i)
	{
		PlayerPrefs.SetString( "challangerTimer" + i,challangeTimer [i]);
	}

	public static void LoadLevelBonusIndex()
	{
	}
	public static void SaveLevelBonusIndex()
	{
	}


	/// <summary>
	/// Unlock values are stored scrambled and read as 0 until first set.
	/// </summary>
	public static int WhiteSaucePastaUnlocked
	{
		get
		{
			return GetSecureInt ("WhiteSaucePastaUnlocked", 0);
		}
		set
		{
			UnityEngine.PlayerPrefs.SetInt( "WhiteSaucePastaUnlocked",Shuffle( value));
		}
	}

	public static int Ingredient2Unlocked
	{
		get
		{
			return GetSecureInt ("Ing2U", 0);
		}
		set
		{
			UnityEngine.PlayerPrefs.SetInt( "Ing2U",Shuffle( value));
		}
	}

	public static int Ingredient3Unlocked
	{
		get
		{
			return GetSecureInt ("Ing3U", 0);
		}
		set
		{
			UnityEngine.PlayerPrefs.SetInt( "Ing3U",Shuffle( value));
		}
	}

	public static int TomatoUnlocked
	{
		get
		{
			return GetSecureInt ("TomatoU", 0);
		}
		set
		{
			UnityEngine.PlayerPrefs.SetInt( "TomatoU",Shuffle( value));
		}
	}

	public static int SideBeverage1Unlocked
	{
		get
		{
			return GetSecureInt ("SB1U", 0);
		}
		set
		{
			UnityEngine.PlayerPrefs.SetInt( "SB1U",Shuffle( value));
		}
	}

	public static int SideBeverage2Unlocked
	{
		get
		{
			return GetSecureInt ("SB2U", 0);
		}
		set
		{
			UnityEngine.PlayerPrefs.SetInt( "SB2U",Shuffle( value));
		}
	}

	public static int IsSpecialItem_1_Unlocked
	{
		get
		{
			return GetSecureInt ("SIU1", 0);
		}
		set
		{
			UnityEngine.PlayerPrefs.SetInt( "SIU1",Shuffle( value));
		}
	}

	public static int IsSpecialItem_2_Unlocked
	{
		get
		{
			return GetSecureInt ("SIU2", 0);
		}
		set
		{
			UnityEngine.PlayerPrefs.SetInt( "SIU2",Shuffle( value));
		}
	}

	public static bool isAppetizerUnlocked
	{
		get
		{
			// The key is shorter than the property name. Renaming it would lose the unlock for
			// existing saves.
			return PlayerPrefsX.GetBool ("isAppetUnlocked", false);
		}
		set
		{
			PlayerPrefsX.SetBool("isAppetUnlocked", value);
		}
	}

	public static bool isBasilUnlocked
	{
		get
		{
			return PlayerPrefsX.GetBool ("isBasilUnlocked", false);
		}
		set
		{
			PlayerPrefsX.SetBool("isBasilUnlocked", value);
		}
	}

	public static bool isFoodWarmerUnlocked
	{
		get
		{
			return PlayerPrefsX.GetBool ("isFoodWarmerUnlocked", false);
		}
		set
		{
			PlayerPrefsX.SetBool("isFoodWarmerUnlocked", value);
		}
	}


	/// <summary>
	/// The player id is stored scrambled and reads as 0 until set.
	/// </summary>
	public static int playerID
	{
		get
		{
			return GetSecureInt ("PiD", 0);
		}
		set
		{
			UnityEngine.PlayerPrefs.SetInt( "PiD",Shuffle( value));
		}
	}


	/// <summary>
	/// These counts start at 8 on a fresh install. They use GetSecureInt2, so the default applies
	/// through an exact match rather than the at-or-below test of GetSecureInt.
	/// </summary>
	public static int SI_2_Count {
		get {
			return GetSecureInt2 ("SI_2_Count", 8);
		}
		set {
			UnityEngine.PlayerPrefs.SetInt( "SI_2_Count", Shuffle ( value));
		}
	}

	public static int ChocolateTruffleCount {
		get {
			return GetSecureInt2 ("ChocolateTruffleCount", 8);
		}
		set {
			UnityEngine.PlayerPrefs.SetInt( "ChocolateTruffleCount", Shuffle ( value));
		}
	}
	public static int ChurrosCount {
		get {
			return GetSecureInt2 ("ChurrosCount", 8);
		}
		set {
			UnityEngine.PlayerPrefs.SetInt( "ChurrosCount", Shuffle ( value));
		}
	}

	public static int DonutCount {
		get {
			return GetSecureInt2 ("DonutCount", 8);
		}
		set {
			UnityEngine.PlayerPrefs.SetInt( "DonutCount", Shuffle ( value));
		}
	}


	#endregion

	//Anti Piracy

	/// <summary>
	/// Shuffle intparameter number by xor operations
	/// </summary>
	/// <param name="x"></param>
	/// <returns></returns>
	public static  int Shuffle(int x)
	{
		// Scrambles a counter before it is written, so the stored number is not the value itself.
		// Four swaps of bit groups (8, 4, 2, then 1 bit wide) reorder the bits, and then every
		// other bit is flipped. Each swap undoes itself, which is why Unshuffle can run the same
		// steps backwards. Example: Shuffle(0) is 0x55555555 and Shuffle(1) is 0x55555554. For 2,
		// bit 1 moves to bit 2 (giving 4) before the flip.
		int t;
		t = ((x >> 8) ^ x) & 0x0000ff00;
		x = x ^ (t ^ (t << 8));
		t = ((x >> 4) ^ x) & 0x00f000f0;
		x = x ^ (t ^ (t << 4));
		t = ((x >> 2) ^ x) & 0x0c0c0c0c;
		x = x ^ (t ^ (t << 2));
		t = ((x >> 1) ^ x) & 0x22222222;
		x = x ^ (t  ^ (t << 1));
		// This mask leaves bit 31 clear, and none of the swaps above touch bit 31. A negative
		// value therefore stays negative once scrambled.
		x = x ^ 0x55555555;

		return x;
	}

	/// <summary>
	/// Unshuffle intparameter number by xor operations
	/// </summary>
	/// <param name="x"></param>
	/// <returns></returns>
	public static  int Unshuffle(int x )
	{
		// These steps run in the exact reverse of Shuffle: the mask first, then the 1, 2, 4 and 8
		// bit swaps. Changing one method without the other makes every saved counter read back
		// wrong.
		x = x ^ 0x55555555;
		int t;
		t = ((x >> 1) ^ x) & 0x22222222;
		x = x ^ (t ^ (t << 1));
		t = ((x >> 2) ^ x) & 0x0c0c0c0c;
		x = x ^ (t ^ (t << 2));
		t = ((x >> 4) ^ x) & 0x00f000f0;
		x = x ^ (t ^ (t << 4));
		t = ((x >> 8) ^ x) & 0x0000ff00;
		x = x ^ (t ^ (t << 8));

		return x;
	}


	public static int GetSecureInt( string name, int defaultValue)
	{
		// A missing key yields defaultValue; every saved raw value is unscrambled, so a saved
		// 65535 (stored as 0) reads back as 65535. A saved 0 is stored as 0x55555555.
		if (!UnityEngine.PlayerPrefs.HasKey (name))
		{
			return defaultValue;
		}
		return Unshuffle( UnityEngine.PlayerPrefs.GetInt (name,defaultValue));

	}

	public static int  GetSecureInt2( string name, int defaultValue)
	{
		// Only a raw value exactly equal to defaultValue skips unscrambling; every other raw
		// value, negatives included, is unscrambled. With the default of 8 used by the item
		// counts, a key never saved reads as 8.
		if (UnityEngine.PlayerPrefs.GetInt (name, defaultValue)==defaultValue)
		{
			return defaultValue;
		}
		return Unshuffle( UnityEngine.PlayerPrefs.GetInt (name,defaultValue));

	}


	public static bool IsFTUELoadingScreenEventRegistered {
		get { return PlayerPrefsX.GetBool ("IsFTUELoadingScreenEventRegistered", false); }
		set { PlayerPrefsX.SetBool ("IsFTUELoadingScreenEventRegistered", value); }
	}
}
