using UnityEngine;
using System;

public partial class Global : MonoBehaviour {

	public static bool isTapasFoodWormerUnlocked
	{
		get{
			return PlayerPrefsX.GetBool("isTapasFoodWormerUnlocked",false);
		}
		set{
			PlayerPrefsX.SetBool("isTapasFoodWormerUnlocked",value);
		}
	}

	/// <summary>
	/// The setter stores Shuffle(value), not value, so the raw PlayerPrefs entry is meaningful only
	/// when read back through the matching getter. The getter and setter must use the identical key
	/// string, or reads would hit a different entry than the one written.
	/// </summary>
	public static int NoOfCucumberFrescaServed
	{
		get{
			return GetSecureInt("NoOfCucumberFrescaServed",0);
		}
		set{
			// PlayerPrefs.SetInt updates Unity's in-memory store. It reaches disk on a normal
			// application quit or an explicit PlayerPrefs.Save, so a crash can lose the latest
			// count.
			PlayerPrefs.SetInt ("NoOfCucumberFrescaServed", Shuffle(value));
		}
	}

	public static int noOfLevelsClearedWithoutLosingCustomerTapas
	{
		get{
			// Read through GetSecureInt2 but written with the same Shuffle as the properties that
			// read through GetSecureInt. Keep each key paired with the reader it already uses so
			// that saved values decode as before.
			return GetSecureInt2("noOfLevelsClearedWithoutLosingCustomerTapas",0);
		}
		set
		{
			PlayerPrefs.SetInt ("noOfLevelsClearedWithoutLosingCustomerTapas", Shuffle(value));
		}
	}
	
	public static int noOfCroquetteServerdWithBechamelSauce
	{
		get{
			return GetSecureInt2("noOfCroquetteServerdWithBechamelSauce",0);
		}
		set{
			PlayerPrefs.SetInt ("noOfCroquetteServerdWithBechamelSauce", Shuffle(value));
		}
	}

	public static int noOfCustomerServerdInTapasIn8Secs
	{
		get
		{
			return GetSecureInt2("noOfCustomerServerdInTapasIn8Secs",0);
		}
		set{
			PlayerPrefs.SetInt ("noOfCustomerServerdInTapasIn8Secs", Shuffle(value));
		}
	}

	/// <summary>
	/// Returns the characters of str in reverse order, e.g. "abc" gives "cba" and an empty string
	/// gives an empty string. A null str throws at ToCharArray. Reversal works per UTF-16 char, so
	/// the two halves of a surrogate pair come out swapped.
	/// </summary>
	public static string ReverseString(string str)
	{
		string ret = string.Empty;
		char[] ar = str.ToCharArray();
		for (int i = str.Length -1; i >= 0; i--) 
		{
			ret += ar[i];
		}
		return ret;
	}

	public static bool IsAgreementPopUpShown
	{
		get{
			return PlayerPrefsX.GetBool("IsAgreementPopUpShown",false);
		}
		set
		{

			PlayerPrefsX.SetBool("IsAgreementPopUpShown",value);
		}
	}

	/// <summary>
	/// Unlock states are ints scrambled like the counters. 0 is passed as the value for a key that
	/// has never been written.
	/// </summary>
	public static int SpaceKababUnlocked
	{
		get{
			return GetSecureInt("SpaceKababUnlocked",0);
		}

		set
		{
			PlayerPrefs.SetInt ("SpaceKababUnlocked", Shuffle(value));
		}
	}

	public static int GrilledSpaceCrabUnlocked
	{
		get{
			return GetSecureInt("GrilledSpaceCrabUnlocked",0);
		}
		set{
			PlayerPrefs.SetInt ("GrilledSpaceCrabUnlocked", Shuffle(value));
		}
	}

	public static int AstroBurritoUnlocked
	{
		get{
			return GetSecureInt("AstroBurritoUnlocked",0);
		}
		set{
			PlayerPrefs.SetInt ("AstroBurritoUnlocked", Shuffle(value));
		}
	}

