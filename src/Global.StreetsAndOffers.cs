using UnityEngine;
using System.Text;

public partial class Global {
    /// <summary>
    /// Each property maps to one PlayerPrefs key, and its setter and getter must name the same key
    /// string. Scrambled ints are written with Shuffle and read back with GetSecureInt, so those
    /// two must stay exact inverses. None of these setters call PlayerPrefs.Save, so a write is
    /// only flushed when Unity saves preferences, for example on a normal quit.
    /// </summary>
    public static bool isAutoCookerPurchasedForIceCream
    {
        // Ice Cream has only purchased and unlocked flags, with no enabled or timer-end flags like
        // the other restaurants have.
        set { PlayerPrefsX.SetBool("isAutoCookerPurchasedForIceCream", value); }
        get { return PlayerPrefsX.GetBool("isAutoCookerPurchasedForIceCream", false); }
    }
    public static bool isAutoCookerUnlockedForIceCream
    {
        set { PlayerPrefsX.SetBool("isAutoCookerUnlockedForIceCream", value); }
        get { return PlayerPrefsX.GetBool("isAutoCookerUnlockedForIceCream", false); }
    }

    #region Variables
    //Ice cream

    public static int fridgeUnlockedForIceCream
    {  
        set {
            // This is the first scrambled int. The raw PlayerPrefs value is Shuffle(value), not
            // the number itself. Any code that reads this key directly with PlayerPrefs.GetInt
            // gets the scrambled form, so always go through this property. If the key is missing,
            // the getter returns 0.
            PlayerPrefs.SetInt("fridgeUnlockedForIceCream", Shuffle(value));
        }
        get {
            return GetSecureInt("fridgeUnlockedForIceCream", 0);
        }
    }
    public static int smoothieDispenserUnlockedForIceCream
    {
        set
        {
            PlayerPrefs.SetInt("smoothieDispenserUnlockedForIceCream", Shuffle(value));
        }
        get
        {
            return GetSecureInt("smoothieDispenserUnlockedForIceCream", 0);
        }
    }
    public static int NoOfCandyFlossIceCreamServed
    {
        // This is a served-dish counter in scrambled form. Callers increment it by reading, adding
        // and writing back. Two writers doing this in the same frame would each use the same old
        // value, so the last write wins.
        set { PlayerPrefs.SetInt("NoOfCandyFlossIceCreamServed", Shuffle(value)); }
        get { return GetSecureInt("NoOfCandyFlossIceCreamServed", 0); }
    }
    public static int NoOfIceCreamSmoothiesServed
    {
        set { PlayerPrefs.SetInt("NoOfIceCreamSmoothiesServed", Shuffle(value)); }
        get { return GetSecureInt("NoOfIceCreamSmoothiesServed", 0); }
    }
    public static int NoOfIceCreamsServedInIceCreamStreet
    {
        set { PlayerPrefs.SetInt("NoOfIceCreamsServedInIceCreamStreet", Shuffle(value)); }
        get { return GetSecureInt("NoOfIceCreamsServedInIceCreamStreet", 0); }
    }
    public static int NoOfIceCreamsCandyPopsServed
    {
        set { PlayerPrefs.SetInt("NoOfIceCreamsCandyPopsServed", Shuffle(value)); }
        get { return GetSecureInt("NoOfIceCreamsCandyPopsServed", 0); }
    }
    public static int NoOfIceCreamsSmoothieInTheRecycleBin
    {
        set { PlayerPrefs.SetInt("NoOfIceCreamsSmoothieInTheRecycleBin", Shuffle(value)); }
        get { return GetSecureInt("NoOfIceCreamsSmoothieInTheRecycleBin", 0); }
    }
    public static int NoOfIceCreamIn10Seconds
    {
        set { PlayerPrefs.SetInt("NoOfIceCreamIn10Seconds", Shuffle(value)); }
        get { return GetSecureInt("NoOfIceCreamIn10Seconds", 0); }
    }
    public static int NoOf3SmoothiesIn15SecInIceCream
    {
        set { PlayerPrefs.SetInt("NoOf3SmoothiesIn15SecInIceCream", Shuffle(value)); }
        get { return GetSecureInt("NoOf3SmoothiesIn15SecInIceCream", 0); }
    }

