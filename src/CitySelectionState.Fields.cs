using System;
using System.Collections;
using System.Collections.Generic;
using ArabicSupport;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The city map state: its inspector fields, statics, life cycle and the city-map methods that
/// the other parts call (stat screen, lock visuals, locked-city taps, the cruise ship).
/// </summary>
public partial class CitySelectionState : MenuState
{
    #region Data classes
    /// <summary>
    /// The stat screen of the selected city and its daily bonus, challenge and upgrade widgets.
    /// </summary>
    [Serializable]
    public class StatScreenObjects
    {
        public GameObject statScreen;
        public GameObject challangestatScreen;
        public Text statsScreenHeading;
        public GameObject levelRewardPopUp;
        public Text infoText;

        public GameObject dailyBonusClaimButton;
        public Text dailyBonusTimer;
        public Image dailyBonusTimerProgressBar;
        public Image dailyBonusTimerProgressBarBG;

        public Text challangeTimer;
        public Image challangeTimerProgressBar;

        public GameObject exteriorUpgradeIndicator;
        public Animator exteriorUpgradeButtonAnimator;
        public GameObject foodUpgradeIndicator;
        public Animator foodUpgradeButtonAnimator;
    }

    /// <summary>
    /// One city on the map: its locked and unlocked look, its challenge ("carnival") widgets and
    /// its cook-off popup.
    /// </summary>
    [Serializable]
    public class CityObjects
    {
        public GameObject itemLocked;
        public GameObject itemUnlocked;
        public GameObject cityHighlight;
        public UiLocalize unlockedCityName;
        public UiLocalize unlockedStreetName;
        public UiLocalize lockedCityName;
        public UiLocalize lockedStreetName;
        /// <summary>
        /// Completed levels out of the city's total; its parent gives way to challangeImage while
        /// a challenge runs in the city.
        /// </summary>
        public Text totalLevelsText;

        public GameObject challangeButton;
        public GameObject challangeImage;
        public Text TimeText;
        public Text carnivalChallengeButtonText;
        public Text challengeText;
        public Text carnivalText;
        public Text carnivalChallangeText1;
        public Text carnivalChallangeText2;

        public GameObject challangeModepopup;
        public GameObject challangeModepopupProducts;
        public Text coincost;
        public Text gemcost;
        public Text coinreward;
        public Text gemreward;
        public Text complete15LevelText;
        public GameObject challangeModeParticipateButtonEnabled;
        public GameObject challangeModeParticipateButtonDisabled;
        public Text challangeModeParticipateButtonDisabledText;
    }

    /// <summary>
    /// The popup for a locked location that can be bought (OnClickUnlockCityButton).
    /// </summary>
    [Serializable]
    public class CityUnlockInfoObjects
    {
        public GameObject cityLockedPopUp;
        public Text cityNameText;
        public Text coinsRequiredText;
        public Text gemsRequiredText;
    }

    /// <summary>
    /// Cities added to challenge mode in an update; each gets the challenge once before the random
    /// pick takes over.
    /// </summary>
    [Serializable]
    public class NewChallengeCities
    {
        public List<int> newChallengeCityList = new List<int>();
    }
    #endregion

    #region Statics
    public static CitySelectionState instance;
    /// <summary>
    /// True when the player chose the regular levels (the stat screen's Play); false lets an
    /// enabled challenge take the level map.
    /// </summary>
    public static bool isPlayButtonClicked;
    public static bool challengeOfflinePopupActive;
    public static int levelCompleted;
    public static int timeFromChallengeUnlockedForAnalytic;
    public static int LastPlayedCityID;
    /// <summary>
    /// Location names sent with analytics, indexed by city id.
    /// </summary>
    public static string[] cityNamesForAnalytics = { "Pasta Street", "Pizza Street", "Tex-Mex Street",
        "Baker's Street", "Sandwich Street", "Oriental Street", "BBQ Street", "Breakfast Street",
        "Waffle Street", "Icecream Street", "Bubble Tea Street", "Fish and Chips Street",
        "Bratwurst Street", "Tapas Street", "Space Street", "Ramen Street", "Taco Street" };
    #endregion