	public static int WhiteRiceWithChopStickUnlocked
	{
		get{
			return GetSecureInt("WhiteRiceWithChopStickUnlocked",0);
		}
		set{
			PlayerPrefs.SetInt ("WhiteRiceWithChopStickUnlocked", Shuffle(value));
		}
	}

	public static int TessaractChurrosUnlocked
	{
		get{
			return GetSecureInt("TessaractChurrosUnlocked",0);
		}
		set{
			PlayerPrefs.SetInt ("TessaractChurrosUnlocked", Shuffle(value));
		}
	}


	public static int TessaractChurrosCount
	{
		get{
			// A missing entry reads as 8, not 0, so a player with no saved value starts with 8.
			// Writing 0 therefore differs from never having written.
			return GetSecureInt2("TessaractChurrosCount",8);
		}
		set
		{
			PlayerPrefs.SetInt ("TessaractChurrosCount", Shuffle(value));
		}
	}

	public static bool isAutoCookerEnabledForSpaceStreet
	{
		get{
			return PlayerPrefsX.GetBool("isAutoCookerEnabledForSpaceStreet",false);
		}
		set{
			PlayerPrefsX.SetBool("isAutoCookerEnabledForSpaceStreet",value);
		}
	}

	public static bool isAutoCookerUnlockedForSpaceStreet
	{
		get{
			return PlayerPrefsX.GetBool("isAutoCookerUnlockedForSpaceStreet",false);
		}
		set{
			PlayerPrefsX.SetBool("isAutoCookerUnlockedForSpaceStreet",value);
		}
	}

	public static bool isAutoCookerPurchasedForSpaceStreet
	{
		get{
			return PlayerPrefsX.GetBool("isAutoCookerPurchasedForSpaceStreet",false);
		}
		set{
			PlayerPrefsX.SetBool("isAutoCookerPurchasedForSpaceStreet",value);
		}
	}

	public static bool isAutoCookerPurchasedTimerEndSpaceStreet
	{
		get{
			return PlayerPrefsX.GetBool("isAutoCookerPurchasedTimerEndSpaceStreet",false);
		}
		set{
			PlayerPrefsX.SetBool("isAutoCookerPurchasedTimerEndSpaceStreet",value);
		}
	}

	public static bool isSpaceStreetUnlockedPopUpShown
	{
		get{ 
			return PlayerPrefsX.GetBool("isSpaceStreetUnlockedPopUpShown",false);
		}
		set{
			PlayerPrefsX.SetBool("isSpaceStreetUnlockedPopUpShown",value);
		}
	}


	public static int NoOfMainDishesServedInSpaceStreet
	{
		get{
			return GetSecureInt("NoOfMainDishesServedInSpaceStreet",0);
		}
		set{
			PlayerPrefs.SetInt ("NoOfMainDishesServedInSpaceStreet", Shuffle(value));
		}
	}

	public static int NoOfSpaceKababServed
	{
		get{
			return GetSecureInt("NoOfSpaceKababServed",0);
		}
		set
		{
			PlayerPrefs.SetInt ("NoOfSpaceKababServed", Shuffle(value));
		}
	}

	public static bool IsSpaceStreetTripOnBoardingDone
	{
		get{
			return PlayerPrefsX.GetBool("IsSpaceStreetTripOnBoardingDone",false);
		}
		set{
			PlayerPrefsX.SetBool("IsSpaceStreetTripOnBoardingDone",value);
		}
	}

	public static bool IsSpaceStreetGamePlayBoardingDone
	{
		get{
			return PlayerPrefsX.GetBool("IsSpaceStreetGamePlayBoardingDone",false);
		}
		set{
			PlayerPrefsX.SetBool("IsSpaceStreetGamePlayBoardingDone",value);
		}
	}

	public static bool IsSpaceStreetLevelResultBoardingDone
	{
		get{
			return PlayerPrefsX.GetBool("IsSpaceStreetLevelResultBoardingDone",false);
		}
		set{
			PlayerPrefsX.SetBool("IsSpaceStreetLevelResultBoardingDone",value);
		}
	}