    public static bool IsLevel1_IceCreamStreetOnboardinDone
    {
        set { PlayerPrefsX.SetBool("IsLevel1_IceCreamStreetOnboardinDone", value); }
        get { return PlayerPrefsX.GetBool("IsLevel1_IceCreamStreetOnboardinDone", false); }
    }
    public static bool IsIceCreamStreetFridgeOnboardingDone
    {
        set { PlayerPrefsX.SetBool("IsIceCreamStreetFridgeOnboardingDone", value); }
        get { return PlayerPrefsX.GetBool("IsIceCreamStreetFridgeOnboardingDone", false); }
    }
    //Bubble Tea
    public static int BubbleTeaPretzelOvenUnlock
    {
        set
        {
            // Unlock values are stored as scrambled ints rather than bools, so they can hold any
            // int. An absent key reads as 0.
            PlayerPrefs.SetInt("BubbleTeaPretzelOvenUnlock", Shuffle(value));
        }
        get
        {
            return GetSecureInt("BubbleTeaPretzelOvenUnlock", 0);
        }
    }
    public static int BubbleTeaCoconutAndVanillaUnlock
    {
        set
        {
            PlayerPrefs.SetInt("BubbleTeaCoconutAndVanillaUnlock", Shuffle(value));
        }
        get
        {
            return GetSecureInt("BubbleTeaCoconutAndVanillaUnlock", 0);
        }
    }
    public static int BubbleTeaMangoAndPassionFruitUnlock
    {
        set
        {
            PlayerPrefs.SetInt("BubbleTeaMangoAndPassionFruitUnlock", Shuffle(value));
        }
        get
        {
            return GetSecureInt("BubbleTeaMangoAndPassionFruitUnlock", 0);
        }
    }
    public static int BubbleTeaFruitGarnishUnlock
    {
        set
        {
            PlayerPrefs.SetInt("BubbleTeaFruitGarnishUnlock", Shuffle(value));
        }
        get
        {
            return GetSecureInt("BubbleTeaFruitGarnishUnlock", 0);
        }
    }
    public static int BubbleTeaBlackberryAndBlueberryUnlock
    {
        set
        {
            PlayerPrefs.SetInt("BubbleTeaBlackberryAndBlueberryUnlock", Shuffle(value));
        }
        get
        {
            return GetSecureInt("BubbleTeaBlackberryAndBlueberryUnlock", 0);
        }
    }
    public static int BubbleTeaStrawberryAndRaspberryUnlock
    {
        set
        {
            PlayerPrefs.SetInt("BubbleTeaStrawberryAndRaspberryUnlock", Shuffle(value));
        }
        get
        {
            return GetSecureInt("BubbleTeaStrawberryAndRaspberryUnlock", 0);
        }
    }
    public static int BubbleTeaBalloonUnlock
    {
        set
        {
            PlayerPrefs.SetInt("BubbleTeaBalloonUnlock", Shuffle(value));
        }
        get
        {
            return GetSecureInt("BubbleTeaBalloonUnlock", 0);
        }
    }
    public static int BubbleTeaCupsUnlock
    {
        set
        {
            PlayerPrefs.SetInt("BubbleTeaCupsUnlock", Shuffle(value));
        }
        get
        {
            return GetSecureInt("BubbleTeaCupsUnlock", 0);
        }
    }
    public static int BubbleTeaLollipopUnlock
    {
        set
        {
            PlayerPrefs.SetInt("BubbleTeaLollipopUnlock", Shuffle(value));
        }
        get
        {
            return GetSecureInt("BubbleTeaLollipopUnlock", 0);
        }
    }
    public static int BubbleTeaPretzelUnlock
    {
        set
        {
            PlayerPrefs.SetInt("BubbleTeaPretzelUnlock", Shuffle(value));
        }
        get
        {
            return GetSecureInt("BubbleTeaPretzelUnlock", 0);
        }
    }
    public static int BubbleTeaPopcornUnlock
    {
        set
        {
            PlayerPrefs.SetInt("BubbleTeaPopcornUnlock", Shuffle(value));
        }
        get
        {
            return GetSecureInt("BubbleTeaPopcornUnlock", 0);
        }
    }
    public static int BubbleTeaFortuneCookiesUnlock
    {
        set
        {
            PlayerPrefs.SetInt("BubbleTeaFortuneCookiesUnlock", Shuffle(value));
        }
        get
        {
            return GetSecureInt("BubbleTeaFortuneCookiesUnlock", 0);
        }
    }
    public static int BubbleTeaFortuneCookiesCount
    {
        set
        {
            PlayerPrefs.SetInt("BubbleTeaFortuneCookiesCount", Shuffle(value));
        }
        get
        {
            // This count reads through GetSecureInt2, while the other counts and every other
            // scrambled key here read through GetSecureInt. The setter still writes
            // Shuffle(value), so GetSecureInt2 must decode that same form or the stored count will
            // come back wrong. If the key was never written, the count starts at 8.
            return GetSecureInt2("BubbleTeaFortuneCookiesCount", 8);
        }
    }
    /// <summary>
    /// The timer-end flag is stored separately from the purchased, unlocked and enabled flags. Each
    /// reads false until it is written, so any combination of the four can be saved.
    /// </summary>
    public static bool isAutoCookerPurchasedTimerEndBubbleTea
    {
        set { PlayerPrefsX.SetBool("isAutoCookerPurchasedTimerEndBubbleTea", value); }
        get { return PlayerPrefsX.GetBool("isAutoCookerPurchasedTimerEndBubbleTea", false); }
    }
    public static bool isAutoCookerEnabledForBubbleTea
    {
        set { PlayerPrefsX.SetBool("isAutoCookerEnabledForBubbleTea", value); }
        get { return PlayerPrefsX.GetBool("isAutoCookerEnabledForBubbleTea", false); }
    }
    public static bool isAutoCookerUnlockedForBubbleTea
    {
        set { PlayerPrefsX.SetBool("isAutoCookerUnlockedForBubbleTea", value); }
        get { return PlayerPrefsX.GetBool("isAutoCookerUnlockedForBubbleTea", false); }
    }
    public static bool isAutoCookerPurchasedForBubbleTea
    {
        set { PlayerPrefsX.SetBool("isAutoCookerPurchasedForBubbleTea", value); }
        get { return PlayerPrefsX.GetBool("isAutoCookerPurchasedForBubbleTea", false); }
    }

