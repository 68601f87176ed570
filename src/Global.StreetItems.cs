using UnityEngine;
using DG.Tweening;

public partial class Global
{

	#region SandWichStreatManagers

	/// <summary>
	/// Every member of this part of Global is a static property over a single PlayerPrefs key, so
	/// all callers share one saved copy. None of the setters call PlayerPrefs.Save. Unity writes
	/// pending values to disk on a normal quit, so a crash before then can lose changes made since
	/// the last save.
	/// </summary>
	public static int SandwichAvocadoUnlocked
	{
		// Each int property of this kind pairs a GetSecureInt read with a setter that stores
		// Global.Shuffle(value) under the same key. Such a key should only be written through its
		// setter, because a raw PlayerPrefs.SetInt would store a value that never went through
		// Shuffle. What comes back for a key that was never written is decided by GetSecureInt
		// from the 0 passed here.
		get { return GetSecureInt("SandwichAvocadoUnlocked", 0); }
		set
		{
			PlayerPrefs.SetInt("SandwichAvocadoUnlocked", Global.Shuffle(value));
		}
	}

	public static int SandwichTomatoUnlocked
	{
		get { return GetSecureInt("SandwichTomatoUnlocked", 0); }
		set
		{
			PlayerPrefs.SetInt("SandwichTomatoUnlocked", Global.Shuffle(value));
		}
	}

	public static int SandwichLettuceUnlocked
	{
		get { return GetSecureInt("SandwichLettuceUnlocked", 0); }
		set
		{
			PlayerPrefs.SetInt("SandwichLettuceUnlocked", Global.Shuffle(value));
		}
	}

	public static int SandwichHamUnlocked
	{
		get { return GetSecureInt("SandwichHamUnlocked", 0); }
		set
		{
			PlayerPrefs.SetInt("SandwichHamUnlocked", Global.Shuffle(value));
		}
	}

	public static int SandwichOnionUnlocked
	{
		get { return GetSecureInt("SandwichOnionUnlocked", 0); }
		set
		{
			PlayerPrefs.SetInt("SandwichOnionUnlocked", Global.Shuffle(value));
		}
	}

	public static int SoupUnlocked
	{
		get { return GetSecureInt("SoupUnlocked", 0); }
		set
		{
			PlayerPrefs.SetInt("SoupUnlocked", Global.Shuffle(value));
		}
	}
	public static int CookiesUnlocked
	{
		get { return GetSecureInt("CookiesUnlocked", 0); }
		set
		{
			PlayerPrefs.SetInt("CookiesUnlocked", Global.Shuffle(value));
		}
	}

	public static int CookiesCount
	{
		// Item counts are read through GetSecureInt2 with 8 as the second argument. Unlock values
		// and served counters use GetSecureInt with 0 instead. The setter stores Shuffle(value),
		// the same as for the other ints.
		get { return GetSecureInt2("CookiesCount", 8); }
		set
		{
			PlayerPrefs.SetInt("CookiesCount", Global.Shuffle(value));
		}
	}

	public static int noOfCookiesServed
	{
		get { return GetSecureInt2("noOfCookiesServed", 0); }
		set
		{
			PlayerPrefs.SetInt("noOfCookiesServed", Global.Shuffle(value));
		}
	}

	/// <summary>
	/// Served counters are replaced as a whole value, not incremented, so a caller reads the
	/// current value, adds to it and assigns the sum. Two callers doing this from stale reads would
	/// lose a count.
	/// </summary>
	public static int NoOfCustomersServedInSandwichStreet
	{
		get { return GetSecureInt("NoOfCustomersServedInSandwichStreet", 0); }
		set
		{
			PlayerPrefs.SetInt("NoOfCustomersServedInSandwichStreet", Global.Shuffle(value));
		}
	}

	public static int NoOfMainDishesServedInSandwichStreet
	{
		get { return GetSecureInt("NoOfMainDishesServedInSandwichStreet", 0); }
		set
		{
			PlayerPrefs.SetInt("NoOfMainDishesServedInSandwichStreet", Global.Shuffle(value));
		}
	}

	public static int NoOfSandwichWithCheesServedInSandwichStreet
	{
		get { return GetSecureInt("NoOfSandwichWithCheesServedInSandwichStreet", 0); }
		set
		{
			PlayerPrefs.SetInt("NoOfSandwichWithCheesServedInSandwichStreet", Global.Shuffle(value));
		}
	}