	public static bool IsSpaceStreetAllLevelsCompleted
	{
		get{
			return PlayerPrefsX.GetBool("IsSpaceStreetAllLevelsCompleted",false);
		}
		set{
			PlayerPrefsX.SetBool("IsSpaceStreetAllLevelsCompleted",value);
		}
	}



	//Type: Switch Over Related Temp Data
	public static int TempCityID
	{
		get{
			// Stored as a plain int without Shuffle, unlike the counters, and read with
			// PlayerPrefs.GetInt, which returns 0 when nothing has been saved.
			return PlayerPrefs.GetInt("TempCityID",0);
		}
		set{ 

			PlayerPrefs.SetInt("TempCityID",value);
		}
	}

	public static bool isBoosterEnabledForUser
	{
		get{
			// The stored key is "BoosterForUser", not the property name. Existing saves depend on
			// that exact string.
			return PlayerPrefsX.GetBool("BoosterForUser",false);
		}
		set
		{
			PlayerPrefsX.SetBool("BoosterForUser",value);
		}
	}

	/// <summary>
	/// Runs when this component starts and overwrites TempCityID with cityID. Any value stored
	/// earlier is replaced on every start, so code that needs the previously chosen city must read
	/// TempCityID before this runs.
	/// </summary>
	void Start()
	{
		TempCityID = cityID;
	}


	public static bool isRamenStreetLevel1OnBoardingDone
	{
		get{
			return PlayerPrefsX.GetBool("isRamenStreetLevel1OnBoardingDone",false);
		}
		set{
			PlayerPrefsX.SetBool("isRamenStreetLevel1OnBoardingDone",value);
		}
	}

	public static bool isRamenStreetLevel3OnBoardingDone
	{
		get{
			return PlayerPrefsX.GetBool("isRamenStreetLevel3OnBoardingDone",false);
		}
		set{
			PlayerPrefsX.SetBool("isRamenStreetLevel3OnBoardingDone",value);
		}
	}

	public static bool isRamenStreetLevel11OnBoardingDone
	{
		get{
			return PlayerPrefsX.GetBool("isRamenStreetLevel11OnBoardingDone",false);
		}
		set{
			PlayerPrefsX.SetBool("isRamenStreetLevel11OnBoardingDone",value);
		}
	}

	public static bool isRamenStreetLevel27OnBoardingDone
	{
		get{
			return PlayerPrefsX.GetBool("isRamenStreetLevel27OnBoardingDone",false);
		}
		set{
			PlayerPrefsX.SetBool("isRamenStreetLevel27OnBoardingDone",value);
		}
	}


	public static int NoOfCustomersServedIn7SecondsTaco
	{
		get
		{
			return GetSecureInt("NoOfCustomersServedIn7SecondsTaco",0);
		}
		set{
			PlayerPrefs.SetInt ("NoOfCustomersServedIn7SecondsTaco", Shuffle(value));
		}
	}

	//Taco Street

	public static bool IsAutoCookerEnabledForTacoStreet
	{
		get
		{	
			return PlayerPrefsX.GetBool("IsAutoCookerEnabledForTacoStreet",false);
		}
		set{
			PlayerPrefsX.SetBool("IsAutoCookerEnabledForTacoStreet",value);
		}
	}

	public static int TacoFlanUnlocked
	{
		get{
			return GetSecureInt("TacoFlanUnlocked",0);
		}
		set
		{
			PlayerPrefs.SetInt ("TacoFlanUnlocked",Shuffle(value));

		}
	}

	public static int TacoPlainTortillaUnlocked
	{
		get{
			return GetSecureInt("TacoPlainTortillaUnlocked",0);
		}
		set{
			PlayerPrefs.SetInt ("TacoPlainTortillaUnlocked", Shuffle(value));
		}
	}

	public static int TacoGuacamoleUnlocked
	{
		get{
			return GetSecureInt("TacoGuacamoleUnlocked",0);
		}
		set{
			PlayerPrefs.SetInt ("TacoGuacamoleUnlocked", Shuffle(value));
		}
	}