    public static int NoOfBubbleTeaServed
    {
        set { PlayerPrefs.SetInt("NoOfBubbleTeaServed", Shuffle(value)); }
        get { return GetSecureInt("NoOfBubbleTeaServed", 0); }
    }

    public static int NoOfBubbleTeaFortuneCookiesServed
    {
        set { PlayerPrefs.SetInt("NoOfBubbleTeaFortuneCookiesServed", Shuffle(value)); }
        get { return GetSecureInt("NoOfBubbleTeaFortuneCookiesServed", 0); }
    }

    public static bool Islevel_1_BubbleteaOnboardingDone
    {
        // The stored key has no underscore after the 1, unlike the property name. Keep this string
        // exactly as it is in both accessors, because a changed key makes every existing save read
        // back as false.
        set { PlayerPrefsX.SetBool("Islevel_1BubbleteaOnboardingDone", value); }
        get { return PlayerPrefsX.GetBool("Islevel_1BubbleteaOnboardingDone", false); }
    }
    public static bool Islevel_18_BubbleteaOnboardingDone
    {
        set { PlayerPrefsX.SetBool("Islevel_18_BubbleteaOnboardingDone", value); }
        get { return PlayerPrefsX.GetBool("Islevel_18_BubbleteaOnboardingDone", false); }
    }

    public static bool Islevel_1_FishAndOnboardingDone
    {
        set { PlayerPrefsX.SetBool("Islevel_1_FishAndOnboardingDone", value); }
        get { return PlayerPrefsX.GetBool("Islevel_1_FishAndOnboardingDone", false); }
    }

    //Fish and chip
    public static int NoOfCherryTartServed
    {
        set { PlayerPrefs.SetInt("NoOfCherryTartServed", Shuffle(value)); }
        get { return GetSecureInt("NoOfCherryTartServed", 0); }
    }
    public static int NoOfCodServed
    {
        set { PlayerPrefs.SetInt("NoOfCodServed", Shuffle(value)); }
        get { return GetSecureInt("NoOfCodServed", 0); }
    }
    public static int NoOfCrumpetServed
    {
        set { PlayerPrefs.SetInt("NoOfCrumpetServed", Shuffle(value)); }
        get { return GetSecureInt("NoOfCrumpetServed", 0); }
    }
    public static int FishAndChipsHandCutChipsUnlock
    {
        set
        {
            PlayerPrefs.SetInt("FishAndChipsHandCutChipsUnlock", Shuffle(value));
        }
        get
        {
            return GetSecureInt("FishAndChipsHandCutChipsUnlock", 0);
        }
    }
    public static int FishAndChipsMustardUnlock
    {
        set
        {
            PlayerPrefs.SetInt("FishAndChipsMustardUnlock", Shuffle(value));
        }
        get
        {
            return GetSecureInt("FishAndChipsMustardUnlock", 0);
        }
    }
    public static int FishAndChipsMushyBeansUnlock
    {
        set
        {
            PlayerPrefs.SetInt("FishAndChipsMushyBeansUnlock", Shuffle(value));
        }
        get
        {
            return GetSecureInt("FishAndChipsMushyBeansUnlock", 0);
        }
    }
    public static int FishAndChipsFoodWarmerUnlock
    {
        set
        {
            PlayerPrefs.SetInt("FishAndChipsFoodWarmerUnlock", Shuffle(value));
        }
        get
        {
            return GetSecureInt("FishAndChipsFoodWarmerUnlock", 0);
        }
    }
    public static int FishAndChipsCrumpetUnlock
    {
        set
        {
            PlayerPrefs.SetInt("FishAndChipsCrumpetUnlock", Shuffle(value));
        }
        get
        {
            return GetSecureInt("FishAndChipsCrumpetUnlock", 0);
        }
    }
    public static int FishAndChipsCherryTratUnlock
    {
        set
        {
            PlayerPrefs.SetInt("FishAndChipsCherryTratUnlock", Shuffle(value));
        }
        get
        {
            return GetSecureInt("FishAndChipsCherryTratUnlock", 0);
        }
    }
    public static int FishAndChipsCherryTratCount
    {
        set
        {
            PlayerPrefs.SetInt("FishAndChipsCherryTratCount", Shuffle(value));
        }
        get
        {
            // A missing key yields 8 rather than 0, so a player who has never had this count set
            // starts with 8. The same default is used for the other dish counts:
            // AlpineBlackForestCakeCount and TapasTresLechesCakeCount.
            return GetSecureInt("FishAndChipsCherryTratCount", 8);
        }
    }