	#endregion

	#region AsianStreat

	public static int AsianPuddingUnlocked
	{
		get { return GetSecureInt("AsianPuddingUnlocked", 0); }
		set
		{
			PlayerPrefs.SetInt("AsianPuddingUnlocked", Global.Shuffle(value));
		}
	}
	public static int DumplingUnlocked
	{
		get { return GetSecureInt("DumplingUnlocked", 0); }
		set
		{
			PlayerPrefs.SetInt("DumplingUnlocked", Global.Shuffle(value));
		}
	}

	public static int AsianPuddingCount
	{
		get { return GetSecureInt2("AsianPuddingCount", 8); }
		set
		{
			PlayerPrefs.SetInt("AsianPuddingCount", Global.Shuffle(value));
		}
	}

	public static int BBQKeyLimePieCount
	{
		get { return GetSecureInt2("BBQKeyLimePieCount", 8); }
		set
		{
			PlayerPrefs.SetInt("BBQKeyLimePieCount", Global.Shuffle(value));
		}
	}

	public static int RamenMochiCount
	{
		get { return GetSecureInt2("RamenMochiCount", 8); }
		set
		{
			PlayerPrefs.SetInt("RamenMochiCount", Global.Shuffle(value));
		}
	}

	public static int FishUnlocked
	{
		get { return GetSecureInt("FishUnlocked", 0); }
		set
		{
			PlayerPrefs.SetInt("FishUnlocked", Global.Shuffle(value));
		}
	}

	public static int SteakUnlocked
	{
		get { return GetSecureInt("SteakUnlocked", 0); }
		set
		{
			PlayerPrefs.SetInt("SteakUnlocked", Global.Shuffle(value));
		}
	}

	public static int SoyGravy
	{
		get { return GetSecureInt("SoyGravy", 0); }
		set
		{
			PlayerPrefs.SetInt("SoyGravy", Global.Shuffle(value));
		}
	}

	public static int NoOfDumplingDishesServed
	{
		// The stored key is "ServeDumplingDishes", not the property name. Existing saves live
		// under this string, so renaming the key to match the property would lose the stored
		// count.
		get { return GetSecureInt("ServeDumplingDishes", 0); }
		set
		{
			PlayerPrefs.SetInt("ServeDumplingDishes", Shuffle(value));
		}
	}

	public static int NoOfMainDishesServedInAsianStreat
	{
		get { return GetSecureInt("NoOfMainDishesServedInAsianStreat", 0); }
		set
		{
			PlayerPrefs.SetInt("NoOfMainDishesServedInAsianStreat", Shuffle(value));
		}
	}

	public static int NoOfCustomersServedInAsiaStreat
	{
		get { return GetSecureInt("NoOfMainDishesServedInAsianStreat", 0); }
		set
		{
			PlayerPrefs.SetInt("NoOfMainDishesServedInAsianStreat", Shuffle(value));
		}
	}

	public static int NoOfAsianPuddingServed
	{
		get { return GetSecureInt("NoOfAsianPuddingServed", 0); }
		set
		{
			PlayerPrefs.SetInt("NoOfAsianPuddingServed", Shuffle(value));
		}
	}

	public static int NoOfAsianFishServed
	{
		get { return GetSecureInt("NoOfAsianFishServed", 0); }
		set
		{
			PlayerPrefs.SetInt("NoOfAsianFishServed", Shuffle(value));
		}
	}

	public static int NoOfAsianSoyGravyServed
	{
		get { return GetSecureInt("NoOfAsianSoyGravyServed", 0); }
		set
		{
			PlayerPrefs.SetInt("NoOfAsianSoyGravyServed", Shuffle(value));
		}
	}

	public static bool IsBuyYourFoodTruckAMahjong
	{
		// false is passed as the default for a key that was never written. Every bool property in
		// this file follows this pattern, so each flag starts false on a fresh install.
		get { return PlayerPrefsX.GetBool("IsBuyYourFoodTruckAMahjong", false); }
		set { PlayerPrefsX.SetBool("IsBuyYourFoodTruckAMahjong", value); }
	}

	public static bool IsMakeYourFoodTruckmoreEntertaining
	{
		get { return PlayerPrefsX.GetBool("IsMakeYourFoodTruckmoreEntertaining", false); }
		set { PlayerPrefsX.SetBool("IsMakeYourFoodTruckmoreEntertaining", value); }
	}