	public static int TacoCheeseUnlocked
	{
		get{
			return GetSecureInt("TacoCheeseUnlocked",0);
		}
		set{
			PlayerPrefs.SetInt ("TacoCheeseUnlocked", Shuffle(value));
		}
	}

	public static int TacoSalsaUnlocked
	{
		get{
			return GetSecureInt("TacoSalsaUnlocked",0);
		}
		set{
			PlayerPrefs.SetInt ("TacoSalsaUnlocked", Shuffle(value));
		}
	}

	public static int TacoMexicanRiceUnlocked
	{
		get{
			return GetSecureInt("TacoMexicanRiceUnlocked",0);
		}
		set{
			PlayerPrefs.SetInt ("TacoMexicanRiceUnlocked", Shuffle(value));
		}
	}

	public static int TacoEmpanadaUnlocked
	{
		get
		{
			return GetSecureInt("TacoEmpanadaUnlocked",0);
		}
		set{
			PlayerPrefs.SetInt ("TacoEmpanadaUnlocked", Shuffle(value));
		}
	}

	public static int TacoRefriedBeansUnlocked
	{
		get{
			return GetSecureInt("TacoRefriedBeansUnlocked",0);
		}
		set{
			PlayerPrefs.SetInt ("TacoRefriedBeansUnlocked", Shuffle(value));
		}
	}



	public static int TacoFlanCount
	{
		get
		{
			// As with TessaractChurrosCount, a missing entry reads as 8 rather than 0.
			return GetSecureInt2("TacoFlanCount",8);
		}
		set
		{
			PlayerPrefs.SetInt ("TacoFlanCount", Shuffle(value));
		}
	}


	public static int TacoHardShellTacoMakerUnlocked
	{
		get{
			return GetSecureInt("TacoHardShellTacoMakerUnlocked",0);
		}
		set{
			PlayerPrefs.SetInt ("TacoHardShellTacoMakerUnlocked", Shuffle(value));
		}
	}

	public static int TacoChipsMakerUnlocked
	{
		get{
			return GetSecureInt("TacoChipsMakerUnlocked",0);
		}
		set{
			PlayerPrefs.SetInt ("TacoChipsMakerUnlocked", Shuffle(value));
		}
	}

	public static int TacoTableTopPlatesUnlocked
	{
		get{
			return GetSecureInt("TacoTableTopPlatesUnlocked",0);
		}
		set{
			PlayerPrefs.SetInt ("TacoTableTopPlatesUnlocked", Shuffle(value));
		}
	}

	public static int TacoBowlMakerUnlocked
	{
		get{
			return GetSecureInt("TacoBowlMakerUnlocked",0);
		}
		set{
			PlayerPrefs.SetInt ("TacoBowlMakerUnlocked", Shuffle(value));
		}
	}

	public static int TacoMexicanaRiceMakerUnlocked
	{
		get{
			return GetSecureInt("TacoMexicanaRiceMakerUnlocked",0);
		}
		set{
			PlayerPrefs.SetInt ("TacoMexicanaRiceMakerUnlocked", Shuffle(value));
		}
	}

	public static int TacoEmpanadaOvenUnlocked
	{
		get{
			return GetSecureInt("TacoEmpanadaOvenUnlocked",0);
		}
		set{
			PlayerPrefs.SetInt ("TacoEmpanadaOvenUnlocked", Shuffle(value));
		}
	}


	public static bool isAutoCookerPurchasedForTaco
	{
		get{
			return PlayerPrefsX.GetBool("isAutoCookerPurchasedForTaco",false);
		}
		set
		{
			PlayerPrefsX.SetBool("isAutoCookerPurchasedForTaco",value);
		}
	}

	public static bool isAutoCookerPurchasedTimerEndTaco
	{
		get{
			return PlayerPrefsX.GetBool("isAutoCookerPurchasedTimerEndTaco",false);
		}
		set{
			PlayerPrefsX.SetBool("isAutoCookerPurchasedTimerEndTaco",value);
		}
	}