    //alpine diner
    public static string LevelsPlayedAlpine
    {
        // This is stored as a plain string, not scrambled. An empty string means the key was never
        // written, and its contents are decided by the code that sets it.
        set { PlayerPrefs.SetString("LevelsPlayedAlpine", value); }
        get { return PlayerPrefs.GetString("LevelsPlayedAlpine", string.Empty); }
    }
    /// <summary>
    /// This is a plain string like LevelsPlayedAlpine. It reads as empty until it is first set.
    /// </summary>
    public static string TotalLevelsPlayedAlpine
    {
        set { PlayerPrefs.SetString("TotalLevelsPlayedAlpine", value); }
        get { return PlayerPrefs.GetString("TotalLevelsPlayedAlpine", string.Empty); }
    }

    public static bool TeachBratwurstDone
    {
        set { PlayerPrefsX.SetBool("TeachBratwurstDone", value); }
        get { return PlayerPrefsX.GetBool("TeachBratwurstDone", false); }
    }
    public static bool TeachRostiDone
    {
        set { PlayerPrefsX.SetBool("TeachRostiDone", value); }
        get { return PlayerPrefsX.GetBool("TeachRostiDone", false); }
    }

    /// <summary>
    /// This is a scrambled count that starts at 0 when absent. It is stored separately from the
    /// per-level data kept in LevelsPlayedAlpine.
    /// </summary>
    public static int NoOfLevelsCompleted3StarsAlpine
    {
        set { PlayerPrefs.SetInt("NoOfLevelsCompleted3StarsAlpine", Shuffle(value)); }
        get { return GetSecureInt("NoOfLevelsCompleted3StarsAlpine", 0); }
    }

    public static int NoOfPotSServed
    {
        set { PlayerPrefs.SetInt("NoOfPotSServed", Shuffle(value)); }
        get { return GetSecureInt("NoOfPotSServed", 0); }
    }
    public static int NoOfCustomersServedIn7SecondsAlpine
    {
        set { PlayerPrefs.SetInt("NoOfCustomersServedIn7SecondsAlpine", Shuffle(value)); }
        get { return GetSecureInt("NoOfCustomersServedIn7SecondsAlpine", 0); }
    }
    public static int NoOfBlackForestCakeServed
    {
        set { PlayerPrefs.SetInt("NoOfBlackForestCakeServed", Shuffle(value)); }
        get { return GetSecureInt("NoOfBlackForestCakeServed", 0); }
    }
    /// <summary>
    /// This is the Alpine copy of the auto-cooker flags. Its keys carry the Alpine suffix, so it
    /// never shares state with Bubble Tea or Tapas.
    /// </summary>
    public static bool isAutoCookerPurchasedTimerEndAlpine
    {
        set { PlayerPrefsX.SetBool("isAutoCookerPurchasedTimerEndAlpine", value); }
        get { return PlayerPrefsX.GetBool("isAutoCookerPurchasedTimerEndAlpine", false); }
    }
    public static bool isAutoCookerEnabledForAlpine
    {
        set { PlayerPrefsX.SetBool("isAutoCookerEnabledForAlpine", value); }
        get { return PlayerPrefsX.GetBool("isAutoCookerEnabledForAlpine", false); }
    }
    public static bool isAutoCookerUnlockedForAlpine
    {
        set { PlayerPrefsX.SetBool("isAutoCookerUnlockedForAlpine", value); }
        get { return PlayerPrefsX.GetBool("isAutoCookerUnlockedForAlpine", false); }
    }
    public static bool isAutoCookerPurchasedForAlpine
    {
        set { PlayerPrefsX.SetBool("isAutoCookerPurchasedForAlpine", value); }
        get { return PlayerPrefsX.GetBool("isAutoCookerPurchasedForAlpine", false); }
    }