	public static int MakeEverySingleAsianDish
	{
		// Unlike the unlock values, this int is stored with plain PlayerPrefs.GetInt/SetInt and no
		// Shuffle, and reads 0 when the key is absent. Switching it to the shuffled form would
		// make values already saved in plain form read differently.
		get { return PlayerPrefs.GetInt("MakeEverySingleAsianDish", 0); }
		set { PlayerPrefs.SetInt("MakeEverySingleAsianDish", value); }
	}

	public static int TotalDailyCoinCollectInAsianStreat
	{
		get { return PlayerPrefs.GetInt("TotalDailyCoinCollectInAsianStreat", 0); }
		set { PlayerPrefs.SetInt("TotalDailyCoinCollectInAsianStreat", value); }
	}

	public static bool IsAsianNinePanAreUsedOnce
	{
		get { return PlayerPrefsX.GetBool("IsAsianNinePanAreUsedOnce", false); }
		set { PlayerPrefsX.SetBool("IsAsianNinePanAreUsedOnce", value); }
	}

	#endregion


	#region ALL

	public static bool IsAllCustermerServedInComingOrder
	{
		get { return PlayerPrefsX.GetBool("IsAllCustermerServedInComingOrder", false); }
		set { PlayerPrefsX.SetBool("IsAllCustermerServedInComingOrder", value); }
	}

	#endregion



	#region ALL

	public static int BBQGrilledCornUnlock
	{
		get { return GetSecureInt("BBQGrilledCornUnlock", 0); }
		set
		{
			PlayerPrefs.SetInt("BBQGrilledCornUnlock", Global.Shuffle(value));
		}
	}

	public static int BBQRootBeerUnlock
	{
		get { return GetSecureInt("BBQRootBeerUnlock", 0); }
		set
		{
			PlayerPrefs.SetInt("BBQRootBeerUnlock", Global.Shuffle(value));
		}
	}

	public static int BBQGrilledZucchiniUnlock
	{
		get { return GetSecureInt("BBQGrilledZucchiniUnlock", 0); }
		set
		{
			PlayerPrefs.SetInt("BBQGrilledZucchiniUnlock", Global.Shuffle(value));
		}
	}
	public static int BBQMacCheeseUnlock
	{
		get { return GetSecureInt("BBQMacCheeseUnlock", 0); }
		set
		{
			PlayerPrefs.SetInt("BBQMacCheeseUnlock", Global.Shuffle(value));
		}
	}

	public static int BBQBreadUnlock
	{
		get { return GetSecureInt("BBQBreadUnlock", 0); }
		set
		{
			PlayerPrefs.SetInt("BBQBreadUnlock", Global.Shuffle(value));
		}
	}

	public static int BBQBakedBeansUnlock
	{
		get { return GetSecureInt("BBQBakedBeansUnlock", 0); }
		set
		{
			PlayerPrefs.SetInt("BBQBakedBeansUnlock", Global.Shuffle(value));
		}
	}
	public static int BBQCornDogUnlock
	{
		get { return GetSecureInt("BBQCornDogUnlock", 0); }
		set
		{
			PlayerPrefs.SetInt("BBQCornDogUnlock", Global.Shuffle(value));
		}
	}
	public static int BBQKeyLimePieUnlock
	{
		get { return GetSecureInt("BBQKeyLimePieUnlock", 0); }
		set
		{
			PlayerPrefs.SetInt("BBQKeyLimePieUnlock", Global.Shuffle(value));
		}
	}
	public static int BBQLollipopUnlock
	{
		get { return GetSecureInt("BBQLollipopUnlock", 0); }
		set
		{
			PlayerPrefs.SetInt("BBQLollipopUnlock", Global.Shuffle(value));
		}
	}
	public static int BBQMugsUnlock
	{
		get { return GetSecureInt("BBQMugsUnlock", 0); }
		set
		{
			PlayerPrefs.SetInt("BBQMugsUnlock", Global.Shuffle(value));
		}
	}

	public static int BBQCapsUnlock
	{
		get { return GetSecureInt("BBQCapsUnlock", 0); }
		set
		{
			PlayerPrefs.SetInt("BBQCapsUnlock", Global.Shuffle(value));
		}
	}