    #region Inspector fields
    public StatScreenObjects stats;
    public CityObjects[] cities;
    public CityUnlockInfoObjects cityUnlockInfoObjects;
    public NewChallengeCities newChallengeCities;

    public GameObject CityMapScreenCanvas;
    public GameObject menuHUD;
    public GameObject loadingScreen;
    public GameObject questCallout;
    public GameObject storeOkButton;

    public GameObject cityNotUnlockedPopUp;
    public Text cityNotImplementedName;
    public Text cityNotImplementedDesc;

    public GameObject downloadCityPopup;
    public GameObject internetDownloadCityPopup;
    public GameObject noInternetDownloadCityPopup;
    public Text downloadPopupHeader;

    public GameObject ChallangeModeFineshPopup;
    public Text challengeCoinReward_Multiplier;
    public Text challengeGemReward_Multiplier;
    public GameObject obj_ExtraRewardOnChallengeParticipate;
    public Text txt_ChallengeParticipatePercentageValue;

    public GameObject carnivalAnouncementTimerButton;
    public GameObject carnivalAnouncementTimerPopup;
    public Text carnivalAnouncementTimerText;
    public Text carnivalAnouncementTimerTextForPopup;
    public GameObject SeasonalEventAnnouncementPopUp;
    public GameObject obj_ExtraRewardOnChallengeAnnouncement;
    public GameObject obj_NormalRewardOnChallengeAnnouncement;
    public Text txt_carnivalAnouncementPercentage;
    public Text challengeCoinRewardText;
    public Text challengeGemRewardText;
    public Text ChallengeCoinReward_MultiplierText;
    public Text ChallengeGemReward_MultiplierText;

    public GameObject fortuneWheelGameObject;
    public GameObject cruiseRoyalShip;
    public Text[] cruiseRoyaltext = new Text[2];

    public GameObject allLevelsCompletedPopUp;
    public Text allLevelsCompletePopUpText;
    public GameObject[] allLevelsCompletePopUpStars = new GameObject[1];
    public Animator allLevelCompletePopUpPizzaGirlAnimator;
    public Animator allLevelCompletePopUpPizzaBoyAnimator;

    public GameObject customerSupportPopup;
    public GameObject welcomeBackRewardPopUp;

    public GameObject forSaleDiscountTag;
    public GameObject cityUnlockPopUpDiscountTimerObject;
    public Text cityUnlockPopUpDiscountTimer;

    public UiLocalize discountTagOffText;
    public UiLocalize underConstructiontext;
    public UiLocalize newQuestAvailableText;
    public UiLocalize menuHUDCoinOfferLabel;
    public UiLocalize menuHUDGemOfferLabel;
    public UiLocalize thanksgivingBestValue;
    public UiLocalize chineseOfferBestValue;
    public UiLocalize cyberMondayBestValue;
    public UiLocalize christmasOfferBestValue;

    /// <summary>
    /// Localization keys of the city names (cook-off text) and of the street names (popups),
    /// indexed by city id.
    /// </summary>
    public string[] cityNames;
    public string[] cityKeys;
    /// <summary>
    /// The daily location bonus each city pays before any change from the server.
    /// </summary>
    public int[] defaultDailyBonusAmount;
    /// <summary>
    /// City ids that can host the weekly challenge; distinct values, at least one.
    /// </summary>
    public int[] citiesEligibleForChallengeArray;
    #endregion

    #region State
    /// <summary>
    /// 0 opens the coins tab of the store from a shortfall popup, 1 the gems tab.
    /// </summary>
    [HideInInspector]
    public int storeID;
    [HideInInspector]
    public CityStateID cityStateID = CityStateID.NOWHERE;