    public static int AlpineShorleUnlock
    {
        set { PlayerPrefs.SetInt("AlpineShorleUnlock", Shuffle(value)); }
        get { return GetSecureInt("AlpineShorleUnlock", 0); }
    }
    public static int AlpineMustardSauceUnlock
    {
        set { PlayerPrefs.SetInt("AlpineMustardSauceUnlock", Shuffle(value)); }
        get { return GetSecureInt("AlpineMustardSauceUnlock", 0); }
    }
    public static int AlpineSauerkrautUnlock
    {
        set { PlayerPrefs.SetInt("AlpineSauerkrautUnlock", Shuffle(value)); }
        get { return GetSecureInt("AlpineSauerkrautUnlock", 0); }
    }
    public static int AlpineRostiUnlock
    {
        set { PlayerPrefs.SetInt("AlpineRostiUnlock", Shuffle(value)); }
        get { return GetSecureInt("AlpineRostiUnlock", 0); }
    }
    public static int AlpineCheeseUnlock
    {
        set { PlayerPrefs.SetInt("AlpineCheeseUnlock", Shuffle(value)); }
        get { return GetSecureInt("AlpineCheeseUnlock", 0); }
    }
    public static int AlpineFondueUnlock
    {
        set { PlayerPrefs.SetInt("AlpineFondueUnlock", Shuffle(value)); }
        get { return GetSecureInt("AlpineFondueUnlock", 0); }
    }
    public static int AlpineCurrySauceUnlock
    {
        set { PlayerPrefs.SetInt("AlpineCurrySauceUnlock", Shuffle(value)); }
        get { return GetSecureInt("AlpineCurrySauceUnlock", 0); }
    }
    public static int AlpineBlackForestCakeUnlocked
    {
        set
        {
            PlayerPrefs.SetInt("AlpineBlackForestCakeUnlocked", Shuffle(value));
        }
        get
        {
            return GetSecureInt("AlpineBlackForestCakeUnlocked", 0);
        }
    }
    public static int AlpineBlackForestCakeCount
    {
        set
        {
            PlayerPrefs.SetInt("AlpineBlackForestCakeCount", Shuffle(value));
        }
        get
        {
            // Like the other dish counts, this count defaults to 8 when the key is absent.
            return GetSecureInt("AlpineBlackForestCakeCount", 8);
        }
    }

    //Offers
    public static bool IsThanksGivingOfferOver
    {
        set { PlayerPrefsX.SetBool("IsThanksGivingOfferOver", value); }
        get { return PlayerPrefsX.GetBool("IsThanksGivingOfferOver", false); }
    }
    public static bool IsChineseEventOfferOver
    {
        set { PlayerPrefsX.SetBool("IsChineseEventOfferOver", value); }
        get { return PlayerPrefsX.GetBool("IsChineseEventOfferOver", false); }
    }

    public static bool IsCyberMondayOfferOver
    {
        set { PlayerPrefsX.SetBool("IsCyberMondayOfferOver", value); }
        get { return PlayerPrefsX.GetBool("IsCyberMondayOfferOver", false); }
    }