	public static int BBQKeyLimeCount
	{
		get { return GetSecureInt2("BBQKeyLimeCount", 8); }
		set
		{
			PlayerPrefs.SetInt("BBQKeyLimeCount", Global.Shuffle(value));
		}
	}

	public static int NoOfBBQPorkChopServed
	{
		get { return GetSecureInt("NoOfBBQPorkChopServed", 0); }
		set
		{
			PlayerPrefs.SetInt("NoOfBBQPorkChopServed", Global.Shuffle(value));
		}
	}
	#endregion




	#region ALL

	public static int RamenMochiUnlock
	{
		get { return GetSecureInt("RamenMochiUnlock", 0); }
		set
		{
			PlayerPrefs.SetInt("RamenMochiUnlock", Global.Shuffle(value));
		}
	}
	public static int RamenKombuchaTeaUnlock
	{
		// The stored key begins with a lowercase "ramen" although the property name does not.
		// PlayerPrefs keys are matched exactly, so changing the case here would read a different
		// entry and every saved unlock would come back unset. The same holds for the other ramen
		// keys below.
		get { return GetSecureInt("ramenKombuchaTeaUnlock", 0); }
		set { PlayerPrefs.SetInt("ramenKombuchaTeaUnlock", Global.Shuffle(value)); }
	}




	public static int RamenGyozaUnlock
	{
		get
		{
			return GetSecureInt("ramenGyozaUnlock", 0);
		}
		set
		{
			PlayerPrefs.SetInt("ramenGyozaUnlock", Global.Shuffle(value));
		}
	}

	public static int RamenTakoyakiUnlock
	{
		get { return GetSecureInt("ramenTakoyakiUnlock", 0); }
		set
		{
			PlayerPrefs.SetInt("ramenTakoyakiUnlock", Global.Shuffle(value));
		}
	}

	/// <summary>
	/// Stored as a plain int, not shuffled. It reads 0 until first set, so a caller cannot tell
	/// "never set" apart from a stored ID of 0.
	/// </summary>
	public static int LatestUnlockedCityID
	{
		get { return PlayerPrefs.GetInt("LatestUnlockedCityID", 0); }
		set { PlayerPrefs.SetInt("LatestUnlockedCityID", value); }
	}

	public static int RamenKatsuUnlock
	{
		get { return GetSecureInt("ramenKatsuUnlock", 0); }
		set
		{
			PlayerPrefs.SetInt("ramenKatsuUnlock", Global.Shuffle(value));
		}
	}

	public static int RamenSoySauceUnlock
	{
		get { return GetSecureInt("ramenSoySauceUnlock", 0); }
		set
		{
			PlayerPrefs.SetInt("ramenSoySauceUnlock", Global.Shuffle(value));
		}
	}

	public static int RamenBoiledEggUnlock
	{
		get { return GetSecureInt("ramenBoiledEggUnlock", 0); }
		set
		{
			PlayerPrefs.SetInt("ramenBoiledEggUnlock", Global.Shuffle(value));
		}
	}

	public static int RamenNoriUnlock
	{
		get { return GetSecureInt("ramenNoriUnlock", 0); }
		set
		{
			PlayerPrefs.SetInt("ramenNoriUnlock", Global.Shuffle(value));
		}
	}


	public static int RamenChocolatesticksUnlock
	{
		get { return GetSecureInt("ramenChocolatesticksUnlock", 0); }
		set
		{
			PlayerPrefs.SetInt("ramenChocolatesticksUnlock", Global.Shuffle(value));
		}
	}

	public static int RamenKitsuneMaskUnlock
	{
		get { return GetSecureInt("ramenKitsuneMaskUnlock", 0); }
		set
		{
			PlayerPrefs.SetInt("ramenKitsuneMaskUnlock", Global.Shuffle(value));
		}
	}

	public static int RamenJapaneseFanUnlock
	{
		get { return GetSecureInt("ramenJapaneseFanUnlock", 0); }
		set
		{
			PlayerPrefs.SetInt("ramenJapaneseFanUnlock", Global.Shuffle(value));
		}
	}