    [HideInInspector]
    public bool[] isDailyBonustimerEnd;
    [HideInInspector]
    public bool[] isDailyBonustimerRunning;
    [HideInInspector]
    public bool[] isDailyBonustimerstarted;
    IEnumerator dailyBonusCoroutine;
    Coroutine downloadAssetBundleCoroutine;

    [HideInInspector]
    public bool isChallangedtimerstarted;
    [HideInInspector]
    public bool isChallangedtimerRunning;
    bool isChallengeTimerEnd;
    bool IscarnivalParticipationPopupSurfaced;
    bool isChallengeOverPopUpShown;
    int cityIndexForChallenge = -1;
    int numberOfCitiesUnlocked;
    bool isListFilled;
    List<int> randomCarnivalCities = new List<int>();
    /// <summary>
    /// Raised by CheckChallengeTrigger once the popups of this visit are out of the way; the
    /// carnival participation popup waits for it.
    /// </summary>
    bool isAnyPopup;
    Coroutine carnivalSurfacingCoroutine;

    DateTime startDateCarnivalAnnouncement;
    DateTime endDateCarnivalAnnouncement;
    bool canShowAnnouncementTimer;
    Coroutine locationDiscountCoroutine;

    [HideInInspector]
    public bool isbubbleTeaOnboardingEnabled;
    [HideInInspector]
    public bool isSpaceStreetOnBoardingEnabled;
    bool ischeckforSpaceStreetOnBoarding;
    bool CanHideCityselection;
    bool isFifteenDayRewardChecked;
    #endregion

    #region Life cycle
    void Awake()
    {
        instance = this;
        // Update handles the back key, so it runs only between OnEnter and OnExit.
        enabled = false;
        stateID = StateID.CitySelectionState;
        backID = StateID.MainMenuState;

        isDailyBonustimerEnd = new bool[Global.citiesUnlocked.Length];
        isDailyBonustimerRunning = new bool[Global.citiesUnlocked.Length];
        isDailyBonustimerstarted = new bool[Global.citiesUnlocked.Length];
        // The claim times saved by OnClickDailyBonusClaimButton, so a countdown outlives a restart.
        Global.LoadDailyBonus();
        // The challenge's saved state (unlocked, bought into, completed, ended, its timers), so a
        // challenge outlives a restart.
        Global.LoadChallengeCityDetails();
        Global.LoadChallangedtimerEnd();
        Global.LoadChallangeTimer();
    }

    public override void OnEnter()
    {
        enabled = true;

        CityMapScreenCanvas.transform.parent.gameObject.SetActive(true);
        CityMapScreenCanvas.SetActive(true);
        menuHUD.transform.parent.gameObject.SetActive(true);
        menuHUD.SetActive(true);
        MainMenuState.instance.UpdateTreasury();
        SoundManager.instance.PlayBGSound(SoundState.BG_MUSIC_MAIN);

        // The level counts read the saved stars, as the level map loads them on entry.
        Global.LoadStarsAchievedPerLevel();
        CheckCities();
        CheckRamenStreetAbTest();
        CheckTacoStreetAbTest();
        SeasonalEventManager.instance.CheckSeasonalEvent();
        LocalizeChallangeText(Global.cityIDForEnableChallenge);

        // The challenge city is picked before the UI and the timers that read it.
        GetCityIDForEnableChallenge();
        settingChallengeUI();
        // The announcement countdown keeps running across visits, so it is started only once.
        if (!canShowAnnouncementTimer)
        {
            LoadAnnouncementStartTime();
        }
        ShowLocationDiscount(6);
        SetFriendsUI();
        CheckWelcomeBackReward();
        ShowAllLevelsCompletePopUp();

        if (Global.isPlayerLevelUp)
        {
            StartCoroutine(MainMenuState.instance.ShowPlayerLevelUp());
        }

        // The participation popup waits until the popups of this visit are closed.
        isAnyPopup = false;
        if (carnivalSurfacingCoroutine != null)
        {
            StopCoroutine(carnivalSurfacingCoroutine);
        }
        carnivalSurfacingCoroutine = StartCoroutine(SurfacingCarnivalParticipationPopup());
        if (isAnyPopUpNotActiveForDailyQuest())
        {
            CheckChallengeTrigger();
        }
    }