    /// <summary>
    /// The first auto-show and the 24, 48 and 72 hour auto-shows are four independent keys. Setting
    /// a later one does not set the earlier ones, and each one reads false until it is written.
    /// </summary>
    public static bool IsThanksGivingOfferAutoShownOnce
    {
        set { PlayerPrefsX.SetBool("IsThanksGivingOfferAutoShownOnce", value); }
        get { return PlayerPrefsX.GetBool("IsThanksGivingOfferAutoShownOnce", false); }
    }
    public static bool IsThanksGivingOfferAutoShownOnceAfter24Hours
    {
        set { PlayerPrefsX.SetBool("IsThanksGivingOfferAutoShownOnceAfter24Hours", value); }
        get { return PlayerPrefsX.GetBool("IsThanksGivingOfferAutoShownOnceAfter24Hours", false); }
    }
    public static bool IsThanksGivingOfferAutoShownOnceAfter48Hours
    {
        set { PlayerPrefsX.SetBool("IsThanksGivingOfferAutoShownOnceAfter48Hours", value); }
        get { return PlayerPrefsX.GetBool("IsThanksGivingOfferAutoShownOnceAfter48Hours", false); }
    }
    public static bool IsThanksGivingOfferAutoShownOnceAfter72Hours
    {
        set { PlayerPrefsX.SetBool("IsThanksGivingOfferAutoShownOnceAfter72Hours", value); }
        get { return PlayerPrefsX.GetBool("IsThanksGivingOfferAutoShownOnceAfter72Hours", false); }
    }
    /// <summary>
    /// The ChineseEvent auto-show flags mirror the ThanksGiving set. They use their own keys, so
    /// the two events are tracked separately.
    /// </summary>
    public static bool IsChineseEventOfferAutoShownOnce
    {
        set { PlayerPrefsX.SetBool("IsChineseEventOfferAutoShownOnce", value); }
        get { return PlayerPrefsX.GetBool("IsChineseEventOfferAutoShownOnce", false); }
    }
    public static bool IsChineseEventOfferAutoShownOnceAfter24Hours
    {
        set { PlayerPrefsX.SetBool("IsChineseEventOfferAutoShownOnceAfter24Hours", value); }
        get { return PlayerPrefsX.GetBool("IsChineseEventOfferAutoShownOnceAfter24Hours", false); }
    }
    public static bool IsChineseEventOfferAutoShownOnceAfter48Hours
    {
        set { PlayerPrefsX.SetBool("IsChineseEventOfferAutoShownOnceAfter48Hours", value); }
        get { return PlayerPrefsX.GetBool("IsChineseEventOfferAutoShownOnceAfter48Hours", false); }
    }
    public static bool IsChineseEventOfferAutoShownOnceAfter72Hours
    {
        set { PlayerPrefsX.SetBool("IsChineseEventOfferAutoShownOnceAfter72Hours", value); }
        get { return PlayerPrefsX.GetBool("IsChineseEventOfferAutoShownOnceAfter72Hours", false); }
    }
    /// <summary>
    /// CyberMonday has only a single auto-show flag, with no 24, 48 or 72 hour steps.
    /// </summary>
    public static bool IsCyberMondayOfferAutoShownOnce
    {
        set { PlayerPrefsX.SetBool("IsCyberMondayOfferAutoShownOnce", value); }
        get { return PlayerPrefsX.GetBool("IsCyberMondayOfferAutoShownOnce", false); }
    }

    /// <summary>
    /// This flag and ThanksGivingOfferCoolDownStartTime are stored independently. Turning the
    /// cooldown on without also writing a start time leaves the time empty.
    /// </summary>
    public static bool IsThanksGivingOfferCooldownPeriodOn
    {
        set { PlayerPrefsX.SetBool("IsThanksGivingOfferCooldownPeriodOn", value); }
        get { return PlayerPrefsX.GetBool("IsThanksGivingOfferCooldownPeriodOn", false); }
    }
    public static bool IsChineseEventOfferCooldownPeriodOn
    {
        set { PlayerPrefsX.SetBool("IsChineseEventOfferCooldownPeriodOn", value); }
        get { return PlayerPrefsX.GetBool("IsChineseEventOfferCooldownPeriodOn", false); }
    }

    /// <summary>
    /// The converted-payer flags are per event. They default to false and nothing here ever clears
    /// them.
    /// </summary>
    public static bool IsThanksGivingOfferConvertedPayer
    {
        set { PlayerPrefsX.SetBool("IsThanksGivingOfferConvertedPayer", value); }
        get { return PlayerPrefsX.GetBool("IsThanksGivingOfferConvertedPayer", false); }
    }
    public static bool IsChineseEventOfferConvertedPayer
    {
        set { PlayerPrefsX.SetBool("IsChineseEventOfferConvertedPayer", value); }
        get { return PlayerPrefsX.GetBool("IsChineseEventOfferConvertedPayer", false); }
    }

    /// <summary>
    /// This scrambled purchase count and Is20DollarIapPurchasedOnce are separate keys. Nothing here
    /// keeps them in step, so a caller that updates one must update the other itself.
    /// </summary>
    public static int NumberOfTimes20DollarIAPPurchased
    {
        set { PlayerPrefs.SetInt("NumberOfTimes20DollarIAPPurchased", Shuffle(value)); }
        get { return GetSecureInt("NumberOfTimes20DollarIAPPurchased", 0); }
    }
    /// <summary>
    /// The getter returns an empty string when no cooldown start was ever stored. Callers that
    /// parse this as a time must handle the empty case first. The text format is whatever the
    /// caller wrote.
    /// </summary>
    public static string ThanksGivingOfferCoolDownStartTime
    {
        set { PlayerPrefs.SetString("ThanksGivingOfferCoolDownStartTime", value); }
        get { return PlayerPrefs.GetString("ThanksGivingOfferCoolDownStartTime", string.Empty); }
    }
    public static string ChineseEventOfferCoolDownStartTime
    {
        set { PlayerPrefs.SetString("ChineseEventOfferCoolDownStartTime", value); }
        get { return PlayerPrefs.GetString("ChineseEventOfferCoolDownStartTime", string.Empty); }
    }