	public static bool isAutoCookerUnlockedForTaco
	{
		get{
			return PlayerPrefsX.GetBool("isAutoCookerUnlockedForTaco",false);
		}
		set
		{
			PlayerPrefsX.SetBool("isAutoCookerUnlockedForTaco",value);
		}
	}


	public static int NoOfHardShellserved
	{
		get{
			// The stored key is spelled "NoOfHArdShellserved", unlike the property name.
			// Correcting the spelling would point at a new entry, and counts already saved under
			// the old key would no longer be read.
			return GetSecureInt("NoOfHArdShellserved",0);
		}
		set{
			PlayerPrefs.SetInt ("NoOfHArdShellserved", Shuffle(value));
		}
	}

	public static int NoOfBowlTacoserved
	{
		get{
			return GetSecureInt("NoOfBowlTacoserved",0);
		}
		set
		{
			PlayerPrefs.SetInt ("NoOfBowlTacoserved", Shuffle(value));
		}
	}

	public static int NoOfGlucomoleAndChipsServed
	{
		get{
			return GetSecureInt("NoOfGlucomoleAndChipsServed",0);
		}

		set{
			PlayerPrefs.SetInt ("NoOfGlucomoleAndChipsServed", Shuffle(value));
		}
	}

	public static int NoOfSalsaAndChipsServed
	{
		get{
			return GetSecureInt("NoOfSalsaAndChipsServed",0);
		}

		set{
			PlayerPrefs.SetInt ("NoOfSalsaAndChipsServed", Shuffle(value));
		}
	}

	public static int NoOfBeansAndChipsServed
	{
		get{
			return GetSecureInt("NoOfBeansAndChipsServed",0);
		}

		set{
			PlayerPrefs.SetInt ("NoOfBeansAndChipsServed", Shuffle(value));
		}
	}

	public static int noOfLevelsClearedWithoutLosingCustomerConsecutivelyTacoStreet
	{
		get{
			return GetSecureInt2("noOfLevelsClearedWithoutLosingCustomerConsecutivelyTacoStreet",0);
		}
		set
		{
			PlayerPrefs.SetInt ("noOfLevelsClearedWithoutLosingCustomerConsecutivelyTacoStreet", Shuffle(value));
		}
	}


	public static bool isTacoStreetLevel1TacoOnBoardingDone
	{
		get{
			return PlayerPrefsX.GetBool("isTacoStreetLevel1TacoOnBoardingDone",false);
		}
		set{
			PlayerPrefsX.SetBool("isTacoStreetLevel1TacoOnBoardingDone",value);
		}
	}

	public static bool isTacoStreetLevel1ChipsOnBoardingDone
	{
		get{
			return PlayerPrefsX.GetBool("isTacoStreetLevel1ChipsOnBoardingDone",false);
		}
		set{
			PlayerPrefsX.SetBool("isTacoStreetLevel1ChipsOnBoardingDone",value);
		}
	}

	public static bool isTacoStreetLevel14MexicanRiceOnBoardingDone
	{
		get{
			return PlayerPrefsX.GetBool("isTacoStreetLevel14MexicanRiceOnBoardingDone",false);
		}
		set{
			PlayerPrefsX.SetBool("isTacoStreetLevel14MexicanRiceOnBoardingDone",value);
		}
	}


	public static bool tacoSecondCustomerCame
	{
		get{
			return PlayerPrefsX.GetBool("tacoSecondCustomerCame",false);
		}
		set{
			PlayerPrefsX.SetBool("tacoSecondCustomerCame",value);
		}
	}

	public static bool tacoLevel7OnBoardingDone
	{
		get{
			return PlayerPrefsX.GetBool("tacoLevel7OnBoardingDone",false);
		}
		set{
			PlayerPrefsX.SetBool("tacoLevel7OnBoardingDone",value);
		}
	}

	public static bool tacoLevel18OnBoardingDone
	{
		get{
			return PlayerPrefsX.GetBool("tacoLevel18OnBoardingDone",false);
		}
		set{
			PlayerPrefsX.SetBool("tacoLevel18OnBoardingDone",value);
		}
	}
}