    public override void OnExit()
    {
        enabled = false;

        // The participation popup belongs to the map; it must not surface over the next screen.
        isAnyPopup = false;
        if (carnivalSurfacingCoroutine != null)
        {
            StopCoroutine(carnivalSurfacingCoroutine);
            carnivalSurfacingCoroutine = null;
        }

        if (stats.statScreen.activeSelf)
        {
            stats.statScreen.transform.parent.gameObject.SetActive(false);
            stats.statScreen.SetActive(false);
        }
        CityMapScreenCanvas.transform.parent.gameObject.SetActive(false);
        CityMapScreenCanvas.SetActive(false);
    }

    /// <summary>
    /// Each press closes one thing, in priority order; with nothing open it goes back to the main
    /// menu.
    /// </summary>
    public override void OnBack()
    {
        if (DailyQuestUIHandler.isDailyQuestAnimationPlaying)
            return;
        if (MenuSystem.instance.resetSyncPopUp.activeInHierarchy)
            return;

        if (ChallangeModeFineshPopup.activeSelf)
        {
            closeChallengeOverPopUp();
            return;
        }
        if (MenuSystem.isBackDisabled)
            return;

        if (MainMenuState.instance.notificationPopUp.activeSelf)
        {
            MainMenuState.instance.DisableNotificationPopUp();
        }
        else if (MainMenuState.instance.textPopUp.activeSelf)
        {
            MainMenuState.instance.DisableTextPopUp();
        }
        else if (PersistentStarterPackSystem.instance != null && PersistentStarterPackSystem.instance.starterPack.activeSelf)
        {
            PersistentStarterPackSystem.instance.CloseOfferPopup();
        }
        else if (ChineseNewYearEvent.instance.chineseOfferPopUp.activeSelf)
        {
            ChineseNewYearEvent.instance.DisableChineseOfferPopUp(false);
        }
        else if (ChineseNewYearEvent.instance.chineseOfferEventEndPopup.activeSelf)
        {
            ChineseNewYearEvent.instance.DisableEventOverPopUp();
        }
        else if (MenuSystem.instance.GetComponent<SettingScript>().enabled)
        {
            // The language popup sits over settings, so it closes first.
            SettingScript settings = MenuSystem.instance.GetComponent<SettingScript>();
            if (settings.languageSelectPopup.activeSelf)
                settings.OnCloseLanguageSelectionPopUp();
            else
                settings.OnSettingsBack();
        }
        else if (customerSupportPopup.activeSelf)
        {
            DisableCustomerSupportPopup();
        }
        else if (welcomeBackRewardPopUp.activeSelf)
        {
            OnClickClaimWelcomeBackReward();
        }
        else if (allLevelsCompletedPopUp.activeSelf)
        {
            DisableAllLevelComplete();
        }
        else if (carnivalAnouncementTimerPopup.activeSelf)
        {
            CloseCarnivalAnnouncementPopup();
        }
        else if (SeasonalEventAnnouncementPopUp.activeSelf)
        {
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
            SeasonalEventAnnouncementPopUp.SetActive(false);
        }
        else if (cities[Global.cityID].challangeModepopup.activeSelf)
        {
            closechallangeModepopup();
        }
        else if (cityNotUnlockedPopUp.activeSelf || cityUnlockInfoObjects.cityLockedPopUp.activeSelf)
        {
            OnClickCloseCityNotUnlockedPopUp();
        }
        else if (stats.levelRewardPopUp.activeSelf)
        {
            OnClickCloseHelpPopUp();
        }
        else if (OnBoarding.instance.onBoardingPlaying)
        {
            // During onboarding, back is passed on as a tap.
            Global.isTapped = true;
        }
        else if (Global.isPlayerLevelUp || MainMenuState.instance.playerLevelUpScreen.activeSelf || MainMenuState.instance.newCityUnlockLevelUpScreen.activeSelf)
        {
            MainMenuState.instance.DisableLevelUpScreen();
        }
        else if (DailyQuestUIHandler.Instance && DailyQuestUIHandler.Instance.go_UnClaimedQuestUI.activeInHierarchy)
        {
            DailyQuestUIHandler.Instance.CloseUnlockedQuestUI();
        }
        else if (DailyQuestUIHandler.Instance && DailyQuestUIHandler.Instance.isUIActive)
        {
            DailyQuestUIHandler.Instance.OnBack();
        }
        else if (stats.statScreen.activeSelf)
        {
            OnClickHideStatButton();
        }
        else
        {
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
            MenuSystem.instance.changeState(backID, false);
        }
    }