    /// <summary>
    /// This flag is separate from the ChineseEvent variant below. A purchase during one event does
    /// not set the other event's flag.
    /// </summary>
    public static bool Is20DollarIapPurchasedOnce
    {
        set { PlayerPrefsX.SetBool("Is20DollarIapPurchasedOnce", value); }
        get { return PlayerPrefsX.GetBool("Is20DollarIapPurchasedOnce", false); }
    }
    public static bool Is20DollarIapPurchasedOnceChineseEvent
    {
        set { PlayerPrefsX.SetBool("Is20DollarIapPurchasedOnceChineseEvent", value); }
        get { return PlayerPrefsX.GetBool("Is20DollarIapPurchasedOnceChineseEvent", false); }
    }
    //Id for Active offers
    //0-ThanksGiving/ChineseEvent
    //1-CyberMonday
    //2-None
    [HideInInspector]
    public static int ActiveOfferID
    {
        set
        {
            PlayerPrefs.SetInt("ActiveOfferID", Shuffle(value));
        }
        get
        {
            // The stored value is scrambled like the counters. A key that was never written yields
            // 2, so a fresh install starts with no active offer. Because 0 covers both
            // ThanksGiving and ChineseEvent, the ID alone cannot tell those two offers apart.
            return GetSecureInt("ActiveOfferID", 2);
        }
    }
    //AllChall
    public static bool IsAllChallengeCompleteOnce
    {
        // Once set to true, this flag stays true, since nothing in this class clears it.
        set { PlayerPrefsX.SetBool("IsAllChallengeCompleteOnce", value); }
        get { return PlayerPrefsX.GetBool("IsAllChallengeCompleteOnce", false); }
    }

    /// <summary>
    /// This is a scrambled counter starting at 0. Every read and write passes through Shuffle and
    /// GetSecureInt, even for a simple display count.
    /// </summary>
    public static int NumberOfTimesErrorPopUpShown
    {
        set { PlayerPrefs.SetInt("NumberOfTimesErrorPopUpShown", Shuffle(value)); }
        get { return GetSecureInt("NumberOfTimesErrorPopUpShown", 0); }
    }

    //Pirate Game
    public static int noOfPartyBusFunded
    {
        // The party bus values are written as plain ints, without Shuffle, and read back with
        // PlayerPrefs.GetInt. Moving them to Shuffle or GetSecureInt would misread the plain
        // values already stored under these keys.
        set { PlayerPrefs.SetInt("noOfPartyBusFunded", value); }
        get { return PlayerPrefs.GetInt("noOfPartyBusFunded", 0); }
    }
    public static int noOfPartyBusRewared
    {
        set { PlayerPrefs.SetInt("noOfPartyBusRewared", value); }
        get { return PlayerPrefs.GetInt("noOfPartyBusRewared", 0); }
    }
    public static string lastPartyClaimTime
    {
        // The stored key is "lastPartyClaimTim", not the property name. Renaming it would orphan
        // saved claim times, and the getter would then return an empty string.
        set { PlayerPrefs.SetString("lastPartyClaimTim", value); }
        get { return PlayerPrefs.GetString("lastPartyClaimTim", string.Empty); }
    }
    public static int partyBusLevel
    {
        set { PlayerPrefs.SetInt("partyBusLevel", value); }
        get { return PlayerPrefs.GetInt("partyBusLevel", 0); }
    }

    //Periodic
    public static bool IsPeriodicOfferStartedEventSent
    {
        // The started and terminated event flags are independent. Both read false until written,
        // and nothing here resets them for a new period.
        set { PlayerPrefsX.SetBool("IsPeriodicOfferStartedEventSent", value); }
        get { return PlayerPrefsX.GetBool("IsPeriodicOfferStartedEventSent", false); }
    }
    public static bool IsPeriodicOfferTerminatedEventSent
    {
        set { PlayerPrefsX.SetBool("IsPeriodicOfferTerminatedEventSent", value); }
        get { return PlayerPrefsX.GetBool("IsPeriodicOfferTerminatedEventSent", false); }
    }