	/// <summary>
	/// Read with GetSecureInt2 and 0 as the second argument, unlike the other served counters,
	/// which use GetSecureInt.
	/// </summary>
	public static int noOfCustomerServerdInRamenStreetIn8Secs
	{
		get { return GetSecureInt2("noOfCustomerServerdInRamenStreetIn8Secs", 0); }
		set
		{
			PlayerPrefs.SetInt("noOfCustomerServerdInRamenStreetIn8Secs", Global.Shuffle(value));
		}
	}


	#endregion


	/// <summary>
	/// Uses the same plain storage and 0 default as LatestUnlockedCityID. The two are separate
	/// keys, and nothing here keeps them in step.
	/// </summary>
	public static int LatestPlayedCityID
	{
		get { return PlayerPrefs.GetInt("LatestPlayedCityID", 0); }
		set { PlayerPrefs.SetInt("LatestPlayedCityID", value); }
	}







	/// <summary>
	/// Nothing in this file sets an onboarding flag back to false. Once a caller stores true, the
	/// flag stays true across sessions unless PlayerPrefs is cleared.
	/// </summary>
	public static bool isMashPotatoOnBoardingDone
	{
		get { return PlayerPrefsX.GetBool("isMashPotatoOnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("isMashPotatoOnBoardingDone", value); }
	}

	public static bool isGrilledCornOnBoardingDone
	{
		get { return PlayerPrefsX.GetBool("isGrilledCornOnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("isGrilledCornOnBoardingDone", value); }
	}

	public static bool isMacNCheeseOnBoardingDone
	{
		get { return PlayerPrefsX.GetBool("isMacNCheeseOnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("isMacNCheeseOnBoardingDone", value); }
	}

	public static bool isCornDogOnBoardingDone
	{
		get { return PlayerPrefsX.GetBool("isCornDogOnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("isCornDogOnBoardingDone", value); }
	}


	public static string FirebaseMessage
	{
		get { return PlayerPrefs.GetString("FirebaseMessage", string.Empty); }
		set { PlayerPrefs.SetString("FirebaseMessage", value); }
	}

	/// <summary>
	/// Returns string.Empty when the key has never been written. Callers that parse this string, or
	/// the timer strings below, as a time must handle the empty case before parsing.
	/// </summary>
	public static string ServerTime
	{
		get { return PlayerPrefs.GetString("ServerTime", string.Empty); }
		set { PlayerPrefs.SetString("ServerTime", value); }
	}

	public static string OfferTriggerTime
	{
		get { return PlayerPrefs.GetString("OfferTriggerTime", string.Empty); }
		set { PlayerPrefs.SetString("OfferTriggerTime", value); }
	}

	public static string ChallengeEndTime
	{
		get { return PlayerPrefs.GetString("ChallengeEndTime", string.Empty); }
		set { PlayerPrefs.SetString("ChallengeEndTime", value); }
	}

	public static string ChallengeTriggerTime
	{
		get { return PlayerPrefs.GetString("ChallengeTriggerTime", string.Empty); }
		set { PlayerPrefs.SetString("ChallengeTriggerTime", value); }
	}

	public static bool IsChallengeTimerStarted
	{
		get { return PlayerPrefsX.GetBool("IsChallengeTimerStarted", false); }
		set { PlayerPrefsX.SetBool("IsChallengeTimerStarted", value); }
	}




	public static int NoOfBreakfastPanCakeServed
	{
		get { return GetSecureInt("NoOfBreakfastPanCakeServed", 0); }
		set
		{
			PlayerPrefs.SetInt("NoOfBreakfastPanCakeServed", Global.Shuffle(value));
		}
	}

	public static int NoOfBreakfastIngredientsServed
	{
		get { return GetSecureInt("NoOfBreakfastIngredientsServed", 0); }
		set
		{
			PlayerPrefs.SetInt("NoOfBreakfastIngredientsServed", Global.Shuffle(value));
		}
	}

	public static int BreakfastDanishPastryUnlock
	{
		get { return GetSecureInt("BreakfastDanishPastryUnlock", 0); }
		set
		{
			PlayerPrefs.SetInt("BreakfastDanishPastryUnlock", Global.Shuffle(value));
		}
	}

	public static int BreakfastDanishPastryCount
	{
		get { return GetSecureInt2("BreakfastDanishPastryCount", 8); }
		set
		{
			PlayerPrefs.SetInt("BreakfastDanishPastryCount", Global.Shuffle(value));
		}
	}

	public static int PancakeUnlocked
	{
		get { return GetSecureInt("PancakeUnlocked", 0); }
		set
		{
			PlayerPrefs.SetInt("PancakeUnlocked", Global.Shuffle(value));
		}
	}

	public static int BaconUnlocked
	{
		get { return GetSecureInt("BaconUnlocked", 0); }
		set
		{
			PlayerPrefs.SetInt("BaconUnlocked", Global.Shuffle(value));
		}
	}

	public static int SausageUnlocked
	{
		get { return GetSecureInt("SausageUnlocked", 0); }
		set
		{
			PlayerPrefs.SetInt("SausageUnlocked", Global.Shuffle(value));
		}
	}

	public static int BakedBeanUnlocked
	{
		get { return GetSecureInt("BakedBeanUnlocked", 0); }
		set
		{
			PlayerPrefs.SetInt("BakedBeanUnlocked", Global.Shuffle(value));
		}
	}



	public static int NoOfCornPancakeServed
	{
		get { return GetSecureInt("NoOfCornPancakeServed", 0); }
		set
		{
			PlayerPrefs.SetInt("NoOfCornPancakeServed", Global.Shuffle(value));
		}
	}

	public static int NoOfCustomersServedInBreakfast
	{
		get { return GetSecureInt("NoOfCustomersServedInBreakfast", 0); }
		set
		{
			PlayerPrefs.SetInt("NoOfCustomersServedInBreakfast", Global.Shuffle(value));
		}
	}

	/// <summary>
	/// The four breakfast auto-cooker flags are independent keys. Nothing here enforces an order
	/// such as purchase before enable, so callers must keep them consistent with each other.
	/// </summary>
	public static bool isAutoCookerEnabledForBreakfast
	{
		get { return PlayerPrefsX.GetBool("isAutoCookerEnabledForBreakfast", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerEnabledForBreakfast", value); }
	}

	public static bool isAutoCookerPurchasedForBreakFast
	{
		get { return PlayerPrefsX.GetBool("isAutoCookerPurchasedForBreakFast", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerPurchasedForBreakFast", value); }
	}

	public static bool isAutoCookerUnlockedForBreakFast
	{
		get { return PlayerPrefsX.GetBool("isAutoCookerUnlockedForBreakFast", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerUnlockedForBreakFast", value); }
	}

	public static bool isAutoCookerPurchasedTimerEndBreakFast
	{
		get { return PlayerPrefsX.GetBool("isAutoCookerPurchasedTimerEndBreakFast", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerPurchasedTimerEndBreakFast", value); }
	}


	/// <summary>
	/// Plain int, 0 when absent. Nothing here bounds it, so a caller using it as an index has to
	/// wrap or clamp it against the length of its own list.
	/// </summary>
	public static int RoundRobinIndexForChallenge
	{
		get { return PlayerPrefs.GetInt("RoundRobinIndexForChallenge", 0); }
		set { PlayerPrefs.SetInt("RoundRobinIndexForChallenge", value); }
	}

	public static int UniqueIndexForRandomChallenge
	{
		get { return PlayerPrefs.GetInt("UniqueIndexForRandomChallenge", 0); }
		set { PlayerPrefs.SetInt("UniqueIndexForRandomChallenge", value); }
	}

	public static bool IsRatingPopUpShown
	{
		get { return PlayerPrefsX.GetBool("IsRatingPopUpShown", false); }
		set { PlayerPrefsX.SetBool("IsRatingPopUpShown", value); }
	}


	/// <summary>
	/// The "New" suffix is part of the stored key, so keys without it are different entries.
	/// </summary>
	public static bool IsLocationDiscountShownNew
	{
		get { return PlayerPrefsX.GetBool("IsLocationDiscountShownNew", false); }
		set { PlayerPrefsX.SetBool("IsLocationDiscountShownNew", value); }
	}

	/// <summary>
	/// Empty until a start time is stored. IsLocationDiscountTimerExpiredNew is a separate key and
	/// is not derived from this string.
	/// </summary>
	public static string LocationDiscountStartTimeNew
	{
		get { return PlayerPrefs.GetString("LocationDiscountStartTimeNew", string.Empty); }
		set { PlayerPrefs.SetString("LocationDiscountStartTimeNew", value); }
	}

	public static bool IsLocationDiscountTimerExpiredNew
	{
		get { return PlayerPrefsX.GetBool("IsLocationDiscountTimerExpiredNew", false); }
		set { PlayerPrefsX.SetBool("IsLocationDiscountTimerExpiredNew", value); }
	}








	public static int CupCakeUnlocked
    {
		get { return GetSecureInt("CupCakeUnlocked", 0); }
		set
		{
			PlayerPrefs.SetInt("CupCakeUnlocked", Global.Shuffle(value));
		}
	}

	public static int CupCakeCount
	{
		get { return GetSecureInt2("CupCakeCount", 8); }
		set
		{
			PlayerPrefs.SetInt("CupCakeCount", Global.Shuffle(value));
		}
	}

	public static int VanilaMilkShakeUnlock
	{
		get { return GetSecureInt("VanilaMilkShakeUnlock", 0); }
		set
		{
			PlayerPrefs.SetInt("VanilaMilkShakeUnlock", Global.Shuffle(value));
		}
	}

	public static int ChocolateMilkShakeUnlock
	{
		get { return GetSecureInt("ChocolateMilkShakeUnlock", 0); }
		set
		{
			PlayerPrefs.SetInt("ChocolateMilkShakeUnlock", Global.Shuffle(value));
		}
	}

	public static int StrawberryUnlock
	{
		get { return GetSecureInt("StrawberryUnlock", 0); }
		set
		{
			PlayerPrefs.SetInt("StrawberryUnlock", Global.Shuffle(value));
		}
	}

	public static int BlackberryUnlock
	{
		get { return GetSecureInt("BlackberryUnlock", 0); }
		set
		{
			PlayerPrefs.SetInt("BlackberryUnlock", Global.Shuffle(value));
		}
	}

	public static int IceCreanUnlock
	{
		get { return GetSecureInt("IceCreanUnlock", 0); }
		set
		{
			PlayerPrefs.SetInt("IceCreanUnlock", Global.Shuffle(value));
		}
	}

	public static int WaffleDomePlateUnlocked
	{
		get { return GetSecureInt("WaffleDomePlateUnlocked", 0); }
		set
		{
			PlayerPrefs.SetInt("WaffleDomePlateUnlocked", Global.Shuffle(value));
		}
	}

	public static int WaffleMapleSyrupUnlock
	{
		// The key has no "Unlock" suffix, unlike the property name. The three waffle syrup
		// properties all follow this pattern, and the strings must stay as written to keep reading
		// saved values.
		get { return GetSecureInt("WaffleMapleSyrup", 0); }
		set
		{
			PlayerPrefs.SetInt("WaffleMapleSyrup", Global.Shuffle(value));
		}
	}

	public static int WaffleStrawberrySyrupUnlock
	{
		get { return GetSecureInt("WaffleStrawberrySyrup", 0); }
		set
		{
			PlayerPrefs.SetInt("WaffleStrawberrySyrup", Global.Shuffle(value));
		}
	}

	public static int WaffleBlueBerrySyrupUnlock
	{
		get { return GetSecureInt("WaffleBlueBerrySyrup", 0); }
		set
		{
			PlayerPrefs.SetInt("WaffleBlueBerrySyrup", Global.Shuffle(value));
		}
	}

	public static bool isLevel_1_OnboardingInWaffleStreetDone
	{
		get { return PlayerPrefsX.GetBool("isLevel_1_OnboardingInWaffleStreetDone", false); }
		set { PlayerPrefsX.SetBool("isLevel_1_OnboardingInWaffleStreetDone", value); }
	}

	public static bool isLevel_5_OnboardingInWaffleStreetDone
	{
		get { return PlayerPrefsX.GetBool("isLevel_5_OnboardingInWaffleStreetDone", false); }
		set { PlayerPrefsX.SetBool("isLevel_5_OnboardingInWaffleStreetDone", value); }
	}

	public static bool isLevel_15_OnboardingInWaffleStreetDone
	{
		get { return PlayerPrefsX.GetBool("isLevel_15_OnboardingInWaffleStreetDone", false); }
		set { PlayerPrefsX.SetBool("isLevel_15_OnboardingInWaffleStreetDone", value); }
	}

	public static bool isLevel_25_OnboardingInWaffleStreetDone
	{
		get { return PlayerPrefsX.GetBool("isLevel_25_OnboardingInWaffleStreetDone", false); }
		set { PlayerPrefsX.SetBool("isLevel_25_OnboardingInWaffleStreetDone", value); }
	}

	public static int NoOfIceCreamDishesMade
	{
		get { return GetSecureInt("NoOfIceCreamDishesMade", 0); }
		set
		{
			PlayerPrefs.SetInt("NoOfIceCreamDishesMade", Global.Shuffle(value));
		}
	}

	public static int NoOfVanillaShakesServed
	{
		get { return GetSecureInt("NoOfVanillaShakesServed", 0); }
		set
		{
			PlayerPrefs.SetInt("NoOfVanillaShakesServed", Global.Shuffle(value));
		}
	}

	public static int NoOfCupCakesServed
	{
		get { return GetSecureInt("NoOfCupCakesServed", 0); }
		set
		{
			PlayerPrefs.SetInt("NoOfCupCakesServed", Global.Shuffle(value));
		}
	}

	public static int NoOfWafflesMade
	{
		get { return GetSecureInt("NoOfWafflesMade", 0); }
		set
		{
			PlayerPrefs.SetInt("NoOfWafflesMade", Global.Shuffle(value));
		}
	}

	public static int SpearmintSmoothieUnlock
	{
		get { return GetSecureInt("SpearmintSmoothieUnlock", 0); }
		set
		{
			PlayerPrefs.SetInt("SpearmintSmoothieUnlock", Global.Shuffle(value));
		}
	}

	public static int ToffeePopcornUnlock
	{
		get { return GetSecureInt("ToffeePopcornUnlock", 0); }
		set
		{
			PlayerPrefs.SetInt("ToffeePopcornUnlock", Global.Shuffle(value));
		}
	}

	public static int CaramalIcecreamUnlock
	{
		get { return GetSecureInt("CaramalIcecreamUnlock", 0); }
		set
		{
			PlayerPrefs.SetInt("CaramalIcecreamUnlock", Global.Shuffle(value));
		}
	}

	public static int WaferCigarUnlock
	{
		get { return GetSecureInt("WaferCigarUnlock", 0); }
		set
		{
			PlayerPrefs.SetInt("WaferCigarUnlock", Global.Shuffle(value));
		}
	}

	public static int RoseSmoothieUnlock
	{
		get { return GetSecureInt("RoseSmoothieUnlock", 0); }
		set
		{
			PlayerPrefs.SetInt("RoseSmoothieUnlock", Global.Shuffle(value));
		}
	}

	public static int MatchaIcecreamUnlock
	{
		get { return GetSecureInt("MatchaIcecreamUnlock", 0); }
		set
		{
			PlayerPrefs.SetInt("MatchaIcecreamUnlock", Global.Shuffle(value));
		}
	}

	public static int ChocolateCandyUnlock
	{
		get { return GetSecureInt("ChocolateCandyUnlock", 0); }
		set
		{
			PlayerPrefs.SetInt("ChocolateCandyUnlock", Global.Shuffle(value));
		}
	}

	public static int CrystalizedFlowerUnlock
	{
		get { return GetSecureInt("CrystalizedFlowerUnlock", 0); }
		set
		{
			PlayerPrefs.SetInt("CrystalizedFlowerUnlock", Global.Shuffle(value));
		}
	}

	public static int ForestBerrySmoothieUnlock
	{
		get { return GetSecureInt("ForestBerrySmoothieUnlock", 0); }
		set
		{
			PlayerPrefs.SetInt("ForestBerrySmoothieUnlock", Global.Shuffle(value));
		}
	}

	public static int CakePopUnlock
	{
		get { return GetSecureInt("CakePopUnlock", 0); }
		set
		{
			PlayerPrefs.SetInt("CakePopUnlock", Global.Shuffle(value));
		}
	}

	public static int CakePopCount
	{
		get { return GetSecureInt("CakePopCount", 8); }
		set
		{
			PlayerPrefs.SetInt("CakePopCount", Global.Shuffle(value));
		}
	}

	public static bool isAutoCookerPurchasedTimerEndIceCream
	{
		get { return PlayerPrefsX.GetBool("isAutoCookerPurchasedTimerEndIceCream", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerPurchasedTimerEndIceCream", value); }
	}

	public static bool isAutoCookerEnabledForIceCream
	{
		get { return PlayerPrefsX.GetBool("isAutoCookerEnabledForIceCream", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerEnabledForIceCream", value); }
	}
}