    void Update()
    {
        // Escape is also the Android back key. It is ignored while a Swrve in-app message shows.
        if (Input.GetKeyDown(KeyCode.Escape) && !SwrveManager.GetInstance().IsIamEnabled)
        {
            OnBack();
        }
    }
    #endregion

    #region City map
    /// <summary>
    /// The stat screen's Play button (after SetIsPlayButtonClicked) and deep links: opens the
    /// level map of Global.cityID.
    /// </summary>
    public void OnClickStatPlayButton()
    {
        cityStateID = (CityStateID)Global.cityID;
        ChangeCity(cityStateID);
    }

    public void SetIsPlayButtonClicked(bool isClicked)
    {
        isPlayButtonClicked = isClicked;
    }

    /// <summary>
    /// Fills and shows the stat screen of cityID. A city whose art comes from a bundle waits until
    /// Game has downloaded it, with its download popup up meanwhile.
    /// </summary>
    IEnumerator DisplayStatScreen(int cityID)
    {
        if (cityID > 1 && cityID != 6)
        {
            yield return new WaitUntil(() => Global.citiesDownloaded[cityID] || Global.cityID != cityID);
        }
        // Another city was chosen while this one loaded; its own call shows the screen.
        if (Global.cityID != cityID)
            yield break;

        downloadCityPopup.transform.parent.gameObject.SetActive(false);
        downloadCityPopup.SetActive(false);
        CityMapScreenCanvas.transform.parent.gameObject.SetActive(false);
        CityMapScreenCanvas.SetActive(false);
        cityStateID = (CityStateID)cityID;

        stats.challangestatScreen.SetActive(Global.isChallengeEnabled[cityID] && Global.isChallangeUnlocked[cityID]);
        stats.statsScreenHeading.gameObject.SetActive(!stats.challangestatScreen.activeSelf);
        string heading = Localization.Get(cityKeys[cityID]);
        stats.statsScreenHeading.text = Global.oldLanguageSelected == "Arabic" ? ArabicFixer.Fix(heading, false, false) : heading;

        // Never claimed: the bonus is ready. Claimed: the 24-hour countdown decides.
        bool claimed = !string.IsNullOrEmpty(Global.dailyBonusTimer[cityID]);
        stats.dailyBonusClaimButton.SetActive(!claimed);
        stats.dailyBonusTimer.gameObject.SetActive(claimed);
        stats.dailyBonusTimerProgressBar.gameObject.SetActive(claimed);
        stats.dailyBonusTimerProgressBarBG.gameObject.SetActive(claimed);
        if (dailyBonusCoroutine != null)
            StopCoroutine(dailyBonusCoroutine);
        dailyBonusCoroutine = null;
        if (claimed)
        {
            isDailyBonustimerRunning[cityID] = true;
            dailyBonusCoroutine = StartDailyBonusTimer(cityID);
            StartCoroutine(dailyBonusCoroutine);
        }

        SetExteriorUpgradeButtonIndicatorOnStatScreen();
        SetFoodUpgradeButtonIndicatorOnStatScreen();

        stats.statScreen.transform.parent.gameObject.SetActive(true);
        stats.statScreen.SetActive(true);
    }