    //Tapas
    public static int IsTapasLemonSliceUnlock
    {
        // The Tapas unlocks are ints despite their Is prefix. They are written through Shuffle and
        // read with GetSecureInt, defaulting to 0.
        set
        {
            PlayerPrefs.SetInt("IsTapasLemonSliceUnlock", Shuffle(value));
        }
        get
        {
            return GetSecureInt("IsTapasLemonSliceUnlock", 0);
        }
    }
    public static int IsTapasPineappleFrescaUnlock
    {
        set
        {
            PlayerPrefs.SetInt("IsTapasPineappleFrescaUnlock", Shuffle(value));
        }
        get
        {
            return GetSecureInt("IsTapasPineappleFrescaUnlock", 0);
        }
    }
    public static int IsTapasChorizoUnlock
    {
        set
        {
            PlayerPrefs.SetInt("IsTapasChorizoUnlock", Shuffle(value));
        }
        get
        {
            return GetSecureInt("IsTapasChorizoUnlock", 0);
        }
    }

    public static int IsTapasTamarindFrescaUnlock
    {
        set
        {
            // The stored key is spelled "Taramind" while the property says Tamarind. Setter and
            // getter must keep the identical string, or unlocks already saved on devices are lost.
            PlayerPrefs.SetInt("IsTapasTaramindFrescaUnlock", Shuffle(value));
        }
        get
        {
            return GetSecureInt("IsTapasTaramindFrescaUnlock", 0);
        }
    }
    public static int IsTapasWatermelonFrescaUnlock
    {
        set
        {
            PlayerPrefs.SetInt("IsTapasWatermelonFrescaUnlock", Shuffle(value));
        }
        get
        {
            return GetSecureInt("IsTapasWatermelonFrescaUnlock", 0);
        }
    }
    public static int IsTapasPadronPepperUnlock
    {
        set
        {
            PlayerPrefs.SetInt("IsTapasPadronPepperUnlock", Shuffle(value));
        }
        get
        {
            return GetSecureInt("IsTapasPadronPepperUnlock", 0);
        }
    }
    public static int IsTapasChilliAioliUnlock
    {
        set
        {
            PlayerPrefs.SetInt("IsTapasChilliAioliUnlock", Shuffle(value));
        }
        get
        {
            return GetSecureInt("IsTapasChilliAioliUnlock", 0);
        }
    }
    public static int IsTapasCroquetteUnlock
    {
        set
        {
            PlayerPrefs.SetInt("IsTapasCroquetteUnlock", Shuffle(value));
        }
        get
        {
            return GetSecureInt("IsTapasCroquetteUnlock", 0);
        }
    }
    public static int IsTapasBechamelSauceUnlock
    {
        set
        {
            PlayerPrefs.SetInt("IsTapasBechamelSauceUnlock", Shuffle(value));
        }
        get
        {
            return GetSecureInt("IsTapasBechamelSauceUnlock", 0);
        }
    }
    public static int IsTapasTresLechesCakeUnlock
    {
        set
        {
            PlayerPrefs.SetInt("IsTapasTresLechesCakeUnlock", Shuffle(value));
        }
        get
        {
            return GetSecureInt("IsTapasTresLechesCakeUnlock", 0);
        }
    }

    //Autocooker

    public static bool isAutoCookerUnlockedForTapas
    {
        // These are the Tapas auto-cooker flags. There is no Tapas counterpart to the Ice Cream
        // key pair above, and each Tapas flag defaults to false.
        set { PlayerPrefsX.SetBool("isAutoCookerUnlockedForTapas", value); }
        get { return PlayerPrefsX.GetBool("isAutoCookerUnlockedForTapas", false); }
    }
    public static bool isAutoCookerEnabledForTapas
    {
        set { PlayerPrefsX.SetBool("isAutoCookerEnabledForTapas", value); }
        get { return PlayerPrefsX.GetBool("isAutoCookerEnabledForTapas", false); }
    }
    public static bool isAutoCookerPurchasedForTapas
    {
        set { PlayerPrefsX.SetBool("isAutoCookerPurchasedForTapas", value); }
        get { return PlayerPrefsX.GetBool("isAutoCookerPurchasedForTapas", false); }
    }
    public static bool isAutoCookerPurchasedTimerEndTapas
    {
        set { PlayerPrefsX.SetBool("isAutoCookerPurchasedTimerEndTapas", value); }
        get { return PlayerPrefsX.GetBool("isAutoCookerPurchasedTimerEndTapas", false); }
    }
    public static int TapasTresLechesCakeCount
    {
        set
        {
            PlayerPrefs.SetInt("TapasTresLechesCakeCount", Shuffle(value));
        }
        get
        {
            // The default of 8 applies only while the key has never been written. Once it is set,
            // even a stored 0 reads back as 0.
            return GetSecureInt("TapasTresLechesCakeCount", 8);
        }
    }

    #endregion
}