    /// <summary>
    /// Refreshes every city on the map: locked or unlocked look, the completed-level count, and
    /// the challenge image in place of that count while the city's challenge runs.
    /// </summary>
    public void CheckCities()
    {
        for (int i = 0; i < cities.Length && i < Global.citiesUnlocked.Length && i < Global.totalLevelsPerCity.Length; i++)
        {
            cities[i].itemLocked.SetActive(!Global.citiesUnlocked[i]);
            cities[i].itemUnlocked.SetActive(Global.citiesUnlocked[i]);

            int completed = 0;
            int firstLevelIndex = i * Global.totalLevelsPerCity[i];
            for (int v = firstLevelIndex; v < firstLevelIndex + Global.totalLevelsPerCity[i] && v < Global.starsAchievedPerLevel.Length; v++)
            {
                if (Global.starsAchievedPerLevel[v] > 0)
                    completed++;
            }
            cities[i].totalLevelsText.text = completed + "/" + Global.totalLevelsPerCity[i];

            bool challengeRunning = Global.isChallengeEnabled[i] && Global.isChallangeUnlocked[i];
            cities[i].challangeImage.SetActive(challengeRunning);
            cities[i].totalLevelsText.transform.parent.gameObject.SetActive(!challengeRunning);
        }
        // The ship of the casino sits on the map once the player has reached its level.
        SetFortuneWheel(Global.isCasinoEnabled && !Global.isPartyBusDisabled && PlayerExperience.PL >= Global.unlockCasinoExperienceLevel);
    }

    /// <summary>
    /// Ramen Street (city 15) is on the map only while the server counts it among the implemented
    /// cities.
    /// </summary>
    public void CheckRamenStreetAbTest()
    {
        HideCityIfNotImplemented(15);
    }

    /// <summary>
    /// Taco Street (city 16) is on the map only while the server counts it among the implemented
    /// cities.
    /// </summary>
    public void CheckTacoStreetAbTest()
    {
        HideCityIfNotImplemented(16);
    }

    void HideCityIfNotImplemented(int cityID)
    {
        if (cityID < cities.Length && cityID > Global.totalCitiesImplemented)
        {
            cities[cityID].itemLocked.SetActive(false);
            cities[cityID].itemUnlocked.SetActive(false);
        }
    }

    /// <summary>
    /// A tap on a locked city. A city not built yet, or above the player's level, gets the
    /// not-unlocked popup; otherwise the buy popup with its price opens for OnClickUnlockCityButton.
    /// </summary>
    public void OnSelectCity(int cityID)
    {
        if (MenuSystem.isBackDisabled || isbubbleTeaOnboardingEnabled || isSpaceStreetOnBoardingEnabled)
            return;
        if (Global.isPlayerLevelUp)
        {
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
            return;
        }
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);

        string cityName = Localization.Get(cityKeys[cityID]);
        if (Global.oldLanguageSelected == "Arabic")
            cityName = ArabicFixer.Fix(cityName, false, false);

        bool notImplemented = cityID > Global.totalCitiesImplemented;
        if (notImplemented || PlayerExperience.PL < Global.unlockCityExperienceLevel[cityID])
        {
            cityNotImplementedName.text = cityName;
            cityNotImplementedDesc.text = notImplemented ? string.Empty : Localization.Get("level") + " " + Global.unlockCityExperienceLevel[cityID];
            underConstructiontext.gameObject.SetActive(notImplemented);
            cityNotUnlockedPopUp.transform.parent.gameObject.SetActive(true);
            cityNotUnlockedPopUp.SetActive(true);
            CityMapScreenCanvas.transform.parent.gameObject.SetActive(false);
            CityMapScreenCanvas.SetActive(false);
            return;
        }

        Global.cityID = cityID;
        Global.locationNoForAnalytics = cityID + 1;
        // The same half price as OnClickUnlockCityButton charges while the discount runs.
        bool discount = !string.IsNullOrEmpty(Global.LocationDiscountStartTimeNew) && cityID == 6 && !Global.IsLocationDiscountTimerExpiredNew;
        int coins = discount ? Global.unlockCityCoinsRequired[cityID] / 2 : Global.unlockCityCoinsRequired[cityID];
        int gems = discount ? Global.unlockCityGemsRequired[cityID] / 2 : Global.unlockCityGemsRequired[cityID];
        cityUnlockInfoObjects.cityNameText.text = cityName;
        cityUnlockInfoObjects.coinsRequiredText.text = coins.ToString();
        cityUnlockInfoObjects.gemsRequiredText.text = gems.ToString();
        cityUnlockPopUpDiscountTimerObject.SetActive(discount);

        cityUnlockInfoObjects.cityLockedPopUp.transform.parent.gameObject.SetActive(true);
        cityUnlockInfoObjects.cityLockedPopUp.SetActive(true);
        CityMapScreenCanvas.transform.parent.gameObject.SetActive(false);
        CityMapScreenCanvas.SetActive(false);
    }

    /// <summary>
    /// Writes the selected city's street name into the bundle download popup.
    /// </summary>
    public void OnDownloadCityLoadCityName()
    {
        if (Global.oldLanguageSelected == "Arabic")
        {
            downloadPopupHeader.text = ArabicFixer.Fix(Localization.Get(cityKeys[Global.cityID]), false, false);
            if (downloadPopupHeader.alignment == TextAnchor.MiddleLeft)
                downloadPopupHeader.alignment = TextAnchor.MiddleRight;
        }
        else
        {
            downloadPopupHeader.text = Localization.Get(cityKeys[Global.cityID]);
        }
    }

    /// <summary>
    /// Introduces the casino ship once, when the casino is on and the player has reached its
    /// level: the ship is shown with its label and the done flag is saved.
    /// </summary>
    public void ShowCruiseRoyaleOnBoarding()
    {
        if (Global.isCruiseRoyaleOnBoardingDone || !Global.isCasinoEnabled || Global.isPartyBusDisabled
            || PlayerExperience.PL < Global.unlockCasinoExperienceLevel)
            return;

        SetFortuneWheel(true);
        LocalizeChallangeText(-1);
        SoundManager.instance.PlaySFX(SoundState.SFX_FIREWORK);
        Global.isCruiseRoyaleOnBoardingDone = true;
    }

    /// <summary>
    /// Called once the popups that held the map back have closed: the carnival participation
    /// popup may surface now. With a challenge city picked and no challenge scheduled, it also
    /// triggers the week's challenge: it starts on the coming Friday at midnight by the server
    /// clock, announced three days before. A start that passed while the announcement's countdown
    /// was not running opens the challenge, and a won challenge holds the next pick only through
    /// its own days.
    /// </summary>
    public void CheckChallengeTrigger()
    {
        isAnyPopup = true;
        if (carnivalSurfacingCoroutine == null && MenuSystem.instance.CurrentStateID == StateID.CitySelectionState)
        {
            carnivalSurfacingCoroutine = StartCoroutine(SurfacingCarnivalParticipationPopup());
        }

        if (Global.cityIDForEnableChallenge == -1 && IsChallengeForCurrentWeekCompleted && !IsInChallengeDays())
        {
            // A start that has passed belongs to the won week; a start the win moved on is kept.
            if (!string.IsNullOrEmpty(Global.ChallengeTriggerTime) && Convert.ToDateTime(Global.ChallengeTriggerTime) < SessionHandler.instance.currentTimeFromServer)
                Global.ChallengeTriggerTime = string.Empty;
            IsChallengeForCurrentWeekCompleted = false;
            GetCityIDForEnableChallenge();
        }

        if (Global.cityIDForEnableChallenge != -1 && string.IsNullOrEmpty(Global.ChallengeTriggerTime) && MenuSystem.CheckInternetConnection())
        {
            DateTime now = SessionHandler.instance.currentTimeFromServer;
            DateTime start = now.Date.AddDays(((int)DayOfWeek.Friday - (int)now.DayOfWeek + 6) % 7 + 1);
            Global.challangeStartDate = start.Day;
            Global.challangeStartMonth = start.Month;
            Global.challangeStartYear = start.Year;
            Global.challangeStartTime = start.ToString("HH:mm:ss");
            Global.SaveDate();
            Global.SaveMonth();
            Global.SaveYear();
            Global.SaveTime();
            Global.ChallengeTriggerTime = start.ToString();
            // A date built before the start was known is stale.
            Global.notificationDateForChallenge[Global.cityIDForEnableChallenge] = string.Empty;
            CalculateChallengeEnableDate();
            if (!canShowAnnouncementTimer)
            {
                LoadAnnouncementStartTime();
            }
        }

        // As the announcement's countdown does at its end.
        if (Global.cityIDForEnableChallenge != -1 && !Global.isChallangeUnlocked[Global.cityIDForEnableChallenge] && IsInChallengeDays() && MenuSystem.CheckInternetConnection())
        {
            Global.isChallangeUnlocked[Global.cityIDForEnableChallenge] = true;
            Global.SaveChallengeCityDetails();
            settingChallengeUI();
        }
    }

    /// <summary>
    /// True from the challenge's start through its four days (the 96 hours of its countdown), by
    /// the server clock.
    /// </summary>
    bool IsInChallengeDays()
    {
        if (string.IsNullOrEmpty(Global.ChallengeTriggerTime))
            return false;
        double days = (SessionHandler.instance.currentTimeFromServer - Convert.ToDateTime(Global.ChallengeTriggerTime)).TotalDays;
        return days >= 0 && days < 4;
    }

    /// <summary>
    /// True while none of the city map's popups is open, so a daily quest or offer popup may show.
    /// </summary>
    public bool isAnyPopUpNotActiveForDailyQuest()
    {
        bool cityPopupOpen = stats.statScreen.activeSelf || stats.levelRewardPopUp.activeSelf
            || cityNotUnlockedPopUp.activeSelf || cityUnlockInfoObjects.cityLockedPopUp.activeSelf
            || ChallangeModeFineshPopup.activeSelf || carnivalAnouncementTimerPopup.activeSelf
            || SeasonalEventAnnouncementPopUp.activeSelf || allLevelsCompletedPopUp.activeSelf
            || customerSupportPopup.activeSelf || welcomeBackRewardPopUp.activeSelf
            || downloadCityPopup.activeSelf || cities[Global.cityID].challangeModepopup.activeSelf;
        bool menuPopupOpen = MainMenuState.instance.textPopUp.activeSelf || MainMenuState.instance.notificationPopUp.activeSelf
            || MainMenuState.instance.playerLevelUpScreen.activeSelf || MainMenuState.instance.newCityUnlockLevelUpScreen.activeSelf;
        return !cityPopupOpen && !menuPopupOpen;
    }

    /// <summary>
    /// Shows the for-sale tag and the 8-hour countdown of a locked location while its discount
    /// runs.
    /// </summary>
    void ShowLocationDiscount(int cityID)
    {
        bool show = !Global.citiesUnlocked[cityID] && !string.IsNullOrEmpty(Global.LocationDiscountStartTimeNew)
            && !Global.IsLocationDiscountTimerExpiredNew;
        forSaleDiscountTag.SetActive(show);
        cityUnlockPopUpDiscountTimerObject.SetActive(show);
        if (locationDiscountCoroutine != null)
        {
            StopCoroutine(locationDiscountCoroutine);
            locationDiscountCoroutine = null;
        }
        if (show)
        {
            LocalLizeForSaletext();
            locationDiscountCoroutine = StartCoroutine(LocationDiscountTimer());
        }
    }

    void LocalLizeForSaletext()
    {
        discountTagOffText.CheckLocalization();
    }
    #endregion
}
