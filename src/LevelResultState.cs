using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using ArabicSupport;
using System.Collections.Generic;
using UnityEngine.Events;
using System.Linq;
using TiltingPoint;
/// <summary>
/// This is the menu state for the end-of-level screen. It scores the level, saves stars and
/// unlocks, updates missions, quests and achievements, and routes the result buttons.
/// </summary>
public class LevelResultState : MenuState
{
    public GameObject city15RewardScreen;
    public GameObject bonusHelpButton;
    public Image BlankWinningPrize;
    public Image WinningPrize;

    public Sprite CandyBlank;
    public string CandyBlankName;

    public Sprite CandyPrize;
    public string CandyPrizeName;
    public Sprite CandyRed;
    public string CandyRedName;

    public GameObject gameplay;
    public GameObject bgOverlay;
    public GameObject resultScreen;
    public GameObject[] resultScreenStars;

    public GameObject ChallengeResultTicketEnb;
    public ParticleSystem levelSuccessParticle;
    public ParticleSystem[] starParticles;
    public ParticleSystem[] fireWorkParticles;
    public ParticleSystem TicketParticles;

    public Text totalBalanceLabel, scoreLabel, levelStatus, tipsEarned, customersServed;
    public Text scoreText, tipsEarnedLable, customersServedLable, totalBalanceText, youEarnedText, rewardAmount;
    public Image levelRibben;
    public Sprite levelRibbenRed;
    public Button missionButton;
    private bool isAnimatedOnce = false;
    public Text bonusAmountLabel;
    public Image bonusLockImage;
    public Text bonusStatusLabel;
    public Text bonusInfoPopupLabel;
    public GameObject bonusInfoPopup;
    public GameObject RateUspopup;
    static int count = 0;

    int starAchieved = 0;
    int countForNavigationToExteriorUpgradeScreen = 5;
    float saveDataTimeInterval = 2.0F;

    //Result screen star disable
    public GameObject[] startDisable;
    public GameObject challengeStartTicketDisable;
    public GameObject earning;
    public GameObject tips;
    public GameObject customersSvd;
    public GameObject Bonus;
    public GameObject totalEarnings;

    public GameObject levelCleared;
    public GameObject levelcldEmpty;
    public GameObject earnedEmpty;
    public GameObject totalBalanceEmpty;

    public Sprite[] redStarSilheoute;
    public Sprite redTicketSilheoute;
    public Button resultScreenNextButton;

    public GameObject buttonsParent;
    private bool isResultButtonAnimated = false;

    public GameObject menuHUD;

    public Image retryButton;
    public Image homeButton;
    public Sprite greyButton;
    private bool isQuestConditionChecked = false;
    public static bool shouldrateuspopupShown;
    private GameObject pitchOfferButton;
    private bool isLevelAttemptFired;

    string[] arr = new string[] { };
    string[] arr1 = new string[] { };
    string[] arr2 = new string[] { };
    string[] arr3 = new string[] { };
    string[] arr4 = new string[] { };

    [HideInInspector]
    public bool isLevelFailed = true;
    bool playSound = true;

    /// <summary>
    /// The win streak is persisted in PlayerPrefs under "PitchWinStreak" and read back on every
    /// access. It drives the offer button in CheckPitchButtonState.
    /// </summary>
    public static int WinStreak
    {
        get
        {
            return PlayerPrefs.GetInt("PitchWinStreak", 0);
        }
        set
        {
            PlayerPrefs.SetInt("PitchWinStreak", value);
        }
    }

    /// <summary>
    /// The lose streak is persisted under "PitchLoseStreak". A win resets it to 0, and a loss
    /// resets the win streak.
    /// </summary>
    public static int LoseStreak
    {
        get
        {
            return PlayerPrefs.GetInt("PitchLoseStreak", 0);
        }
        set
        {
            PlayerPrefs.SetInt("PitchLoseStreak", value);
        }
    }

    void Awake()
    {
        // The state stays disabled until OnEnter. Update, which handles Escape and the game-over
        // sound, therefore runs only while this screen is active.
        enabled = false;
        stateID = StateID.LevelResultState;
    }

    public void CheckForLevelResultOnBoarding()
    {
        if (!Global.IsSpaceStreetLevelResultBoardingDone && !OnBoarding.instance.onBoardingPlaying)
        {
            OnBoarding.instance.onBoardingPlaying = true;
            OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.levelResultExplanation);
        }
    }


    public override void OnEnter()
    {
        // This subscription is paired with the removal in OnExit. IsQuestUpdated stores whether a
        // quest is present, and that flag gates the DailyQuestManager events below.
        DailyQuestManager.isQuestPresentInCurrentSet += IsQuestUpdated;

        if (ServerDataHandler.OpenDemoLevel && bonusHelpButton != null)
        {
            bonusHelpButton.SetActive(false);
        }

        PlayerExperience.CalculatePlayerExperience();

        if (!Global.isAchievementOnBoardingDone)
        {
            resultScreenNextButton.enabled = false;
        }
        SoundManager.instance.StopBBQBG();

        if (Global.cityID == (int)Global.City.IceCreamStreet)
        {
            IcecreamKitchenManager.instance.ResetIcecreamAudio();
        }
        else if (Global.cityID == (int)Global.City._SeasonalCity_)
        {
            if (Global.IsAutoCookerEnabledForTacoStreet)
            {
                TacoKitchenManager.instance.autoCooker.transform.GetChild(1).gameObject.GetComponent<TacoCooking>().StopTimers();
                TacoKitchenManager.instance.autoCooker.transform.GetChild(2).gameObject.GetComponent<TacoCooking>().StopTimers();
            }
            else
            {
                // The non-auto taco setup has four hard-shell and four bowl makers. Each has its
                // timers stopped so nothing keeps cooking behind the result screen.
                for (int i = 0; i < 4; ++i)
                {
                    TacoKitchenManager.instance.appliance_HardShellTacoMaker[i].GetComponent<TacoCooking>().StopTimers();
                    TacoKitchenManager.instance.appliance_BowlTacoMaker[i].GetComponent<TacoCooking>().StopTimers();
                }
            }
        }
        // Any unserved customer marks the level as having lost customers. The quest, mission and
        // streak checks below read this flag.
        if (Global.noOfCustomersServedInCurrentLevel < Global.totalNoOfCustomers)
        {
            Global.isCustomerLost = true;
        }

        // The same challenge/event test is repeated throughout this class. In that mode the star
        // slots are hidden and only the ticket slot is shown.
        if ((Global.isChallengeEnabled[Global.cityID] && Global.isChallangeUnlocked[Global.cityID] && !CitySelectionState.isPlayButtonClicked) || (SeasonalEventManager.isSeasonalEventRunning && SeasonalEventManager.IsSeasonalEventClicked == 1))
        {
            for (int i = 0; i < startDisable.Length; i++)
            {
                startDisable[i].SetActive(false);
            }

            if (SeasonalEventManager.isSeasonalEventRunning && SeasonalEventManager.IsSeasonalEventClicked == 1)
            {
                //candyBlank
                BlankWinningPrize.GetComponent<Image>().sprite = CandyBlank;
                // The lookup in spriteDictForEvent replaces the serialized sprite from the line
                // before. A missing name throws KeyNotFoundException and stops OnEnter at this
                // point.
                BlankWinningPrize.GetComponent<Image>().sprite = BundleScript.spriteDictForEvent[CandyBlankName];

                WinningPrize.GetComponent<Image>().sprite = CandyPrize;
                WinningPrize.GetComponent<Image>().sprite = BundleScript.spriteDictForEvent[CandyPrizeName];

                challengeStartTicketDisable.GetComponent<Image>().sprite = CandyRed;
                challengeStartTicketDisable.GetComponent<Image>().sprite = BundleScript.spriteDictForEvent[CandyRedName];
            }

            challengeStartTicketDisable.SetActive(true);
            Bonus.gameObject.SetActive(false);
        }
        else
        {
            for (int i = 0; i < startDisable.Length; i++)
            {
                startDisable[i].SetActive(true);
            }
        }

        this.enabled = true;

        GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.playFor1HourStraight);

        if (Global.cityID == (int)Global.City.SandwichStreet)
        {
            MissionSystemManager.instance.CheckMissionForEmptyGrill();
        }
        else if (Global.cityID == (int)Global.City.BreakfastStreet)
        {
            MissionSystemManager.instance.CheckMissionForEmptyEggPan(Mission.Mission11);
        }
        // isAnimatedOnce separates the first entry from later ones. The first entry plays the
        // animator and lets DisplayStars reveal the stars. Later entries switch the animator off
        // and show the stars or ticket directly below.
        if (isAnimatedOnce)
        {
            resultScreen.GetComponent<Animator>().enabled = false;
            if (!ServerDataHandler.OpenDemoLevel)
            {
                resultScreenNextButton.enabled = true;
                missionButton.interactable = true;
            }
        }
        else
        {
            resultScreen.GetComponent<Animator>().enabled = true;
            // For Arabic the parent containers are mirrored with x = -1. Each text and icon inside
            // is mirrored again so the double flip renders it unmirrored. This only happens on the
            // first entry.
            if (Global.oldLanguageSelected == "Arabic")
            {
                levelStatus.transform.parent.localScale = new Vector3(-1f, 1f, 1f);

                resultScreen.transform.localScale = bonusInfoPopup.transform.localScale = buttonsParent.transform.localScale = new Vector3(-1f, 1f, 1f);
                earning.transform.localScale = customersSvd.transform.localScale = tips.transform.localScale = new Vector3(-1f, 1f, 1f);
                Bonus.transform.localScale = missionButton.transform.parent.parent.localScale = totalEarnings.transform.localScale = new Vector3(-1f, 1f, 1f);
                totalBalanceLabel.transform.localScale = scoreLabel.transform.localScale = new Vector3(-1f, 1f, 1f);
                tipsEarned.transform.localScale = customersServed.transform.localScale = new Vector3(-1f, 1f, 1f);
                scoreText.transform.localScale = tipsEarnedLable.transform.localScale = new Vector3(-1f, 1f, 1f);
                customersServedLable.transform.localScale = youEarnedText.transform.localScale = totalBalanceText.transform.localScale = new Vector3(-1f, 1f, 1f);
                bonusAmountLabel.transform.localScale = bonusStatusLabel.transform.localScale = new Vector3(-1f, 1f, 1f);
                bonusHelpButton.transform.localScale = rewardAmount.transform.localScale = new Vector3(-1f, 1f, 1f);
            }
            else
            {
                levelStatus.transform.parent.localScale = new Vector3(1f, 1f, 1f);
                resultScreen.transform.localScale = bonusInfoPopup.transform.localScale = buttonsParent.transform.localScale = new Vector3(1f, 1f, 1f);
                earning.transform.localScale = customersSvd.transform.localScale = tips.transform.localScale = new Vector3(1f, 1f, 1f);
                Bonus.transform.localScale = missionButton.transform.parent.parent.localScale = totalEarnings.transform.localScale = new Vector3(1f, 1f, 1f);
                totalBalanceLabel.transform.localScale = tipsEarned.transform.localScale = scoreLabel.transform.localScale = new Vector3(1f, 1f, 1f);
                customersServed.transform.localScale = scoreText.transform.localScale = new Vector3(1f, 1f, 1f);
                tipsEarnedLable.transform.localScale = customersServedLable.transform.localScale = youEarnedText.transform.localScale = new Vector3(1f, 1f, 1f);
                totalBalanceText.transform.localScale = new Vector3(1f, 1f, 1f);
                bonusAmountLabel.transform.localScale = bonusStatusLabel.transform.localScale = new Vector3(1f, 1f, 1f);
                bonusHelpButton.transform.localScale = rewardAmount.transform.localScale = new Vector3(1f, 1f, 1f);
            }

        }

        SoundManager.instance.RemoveAllSFXFromList();
        SoundManager.instance.DecreaseBGVolume(0.5F);

        if (Global.cityID == (int)Global.City.PastaStreet)
        {
            OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.sauceBurnedMsg);
            OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.dropSauceInDustbinMsg);
        }
        // OnEnter can run several times for one result, so the star count is rebuilt from the live
        // gold stars or ticket each time rather than carried over.
        starAchieved = 0;
        bgOverlay.SetActive(true);
        resultScreen.transform.parent.gameObject.SetActive(true);
        resultScreen.SetActive(true);
        tipsEarned.text = Global.tipEarnedInCurrentLevel.ToString();
        customersServed.text = Global.noOfCustomersServedInCurrentLevel.ToString() + "/" + Global.totalNoOfCustomers.ToString();

        if (Global.cityID == (int)Global.City.TexMex)
        {
            // The leftover-dish result is stored in a Global flag before CheckMissions, which
            // reads it.
            Global.isDontLeaveAnyDishOrIngredienBehindAtEndOfLevel = MaxiconKitchenManager.instance.CheckForDishRemainAtLevelEnd();
            MissionSystemManager.instance.CheckMissions();
        }
        else if (Global.cityID == (int)Global.City.BakeryStreet)
        {
            Global.isDontLeaveAnyDishOrIngredienBehindAtEndOfLevelInCity4 = BakeryKitchenManager.instance.CheckForDishRemainAtLevelEnd();
            MissionSystemManager.instance.CheckMissions();
        }
        else if (Global.cityID == (int)Global.City.SpaceStreet)
        {
            Global.isDontLeaveAnyDishOrIngredienBehindAtEndOfLevelInSpaceStreet = SpaceStreetKitchenManager.instance.CheckForDishRemainAtLevelEnd();
            MissionSystemManager.instance.CheckMissions();
        }

        for (int i = 0; i < resultScreenStars.Length; i++)
        {
            resultScreenStars[i].SetActive(false);
        }

        // Challenge mode means challenge is enabled and unlocked for this city and the level was
        // not started from the city Play button, or a seasonal event level was opened. In that
        // mode a single gold ticket replaces the stars and counts as a win.
        if ((Global.isChallengeEnabled[Global.cityID] && Global.isChallangeUnlocked[Global.cityID] && !CitySelectionState.isPlayButtonClicked) || (SeasonalEventManager.isSeasonalEventRunning && SeasonalEventManager.IsSeasonalEventClicked == 1))
        {
            // The ticket's visibility in InGameState is the only win signal in challenge or event
            // mode.
            if (InGameState.instance.goldTicketEnable.gameObject.activeSelf)
            {
                starAchieved++;
                isLevelFailed = false;
                if (isAnimatedOnce)
                {
                    ChallengeResultTicketEnb.SetActive(true);
                }
            }
        }
        else
        {
            // Each active gold star in GameManager adds one star. The index also selects the
            // matching result star, so resultScreenStars must be at least as long as goldStar.
            for (int i = 0; i < GameManager.instance.goldStar.Length; i++)
            {
                if (GameManager.instance.goldStar[i].activeSelf)
                {
                    starAchieved++;
                    isLevelFailed = false;
                    if (isAnimatedOnce)
                    {
                        resultScreenStars[i].SetActive(true);
                    }
                }
            }
        }

        if (starAchieved > 0)
        {
            // The first-location progression event fires once, the first time Pasta Street level
            // 40 or later is cleared.
            if (!Global.isTPGameProgressionFiredForPastaLocationCompleted && Global.cityID == (int)Global.City.PastaStreet && Global.levelNumber >= 40)
            {
                Global.isTPGameProgressionFiredForPastaLocationCompleted = true;
                Dictionary<string, string> theData = new Dictionary<string, string>();
                TiltingPoint.TiltingPointSDK.Instance.TrackGameProgression("completed_first_location", theData, true);
            }

            // This flag limits the earning-booster ad check to once per result. Retry, exit and
            // city select clear it again.
            if (!AdManager.instance.isAdShownOnResultScreen)
            {
                AdManager.instance.isAdShownOnResultScreen = true;

                AdManager.instance.CheckAdStatus(AdPlacement.Level_Earning_Booster);

            }


            //// If first level is completed..
            if (!Global.IsFTUEFirstGameOverEventRegistered)
            {
                // only fire this event once
                Global.IsFTUEFirstGameOverEventRegistered = true;
                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.ftue_l1_level1_cleared);
            }

            if (Global.levelNumber == 2 && !Global.IsFTUE025_SecondLevelClear)
            {
                Global.IsFTUE025_SecondLevelClear = true;

                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.ftue_l1_second_level_clear);
            }

            // Only one city-0 engagement milestone can fire per entry, and each fires once.
            if (Global.cityID == 0 && Global.levelNumber == 6 && !Global.ow_engagement_1)
            {
                Global.ow_engagement_1 = true;

                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.ow_engagement_1);
            }
            else if (Global.cityID == 0 && Global.levelNumber == 9 && !Global.ow_engagement_2)
            {
                Global.ow_engagement_2 = true;

                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.ow_engagement_2);
            }
            else if (Global.cityID == 0 && Global.levelNumber == 16 && !Global.ow_engagement_3)
            {
                Global.ow_engagement_3 = true;

                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.ow_engagement_3);
            }
        }

        // The reveal coroutine runs only on the first entry with at least one star. It is also the
        // only path that schedules SaveLevelData.
        if (starAchieved > 0 && !isAnimatedOnce)
        {
            StartCoroutine(DisplayStars(starAchieved));
        }
        // isFireAnalytics is true only on the first entry for this result. Later entries
        // (returning from a popup or another state) leave it false, so the quest events below fire
        // once per level.
        isFireAnalytics = false;
        if (!isAnimatedOnce)
        {
            isFireAnalytics = true;
            isAnimatedOnce = true;
            missionButton.interactable = false;
        }

        // The streaks are updated only on the first entry for this result.
        if (isFireAnalytics)
        {
            CheckPitchButtonState(starAchieved);
        }

        //Mission for sad mode checking for city 4 here
        if (starAchieved > 0)
        {
            if (Global.cityID == (int)Global.City.BakeryStreet)
            {
                MissionSystemManager.instance.CheckMissionForSadCustomer();
            }
            else if (Global.cityID == (int)Global.City.SandwichStreet)
            {
                if (Global.cityID == (int)Global.City.SandwichStreet)
                {
                    MissionSystemManager.instance.CheckMissionForSadCustomerForCity5();
                }
            }
            else if (Global.cityID == (int)Global.City.BBQStreet)
            {
                MissionSystemManager.instance.CheckMissionForSadCustomerForCity7();
            }
            else if (Global.cityID == (int)Global.City.BreakfastStreet)
            {
                MissionSystemManager.instance.CheckMissionForSadCustomerForCity8();

                if (Global.noOfCustomersServedInCurrentLevel < Global.totalNoOfCustomers)
                {
                    Global.isCustomerLost = true;
                }

                MissionSystemManager.instance.CheckMissionForServeAllCustomerForCity8();
            }
            else if (Global.cityID == (int)Global.City.Alpine)
            {
                if (Global.noOfCustomersServedInCurrentLevel == Global.totalNoOfCustomers)
                {
                    // LevelsPlayedAlpine holds level numbers each followed by "|", for example
                    // "3|4|5|". Any level with a lost customer empties it, so the string only
                    // tracks an unbroken run.
                    if (!("|" + Global.LevelsPlayedAlpine).Contains("|" + GameManager.levelNumber.ToString() + "|"))
                    {
                        Global.LevelsPlayedAlpine = Global.LevelsPlayedAlpine + GameManager.levelNumber.ToString() + "|";
                    }

                }
                else
                {
                    Global.LevelsPlayedAlpine = "";
                    Global.isCustomerLost = true;
                }
                MissionSystemManager.instance.CheckMissionForCustomerForAlpine();
            }
        }



        Global.gcSourced = GameManager.coinsCollected.ToString();
        Global.pcSourced = "0";
        Global.gcSourcedDouble = ((double)GameManager.coinsCollected);
        Global.pcSourcedDouble = 0.0;
        // This turns earnedXP into the difference from totalXPEarned. With a total of 1450 and a
        // previous earnedXP of 1200, it becomes 250.
        Global.earnedXP = Global.totalXPEarned - Global.earnedXP;
        Global.earnedStars = starAchieved;

        if (!isLevelAttemptFired)
        {
            if (Global.isChallangeUnlocked[Global.cityID] && Global.isChallengeEnabled[Global.cityID] && !CitySelectionState.isPlayButtonClicked)
            {
                // In challenge mode starAchieved is only 0 or 1, so this test always passes and
                // the attempt event is sent once per result.
                if (starAchieved < 2)
                {
                    AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.challenge_level_attempt);
                }
            }
            else if (SeasonalEventManager.isSeasonalEventRunning && SeasonalEventManager.IsSeasonalEventClicked == 1)
            {
                if (starAchieved < 2)
                {
                    AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.challenge_level_attempt);
                }
            }
            else
            {
                if (starAchieved < 4)
                {
                    AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.level_attempt);
                }
            }
            // The attempt event is sent only once per instance, and nothing in this class clears
            // the flag again.
            isLevelAttemptFired = true;
        }

        if (starAchieved == 3)
        {
            // 3-star levels are recorded only when challenge is neither enabled nor unlocked for
            // this city.
            if (!Global.isChallengeEnabled[Global.cityID] && !Global.isChallangeUnlocked[Global.cityID] && !CitySelectionState.isPlayButtonClicked)
            {
                if (!Global.levelAllStars.ContainsKey(Global.cityID))
                {
                    List<string> tempList = new List<string>();
                    // Levels are keyed as "cityStateID_levelNumber". The per-city count rises only
                    // when a new key is added, so replaying a 3-star level does not inflate it.
                    tempList.Add(CitySelectionState.instance.cityStateID + "_" + GameManager.levelNumber);
                    Global.levelAllStars.Add(Global.cityID, tempList);
                    Global.allStarLevelsCountPerCity[Global.cityID] = Global.allStarLevelsCountPerCity[Global.cityID] + 1;
                }
                else
                {
                    List<string> tempList = new List<string>();
                    tempList = Global.levelAllStars[Global.cityID];
                    if (!tempList.Contains(CitySelectionState.instance.cityStateID + "_" + GameManager.levelNumber))
                    {
                        tempList.Add(CitySelectionState.instance.cityStateID + "_" + GameManager.levelNumber);
                        Global.levelAllStars[Global.cityID] = tempList;
                        Global.allStarLevelsCountPerCity[Global.cityID] = Global.allStarLevelsCountPerCity[Global.cityID] + 1;
                    }
                }


            }

            // The 3-star streak grows only while the mission flag is set, but it resets on any
            // result below 3 stars.
            if (MissionSystemManager.instance.missionRelatedToLevelsInPerInGameSession)
            {
                Global.noOfLevelClearedConsecutivelyWith3Stars++;
            }
        }
        else
        {
            Global.noOfLevelClearedConsecutivelyWith3Stars = 0;
        }

        // The daily popup is requested after every result. Level 6 additionally asks for the
        // post-sixth-level check.
        PersistentStarterPackSystem.shouldShowDailySurfacingPopup = true;
        if (Global.levelNumber == 6)
        {
            PersistentStarterPackSystem.checkAfterSixthLevel = true;
        }


        CalculateLevelsCompleted();

        if ((Global.isChallengeEnabled[Global.cityID] && Global.isChallangeUnlocked[Global.cityID] && !CitySelectionState.isPlayButtonClicked) || (SeasonalEventManager.isSeasonalEventRunning && SeasonalEventManager.IsSeasonalEventClicked == 1))
        {
            if (SeasonalEventManager.isSeasonalEventRunning && SeasonalEventManager.IsSeasonalEventClicked == 1)
            {
                // Seasonal event levels store 1 whenever they are cleared, because in this mode
                // starAchieved can only be 0 or 1 (a single ticket).
                if (Global.starsAchievedPerSeasonalEvent[GameManager.seasonalEventLevelNumber] < starAchieved)
                {
                    Global.starsAchievedPerSeasonalEvent[GameManager.seasonalEventLevelNumber] = 1;
                    Global.SaveEventStarsAchievedPerLevel();
                }
            }
            else
            {
                // Challenge levels also store at most 1 per level, the ticket. The record is
                // indexed by GameManager.challangeLevelNumber, while the location-complete check
                // reads Global.challangeLevelNumber.
                if (Global.starsAchievedPerChallangeLevel[GameManager.challangeLevelNumber] < starAchieved)
                {
                    if (Global.challangeLevelNumber == 15 && Global.starsAchievedPerChallangeLevel[GameManager.challangeLevelNumber] == 0)
                    {
                        Global.levelNoForAnalytics = GameManager.challangeLevelNumber;

                        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.swrve_Location_Completed);
                    }
                    if (Global.levelNumber == 6)
                    {
                        PersistentStarterPackSystem.checkAfterSixthLevel = true;
                    }

                    Global.starsAchievedPerChallangeLevel[GameManager.challangeLevelNumber] = 1;
                    Global.SaveChallangeStarsAchievedPerLevel();
                }
            }

        }
        else
        {
            // The per-level record only ever rises. Replaying a level for fewer or equal stars
            // changes nothing here and sends no star quest event.
            if (Global.starsAchievedPerLevel[GameManager.levelNumber] < starAchieved)
            {
                int levelsPerCity = Global.totalLevelsPerCity[Global.cityID];
                // Space Street's last level for the location-complete events is fixed at 30
                // instead of its slot count.
                if (Global.cityID == (int)Global.City.SpaceStreet)
                {
                    levelsPerCity = 30;
                }
                // The location-complete events fire only on the first clear of the last level,
                // while its saved stars are still 0.
                if (Global.levelNumber == levelsPerCity && Global.starsAchievedPerLevel[GameManager.levelNumber] == 0)
                {
                    Global.levelNoForAnalytics = Global.levelNumber;

                    AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.swrve_Location_Completed);
                    FireAdditionalStreetCompletedAdjustEvents();
                }

                bool isFirstTimePlayed = false;
                if (Global.starsAchievedPerLevel[GameManager.levelNumber] == 0)
                {
                    isFirstTimePlayed = true;

                }

                if (Global.cityID == 0 && GameManager.levelNumber == 4 && Global.starsAchievedPerLevel[GameManager.levelNumber] == 0)
                {
                    AnalyticsManager.instance.SendAdjustCustomEvents(AnalyticsManager.AnalyticsEventName.ftue_completed, null, true);
                }

                // The difference must be taken before the saved record is overwritten on the next
                // line. For example, improving a level from 1 to 3 stars gives starsEarned = 2,
                // and only those 2 go to the star quest.
                int starsEarned = starAchieved - Global.starsAchievedPerLevel[GameManager.levelNumber];
                Global.starsAchievedPerLevel[GameManager.levelNumber] = starAchieved;
                Global.SaveStarsAchievedPerLevel();

                {
                    if (isFirstTimePlayed)
                    {
                        AnalyticsManager.instance.SetTotalLevelsClearedProperties();
                    }
                }

                if (Global.levelNumber == levelsPerCity)
                {
                    AnalyticsManager.instance.SetTotalLocationsCleared();
                }

                // The star quest only gets stars that improved the saved record, and only on the
                // first entry.
                if (isFireAnalytics && starsEarned > 0)
                {
                    if (!isQuestPresent)
                    {
                        DailyQuestManager.OnEventForQuest<e_QUEST_TYPE, e_QUEST_SUB_TYPE>(e_QUEST_TYPE.StarsCollect, e_QUEST_SUB_TYPE.Stars, GameManager.levelNumber, starsEarned);
                    }
                }
            }
        }

        if (!isResultButtonAnimated)
        {
            isResultButtonAnimated = true;
            buttonsParent.GetComponent<Animator>().enabled = true;
        }
        else
        {
            buttonsParent.GetComponent<Animator>().enabled = false;
        }

        if (MenuSystem.CheckInternetConnection() && string.IsNullOrEmpty(Global.ServerTime) && !SessionHandler.isRunning)
        {
            StartCoroutine(SessionHandler.instance.GetServerTime());
        }

        //// Show pop up only 5 win and city selection game play.
        if (!Global.IsRatingPopUpShown && Global.isRateEnabledFromServer && Global.cityID == (int)Global.City.PastaStreet && Global.latestLevelUnlocked[(int)Global.City.PastaStreet] == 5 && Global.levelNumber == 5)
        {
            shouldrateuspopupShown = true;
        }

        if (isLevelFailed)
        {
            buttonsParent.SetActive(true);
            levelRibben.sprite = levelRibbenRed;
            if (Global.oldLanguageSelected == "Arabic")
            {
                levelStatus.text = ArabicFixer.Fix(Localization.Get("levelFailed"), false, false);
                if(levelStatus.alignment == TextAnchor.MiddleLeft)
                {
                    levelStatus.alignment = TextAnchor.MiddleRight;
                }
            }
            else
            {
                levelStatus.text = Localization.Get("levelFailed");
            }
            levelStatus.color = new Color(1f, 0f, 0f);

            if ((Global.isChallangeUnlocked[Global.cityID] && Global.isChallengeEnabled[Global.cityID] && !CitySelectionState.isPlayButtonClicked) || (SeasonalEventManager.isSeasonalEventRunning && SeasonalEventManager.IsSeasonalEventClicked == 1))
            {
                if (SeasonalEventManager.isSeasonalEventRunning && SeasonalEventManager.IsSeasonalEventClicked == 1)
                {
                    challengeStartTicketDisable.GetComponent<Image>().sprite = CandyRed;
                    challengeStartTicketDisable.GetComponent<Image>().sprite = BundleScript.spriteDictForEvent[CandyRedName];
                    challengeStartTicketDisable.SetActive(true);
                }
                else
                {
                    challengeStartTicketDisable.GetComponent<Image>().sprite = redTicketSilheoute;
                    challengeStartTicketDisable.SetActive(true);
                }
            }
            else
            {
                //Result screen star disable
                for (int i = 0; i < startDisable.Length; i++)
                {
                    startDisable[i].GetComponent<Image>().sprite = redStarSilheoute[i];
                }

                challengeStartTicketDisable.SetActive(false);
            }

            //for win streak
            if (DailyQuestManager.Instance)
                DailyQuestManager.Instance.ClearContinuousLevelArray(-1);

            if (MissionSystemManager.instance.missionRelatedToLevelsInPerInGameSession)
            {
                Global.totalNoOfTimesLevelFailed++;
            }
            GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.loseALevel3TimesInARow);
            buttonsParent.SetActive(true);
        }
        else
        {
            if ((Global.isChallangeUnlocked[Global.cityID] && Global.isChallengeEnabled[Global.cityID] && !CitySelectionState.isPlayButtonClicked) || (SeasonalEventManager.isSeasonalEventRunning && SeasonalEventManager.IsSeasonalEventClicked == 1))
            {
                if (SeasonalEventManager.isSeasonalEventRunning && SeasonalEventManager.IsSeasonalEventClicked == 1)
                {
                    if (Global.oldLanguageSelected == "Arabic")
                    {
                        levelStatus.text = ArabicFixer.Fix(Localization.Get("level") + " " + Global.seasonalEventLevelNo + " " + Localization.Get("completed"), false, false);
                        if (levelStatus.alignment == TextAnchor.MiddleLeft)
                        {
                            levelStatus.alignment = TextAnchor.MiddleRight;
                        }
                    }
                    else
                    {
                        levelStatus.text = Localization.Get("level") + " " + Global.seasonalEventLevelNo + " " + Localization.Get("completed");
                    }

                    Global.totalNoOfTimesLevelFailed = 0;


                    // Seasonal unlocks stop at 15 and advance only when the played event level is
                    // at or past the newest unlocked one.
                    if (Global.LatestSeasonalEventLevelUnlocked < 15)
                    {
                        if (Global.seasonalEventLevelNo >= Global.LatestSeasonalEventLevelUnlocked)
                        { Global.LatestSeasonalEventLevelUnlocked++; }

                    }


                    // Clearing an event level whose number is a multiple of 15 ends the event and
                    // pays the coin and gem reward once, guarded by isSeasonalEventRewardClaimed.
                    // Retry, home and next are disabled and greyed, so the reward popup handled in
                    // ExitInGame and OnBack is the way forward.
                    if (Global.seasonalEventLevelNo % 15 == 0 && !Global.isSeasonalEventRewardClaimed)//Max level
                    {
                        Global.isSeasonalEventCompleted = true;
                        Global.levelGamedata = null;

                        Global.isSeasonalEventEnabled = false;
                        Global.isSeasonalEventUnlocked = false;
                        retryButton.GetComponent<Button>().interactable = false;
                        homeButton.GetComponent<Button>().interactable = false;
                        resultScreenNextButton.interactable = false;
                        retryButton.sprite = greyButton;
                        homeButton.sprite = greyButton;
                        GameManager.TC = GameManager.TC + Global.seasonalEventCoinRewarded;

                        GameManager.TG = GameManager.TG + Global.seasonalEventGemRewarded;
                        PlayerExperience.IncreaseXPForSourceAndSync();
                        Global.sourceType = "Seasonal Event Reward";
                        Global.gcSourced = Global.seasonalEventCoinRewarded.ToString();
                        Global.pcSourced = Global.seasonalEventGemRewarded.ToString();
                        Global.gcSourcedDouble = (double)Global.seasonalEventCoinRewarded;
                        Global.pcSourcedDouble = (double)Global.seasonalEventGemRewarded;
                        Global.monetizedGCCollection += Global.seasonalEventCoinRewarded;
                        Global.monetizedPCCollection += Global.seasonalEventGemRewarded;
                        Global.sourceName = "" + CitySelectionState.cityNamesForAnalytics[Global.cityID];
                        Global.offerID = "null";
                        Global.pitchResult = "null";
                        Global.pitchID = "null";
                        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sourced);
                        MainMenuState.instance.UpdateTreasury();
                        Global.isSeasonalEventRewardClaimed = true;

                        if (SeasonalEventManager.instance != null)
                        {
                            SeasonalEventManager.instance.ResetSeasonalVariable();
                        }

                        GetComponent<LevelSelection>().CallSeasonalEventParticleCoroutine();

                        Global.SaveCityDetails();
                    }
                }
                else
                {
                    if (Global.oldLanguageSelected == "Arabic")
                    {
                        levelStatus.text = ArabicFixer.Fix(Localization.Get("level") + " " + Global.challangeLevelNumber + " " + Localization.Get("completed"), false, false);
                        if (levelStatus.alignment == TextAnchor.MiddleLeft)
                        {
                            levelStatus.alignment = TextAnchor.MiddleRight;
                        }
                    }
                    else
                    {
                        levelStatus.text = Localization.Get("level") + " " + Global.challangeLevelNumber + " " + Localization.Get("completed");
                    }
                    Global.totalNoOfTimesLevelFailed = 0;

                    if (Global.latestChallangeLevelUnlocked[Global.cityID] < Global.totalChallengeLevelsPerCity[Global.cityID])
                    {
                        if (Global.challangeLevelNumber >= Global.latestChallangeLevelUnlocked[Global.cityID])
                        { Global.latestChallangeLevelUnlocked[Global.cityID]++; }

                    }
                    // Challenge quests pass the challenge level number. The normal branch below
                    // passes GameManager.levelNumber instead.
                    if (isFireAnalytics)
                    {
                        if (!isQuestPresent)
                        {
                            DailyQuestManager.OnEventForQuest<e_QUEST_TYPE, e_QUEST_SUB_TYPE>(e_QUEST_TYPE.CompleteLevels, e_QUEST_SUB_TYPE.Levels, -1, -1);
                        }
                        if (!isQuestPresent)
                        {
                            DailyQuestManager.OnEventForQuest<e_QUEST_TYPE, e_QUEST_SUB_TYPE>(e_QUEST_TYPE.CompleteLevels, e_QUEST_SUB_TYPE.Unique_Levels, Global.challangeLevelNumber, -1);
                        }
                        if (!Global.isCustomerLost)
                        {
                            if (!isQuestPresent)
                            {
                                DailyQuestManager.OnEventForQuest<e_QUEST_TYPE, e_QUEST_SUB_TYPE>(e_QUEST_TYPE.CompleteLevels, e_QUEST_SUB_TYPE.Levels_Without_Losing_Customers, Global.challangeLevelNumber, -1);
                            }
                        }
                        if (!isQuestPresent)
                        {
                            DailyQuestManager.OnEventForQuest<e_QUEST_TYPE, e_QUEST_SUB_TYPE>(e_QUEST_TYPE.UniqueLevels, e_QUEST_SUB_TYPE.None, Global.challangeLevelNumber, -1);
                        }
                        if (!isQuestPresent)
                        {
                            DailyQuestManager.OnEventForQuest<e_QUEST_TYPE, e_QUEST_SUB_TYPE>(e_QUEST_TYPE.CityLevels, e_QUEST_SUB_TYPE.None, -1, -1);
                        }
                    }
                    // This is the last challenge level, for example level 15 when a city has 15
                    // challenge levels (15 % 15 == 0), or the unlock counter has passed the total.
                    // The reward is paid once per cityIDForEnableChallenge.
                    if (Global.challangeLevelNumber % Global.totalChallengeLevelsPerCity[Global.cityID] == 0 || Global.latestChallangeLevelUnlocked[Global.cityID] > Global.totalChallengeLevelsPerCity[Global.cityID])//Max level
                    {
                        if (!Global.isChallangeRewardClaimed[Global.cityIDForEnableChallenge])
                        {
                            Global.isChallangeCompleted[Global.cityID] = true;
                            Global.IsChallengeTimerStarted = false;
                            Global.levelGamedata = null;

                            Global.isChallengeEnabled[Global.cityIDForEnableChallenge] = false;
                            Global.isChallangeUnlocked[Global.cityIDForEnableChallenge] = false;

                            CitySelectionState.IsChallengeForCurrentWeekCompleted = true;

                            if (CitySelectionState.IsChallengeForCurrentWeekCompleted && !string.IsNullOrEmpty(Global.ChallengeTriggerTime))
                            {
                                // The next challenge trigger moves 14 days past the stored trigger
                                // time. Both parsing and formatting use the current culture, so
                                // the stored string must be in that culture's format.
                                Global.ChallengeTriggerTime = Convert.ToDateTime(Global.ChallengeTriggerTime).AddDays(14).ToString();
                            }

                            retryButton.GetComponent<Button>().interactable = false;
                            homeButton.GetComponent<Button>().interactable = false;
                            resultScreenNextButton.interactable = false;
                            retryButton.sprite = greyButton;
                            homeButton.sprite = greyButton;
                            Global.challengeCountForAnalytics++;
                            TopicsAndProperties.PropertiesManager.GetInstance().SetPlayerTotalChallengesCleared(Global.challengeCountForAnalytics);
                            Playblazer.PBManager.instance.SavePropertiesData(true);
                            // The multiplier result is truncated into TC and TG: 500 × 1.5 gives
                            // 750, and 333 × 1.5 gives 499. The analytics strings below keep the
                            // unrounded product, such as "499.5".
                            GameManager.TC = GameManager.TC + (int)(Global.challengeCoinRewarded[Global.cityIDForEnableChallenge] * Global.carnivalChallengeRewardMultipierInPercent);
                            GameManager.TG = GameManager.TG + (int)(Global.challengeGemRewarded[Global.cityIDForEnableChallenge] * Global.carnivalChallengeRewardMultipierInPercent);
                            PlayerExperience.IncreaseXPForSourceAndSync();
                            Global.sourceType = "Challenge Mode Reward";
                            Global.gcSourced = (Global.challengeCoinRewarded[Global.cityIDForEnableChallenge] * Global.carnivalChallengeRewardMultipierInPercent).ToString();
                            Global.pcSourced = (Global.challengeGemRewarded[Global.cityIDForEnableChallenge] * Global.carnivalChallengeRewardMultipierInPercent).ToString();
                            Global.gcSourcedDouble = Global.challengeCoinRewarded[Global.cityIDForEnableChallenge] * Global.carnivalChallengeRewardMultipierInPercent;
                            Global.pcSourcedDouble = Global.challengeGemRewarded[Global.cityIDForEnableChallenge] * Global.carnivalChallengeRewardMultipierInPercent;
                            Global.monetizedGCCollection += (int)(Global.challengeCoinRewarded[Global.cityIDForEnableChallenge] * Global.carnivalChallengeRewardMultipierInPercent);
                            Global.monetizedPCCollection += (int)(Global.challengeGemRewarded[Global.cityIDForEnableChallenge] * Global.carnivalChallengeRewardMultipierInPercent);
                            Global.sourceName = "" + CitySelectionState.cityNamesForAnalytics[Global.cityIDForEnableChallenge];
                            Global.offerID = "null";
                            Global.pitchResult = "null";
                            Global.pitchID = "" + Global.challengeCountForAnalytics;
                            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sourced);
                            MainMenuState.instance.UpdateTreasury();
                            // The claimed flag and the particle call both use
                            // cityIDForEnableChallenge. These must run before it is set to -1 two
                            // lines below.
                            Global.isChallangeRewardClaimed[Global.cityIDForEnableChallenge] = true;
                            GetComponent<LevelSelection>().CallChallengeParticleCoroutine();
                            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.challenge_completed);
                            // Once this is -1, the clearance property later in OnEnter reports 0
                            // for this result.
                            Global.cityIDForEnableChallenge = -1;
                            Global.SaveChallangeTimer();


                            Global.SaveCityDetails();
                            Global.SaveChallengeCityDetails();


                            if (SeasonalEventManager.isConflictsWithChallenge)
                            {
                                SeasonalEventManager.isConflictsWithChallenge = false;
                            }
                            if (SeasonalEventManager.UpdateSenarioConflits)
                            {
                                SeasonalEventManager.UpdateSenarioConflits = false;
                            }
                        }
                    }
                }
            }
            else
            {
                if (ServerDataHandler.OpenDemoLevel)
                {
                    if (Global.oldLanguageSelected == "Arabic")
                    {
                        levelStatus.text = ArabicFixer.Fix(Localization.Get("tutorial") + " " + Localization.Get("completed"), false, false);
                        if (levelStatus.alignment == TextAnchor.MiddleLeft)
                        {
                            levelStatus.alignment = TextAnchor.MiddleRight;
                        }
                    }
                    else
                    {
                        levelStatus.text = Localization.Get("tutorial") + " " + Localization.Get("completed");
                    }
                }
                else
                {
                    if (Global.oldLanguageSelected == "Arabic")
                    {
                        levelStatus.text = ArabicFixer.Fix(Localization.Get("level") + " " + Global.levelNumber + " " + Localization.Get("completed"), false, false);
                        if (levelStatus.alignment == TextAnchor.MiddleLeft)
                        {
                            levelStatus.alignment = TextAnchor.MiddleRight;
                        }
                    }
                    else
                    {
                        levelStatus.text = Localization.Get("level") + " " + Global.levelNumber + " " + Localization.Get("completed");
                    }
                }
                Global.totalNoOfTimesLevelFailed = 0;

                // Progress unlocks only when the level just won is the newest one, and the counter
                // stops at totalLevelsPerCity. Replaying an older level leaves it unchanged.
                if (Global.latestLevelUnlocked[Global.cityID] < Global.totalLevelsPerCity[Global.cityID])
                {
                    if (Global.levelNumber >= Global.latestLevelUnlocked[Global.cityID])
                    {
                        Global.latestLevelUnlocked[Global.cityID]++;

                        CitySelectionState.instance.GetCityIDForEnableChallenge();
                    }
                }

                Global.SaveCityDetails();
                if (isFireAnalytics)
                {
                    if (!isQuestPresent)
                    {
                        DailyQuestManager.OnEventForQuest<e_QUEST_TYPE, e_QUEST_SUB_TYPE>(e_QUEST_TYPE.CompleteLevels, e_QUEST_SUB_TYPE.Levels, -1, -1);
                    }
                    if (!isQuestPresent)
                    {
                        DailyQuestManager.OnEventForQuest<e_QUEST_TYPE, e_QUEST_SUB_TYPE>(e_QUEST_TYPE.CompleteLevels, e_QUEST_SUB_TYPE.Unique_Levels, GameManager.levelNumber, -1);
                    }
                    if (!Global.isCustomerLost)
                    {
                        if (!isQuestPresent)
                        {
                            DailyQuestManager.OnEventForQuest<e_QUEST_TYPE, e_QUEST_SUB_TYPE>(e_QUEST_TYPE.CompleteLevels, e_QUEST_SUB_TYPE.Levels_Without_Losing_Customers, GameManager.levelNumber, -1);
                        }
                    }
                    if (!isQuestPresent)
                    {
                        DailyQuestManager.OnEventForQuest<e_QUEST_TYPE, e_QUEST_SUB_TYPE>(e_QUEST_TYPE.UniqueLevels, e_QUEST_SUB_TYPE.None, GameManager.levelNumber, -1);
                    }
                    if (!isQuestPresent)
                    {
                        DailyQuestManager.OnEventForQuest<e_QUEST_TYPE, e_QUEST_SUB_TYPE>(e_QUEST_TYPE.CityLevels, e_QUEST_SUB_TYPE.None, -1, -1);
                    }
                }

            }

            if (!Global.isCustomerLost)
            {
                if (MissionSystemManager.instance.missionRelatedToLevelsInPerInGameSession)
                {
                    if (Global.cityID == (int)Global.City.BBQStreet)
                    {
                        Global.noOfLevelsClearedWithoutLosingCustomerConsecutivelyBBQ++;
                    }
                    else
                    {
                        Global.noOfLevelsClearedWithoutLosingCustomerConsecutively++;
                    }
                    // any city
                    Global.noOfAnyLevelClearedWithoutLosingCustomer++;
                }
            }
            // Using >= means a level with no pasta ordered (0 of 0) still counts as all served.
            // The cheesecake check below also requires at least one order.
            if (Global.noOfPastaServedInALevel >= Global.noOfPastaOrderedInALevel)
            {
                if (MissionSystemManager.instance.missionRelatedToLevelsInPerInGameSession)
                {
                    Global.noOfLevelClearedConsecutivelyByServingAllPasta++;
                }
            }
            else
            {
                Global.noOfLevelClearedConsecutivelyByServingAllPasta = 0;
            }
            if (Global.noOfCheeseCakeOrderedInALevel > 0 && Global.noOfCheeseCakeServedInALevel >= Global.noOfCheeseCakeOrderedInALevel)
            {
                if (MissionSystemManager.instance.missionRelatedToLevelsInPerInGameSession)
                {
                    Global.noOfLevelsClearedWithAllCheeseCakeServed++;
                }
            }

            if (!Global.isDishBurned)
            {
                if (MissionSystemManager.instance.missionRelatedToLevelsInPerInGameSession)
                {
                    Global.noOfLevelClearedWithoutBurningDish++;
                    Global.noOfLevelClearedWithoutBurningDishInARow++;
                }
                GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.complete15LevelsWithoutBurningDishInARow);
                GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.complete30LevelsWithoutBurningDishInARow);
                GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.complete5LevelsWithoutBurningDishInARow);
            }
            else
            {
                Global.noOfLevelClearedWithoutBurningDishInARow = 0;
            }


        }

        // The tip counter is updated on failed levels too, because this block sits outside the win
        // branch.
        if (Global.totalTipRecievedInALevel >= Global.totalTipPayableInALevel)
        {
            if (MissionSystemManager.instance.missionRelatedToLevelsInPerInGameSession)
            {
                Global.noOfLevelsClearedWithTipFromAllCustomers++;
            }
        }
        else
        {
            Global.noOfLevelsClearedWithTipFromAllCustomers = 0;
        }

        if (!Global.isCustomerLost)
        {
            if (MissionSystemManager.instance.missionRelatedToLevelsInPerInGameSession)
            {
                if (Global.cityID == (int)Global.City.Tapas)
                {
                    Global.noOfLevelsClearedWithoutLosingCustomerTapas++;
                }
                if (Global.cityID == (int)Global.City.RamenStreet)
                {
                    Global.noOfLevelsClearedWithoutLosingCustomerConsecutivelyRamenStreet++;
                }
                if (Global.cityID == (int)Global.City._SeasonalCity_)
                {
                    Global.noOfLevelsClearedWithoutLosingCustomerConsecutivelyTacoStreet++;
                }
                
            }
        }

        Global.SaveCityDetails();
        Global.SaveChallengeCityDetails();

        // Only achievements that are still locked are checked. They are saved once after the loop.
        for (int i = 0; i < CustomAchievementsManager.noOfAchievements; i++)
        {
            if (!CustomAchievementsManager.customAchievements[i].isUnlocked)
            {
                CustomAchievementsManager.instance.CheckAchievements((CustomAchievementsIDs)i);
            }
        }

        CustomAchievementsManager.instance.SaveCustomAchievements();
        MissionSystemManager.instance.CheckMissions();

        GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.Complete200Levels);

        GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.complete20LevelsInADay);

        GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.completeEveryLevelInPastaStreetWith3Stars);
        GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.CompleteAllLevelsInBakerStreetWith3Stars);
        GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.CompleteAllLevelsinSandwichStreetWith3Stars);
        GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.CompleteAllLevelsInAsianStreetWith3Stars);
        GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.Complete250LevelsWith3Stars);

        GetComponent<AchievementsState>().UpdateUI();

        // Every mission counter above is gated by this flag. It is cleared only after all of them
        // have run, so a second OnEnter for the same result cannot add to the counters again.
        MissionSystemManager.instance.missionRelatedToLevelsInPerInGameSession = false;

        if (Facebook.Unity.FB.IsLoggedIn && MenuSystem.CheckInternetConnection())
        {
            FacebookManager.instance.PostScore();
        }

        // The rating popup replaces the HUD while it shows. The flags stop it from appearing
        // again, and onboarding takes priority.
        if (shouldrateuspopupShown && !OnBoarding.instance.onBoardingPlaying)
        {
            menuHUD.transform.parent.gameObject.SetActive(false);
            menuHUD.SetActive(false);
            RateUspopup.transform.parent.gameObject.SetActive(true);
            RateUspopup.SetActive(true);
            Global.IsRatingPopUpShown = true;
            shouldrateuspopupShown = false;
            SwrveManager.GetInstance().LogEvent(AnalyticsManager.instance.GetSwrveEventName(AnalyticsManager.AnalyticsEventName.swrve_star_rating_pitch_shown), null);
        }

        {
            int unlockedCitiesCount = 0;
            for (int i = 0; i < Global.citiesUnlocked.Length; i++)
            {
                if(Global.citiesUnlocked[i])
                {
                    unlockedCitiesCount++;
                }
            }

            TopicsAndProperties.PropertiesManager.GetInstance().SetPlayerTotalLocationsOpened(unlockedCitiesCount);
        }

        // Challenge clearance counts the challenge levels with a ticket in the active challenge
        // city. It reports 0 when no challenge city is set.
        if (Global.cityIDForEnableChallenge != -1)
        {
            Global.LoadChallangeStarsAchievedPerLevel();
            // Challenge stars live in one flat array with a block per city. For example, city 2
            // with 15 challenge levels uses indices 30 to 44.
            int startIndex = Global.cityIDForEnableChallenge * Global.totalChallengeLevelsPerCity[Global.cityIDForEnableChallenge];
            int lastIndex = startIndex + Global.totalChallengeLevelsPerCity[Global.cityIDForEnableChallenge];
            int challengeCompletedCount = 0;
            for (int i = startIndex; i < lastIndex; i++)
            {
                if (Global.starsAchievedPerChallangeLevel[i] > 0)
                {
                    challengeCompletedCount++;
                }
            }

            TopicsAndProperties.PropertiesManager.GetInstance().SetChallengeModeClearance(challengeCompletedCount);
            Playblazer.PBManager.instance.SavePropertiesData(true);
        }
        else
        {
            TopicsAndProperties.PropertiesManager.GetInstance().SetChallengeModeClearance(0);
            Playblazer.PBManager.instance.SavePropertiesData(true);
        }


        if (Global.cityID == (int)Global.City.PastaStreet)
        {
            // This reports the newest unlocked Pasta Street level minus one. For example,
            // latestLevelUnlocked 12 sends 11.
            TopicsAndProperties.PropertiesManager.GetInstance().SetStatPastaLevel(Global.latestLevelUnlocked[(int)Global.City.PastaStreet] - 1);
        }

        {
            bool ftueComplete = false;
            // ftueComplete becomes true when any of the first five global level entries still has
            // zero stars. A true value subscribes to "topic-ftue-incomplete", and a false value
            // unsubscribes from it.
            for (int i = 0; i < 5; ++i)
            {
                if (Global.starsAchievedPerLevel[i] == 0)
                {
                    ftueComplete = true;
                }
            }

            if (ftueComplete)
            {
                TopicsAndProperties.TopicsManager.GetInstance().SubscribeToTopic("topic-ftue-incomplete");
            }
            else
            {
                TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic(new string[] { "topic-ftue-incomplete" });
            }
        }

        if(Global.cityID == (int)Global.City.SpaceStreet)
        {
            int spaceStreetStarsCount = 0;
            int spaceStreetLevelCompleteCount = 0;
            // Every Space Street level from the block start must hold 1 to 3 stars before the
            // reward screen opens. IsSpaceStreetAllLevelsCompleted, set when the reward is
            // claimed, keeps it from showing again.
            int spaceStreetLevelStartIndex = Global.cityID * Global.totalLevelsPerCity[Global.cityID];
            for (int levelCityIndex = spaceStreetLevelStartIndex; levelCityIndex < spaceStreetLevelStartIndex + Global.numberOfLevelsInSpaceStreet; levelCityIndex++)
            {
                int levelStarCount = Global.starsAchievedPerLevel[levelCityIndex];
                if(levelStarCount == 3)
                {
                    spaceStreetStarsCount++;
                    spaceStreetLevelCompleteCount++;
                }
                else if(levelStarCount == 2)
                {
                    spaceStreetLevelCompleteCount++;
                }
                else if(levelStarCount == 1)
                {
                    spaceStreetLevelCompleteCount++;
                }
            }

            if(spaceStreetLevelCompleteCount == Global.numberOfLevelsInSpaceStreet&& !Global.IsSpaceStreetAllLevelsCompleted)
            {
                // The reward screen only opens here. The gems are added in Claim30GemsReward,
                // which adds 20 to TG.
                Show30GemsReward();
            }
        }
        GetComponent<AchievementsState>().SetQuestUI();

        // Quest onboarding waits while a level-up is pending or the Space Street reward is
        // showing. It is also skipped when city15RewardScreen is unassigned.
        if (!Global.isPlayerLevelUp && city15RewardScreen != null && !city15RewardScreen.activeSelf)
        {
            ShowQuestOnboarding();
        }

        if(PersistentStarterPackSystem.instance != null)
        {
            PersistentStarterPackSystem.instance.CheckPersistentOfferTrigger();
        }
    }

    void FireAdditionalStreetCompletedAdjustEvents()
    {
        if (Global.cityID == (int)Global.City.PastaStreet)
        {
            AnalyticsManager.instance.SendAdjustCustomEvents(AnalyticsManager.AnalyticsEventName.pasta_street_level_40_completed, null, true);
            AnalyticsManager.instance.SendAdjustCustomEvents(AnalyticsManager.AnalyticsEventName.street_completed_pasta_street, null, true);
        }
        else if (Global.cityID == (int)Global.City.PizzaStreet)
        {
            AnalyticsManager.instance.SendAdjustCustomEvents(AnalyticsManager.AnalyticsEventName.street_completed_pizza_street, null, true);
        }
        else if (Global.cityID == (int)Global.City.TexMex)
        {
            AnalyticsManager.instance.SendAdjustCustomEvents(AnalyticsManager.AnalyticsEventName.street_completed_tex_mex, null, true);
        }
        else if (Global.cityID == (int)Global.City.BakeryStreet)
        {
            AnalyticsManager.instance.SendAdjustCustomEvents(AnalyticsManager.AnalyticsEventName.street_completed_bakers_street, null, true);
        }
        else if (Global.cityID == (int)Global.City.SandwichStreet)
        {
            AnalyticsManager.instance.SendAdjustCustomEvents(AnalyticsManager.AnalyticsEventName.street_completed_sandwich_street, null, true);
        }
        else if (Global.cityID == (int)Global.City.OrientalStreet)
        {
            AnalyticsManager.instance.SendAdjustCustomEvents(AnalyticsManager.AnalyticsEventName.street_completed_oriental_street, null, true);
        }
        else if (Global.cityID == (int)Global.City.BBQStreet)
        {
            AnalyticsManager.instance.SendAdjustCustomEvents(AnalyticsManager.AnalyticsEventName.street_completed_bbq_street, null, true);
        }
        else if (Global.cityID == (int)Global.City.BreakfastStreet)
        {
            AnalyticsManager.instance.SendAdjustCustomEvents(AnalyticsManager.AnalyticsEventName.street_completed_breakfast_street, null, true);
        }
        else if (Global.cityID == (int)Global.City.WaffleStreet)
        {
            AnalyticsManager.instance.SendAdjustCustomEvents(AnalyticsManager.AnalyticsEventName.street_completed_waffle_street, null, true);
        }
        else if (Global.cityID == (int)Global.City.IceCreamStreet)
        {
            AnalyticsManager.instance.SendAdjustCustomEvents(AnalyticsManager.AnalyticsEventName.street_completed_icecream_street, null, true);
        }
        else if (Global.cityID == (int)Global.City.BubbleTea)
        {
            AnalyticsManager.instance.SendAdjustCustomEvents(AnalyticsManager.AnalyticsEventName.street_completed_bubble_tea_street, null, true);
        }
        else if (Global.cityID == (int)Global.City.FishAndChips)
        {
            AnalyticsManager.instance.SendAdjustCustomEvents(AnalyticsManager.AnalyticsEventName.street_completed_fish_n_chips_street, null, true);
        }
        else if (Global.cityID == (int)Global.City.Alpine)
        {
            AnalyticsManager.instance.SendAdjustCustomEvents(AnalyticsManager.AnalyticsEventName.street_completed_bratwurst_street, null, true);
        }
        else if (Global.cityID == (int)Global.City.Tapas)
        {
            AnalyticsManager.instance.SendAdjustCustomEvents(AnalyticsManager.AnalyticsEventName.street_completed_tapas_street, null, true);
        }
        else if (Global.cityID == (int)Global.City.SpaceStreet)
        {
            AnalyticsManager.instance.SendAdjustCustomEvents(AnalyticsManager.AnalyticsEventName.street_completed_space_street, null, true);
        }
        else if (Global.cityID == (int)Global.City.RamenStreet)
        {
            AnalyticsManager.instance.SendAdjustCustomEvents(AnalyticsManager.AnalyticsEventName.street_completed_ramen_street, null, true);
        }
    }
    #region Street 15 Space Gems Methods

    public void Show30GemsReward()
    {
        city15RewardScreen.SetActive(true);
    }

    public void Claim30GemsReward()
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        Global.IsSpaceStreetAllLevelsCompleted = true;
        city15RewardScreen.SetActive(false);
        GameManager.TG = GameManager.TG + 20;
        PlayerExperience.IncreaseXPForSourceAndSync();
        MainMenuState.instance.UpdateTreasury();
        Playblazer.PBManager.instance.SaveSpaceStreetData(true);
    }
    #endregion

    public void ShowQuestOnboarding()
    {

        if (Global.IsQuestActivatedOnBoardingDone && !Global.IsQuestClaimedOnBoardingDone)
        {
            // The first unlocked quest shows the onboarding once. The break prevents it from being
            // queued again.
            for (int l = 0; l < CustomQuestManager.currentQuest.Length; l++)
            {
                if (Global.isQuestUnlocked[l])
                {
                    OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.GreatWorkCompletedFirstQuest);
                    OnBoarding.instance.onBoardingPlaying = true;
                    break;
                }
            }
        }
    }
    #region Misc

    /// <summary>
    /// This counts levels in the current city holding 1, 2 or 3 stars. Any other stored value
    /// counts as not completed.
    /// </summary>
    void CalculateLevelsCompleted()
    {
        // Normal level stars use a flat array where a city's block starts at cityID × that city's
        // level count. For example, cityID 3 with 40 levels covers indices 120 to 159.
        int currentLevelStartindex = Global.cityID * Global.totalLevelsPerCity[Global.cityID];
        CitySelectionState.levelCompleted = 0;
        for (int levelCityIndex = currentLevelStartindex; levelCityIndex < currentLevelStartindex + Global.totalLevelsPerCity[Global.cityID]; levelCityIndex++)
        {
            switch (Global.starsAchievedPerLevel[levelCityIndex])
            {
                case 3:
                    CitySelectionState.levelCompleted++;
                    break;
                case 2:
                    CitySelectionState.levelCompleted++;
                    break;
                case 1:
                    CitySelectionState.levelCompleted++;
                    break;
            }
        }
    }

    #endregion

    #region UI Textures & Visibility
    /// <summary>
    /// Stars are revealed one every 0.3 seconds, each with its own sound, SFX_STAR_ACHIEVED_1 to
    /// _3. Challenge mode always plays the _3 sound for its single ticket.
    /// </summary>
    IEnumerator DisplayStars(int starsAchieved)
    {
        if ((Global.isChallengeEnabled[Global.cityID] && Global.isChallangeUnlocked[Global.cityID] && !CitySelectionState.isPlayButtonClicked) || (SeasonalEventManager.isSeasonalEventRunning && SeasonalEventManager.IsSeasonalEventClicked == 1))
        {
            ChallengeResultTicketEnb.SetActive(true);
            TicketParticles.Play();
            string soundState = "SFX_STAR_ACHIEVED_" + (3);
            yield return new WaitForSeconds(0.3F);
            // Enum.Parse throws if SoundState has no member with this name.
            SoundManager.instance.PlaySFX((SoundState)System.Enum.Parse(typeof(SoundState), soundState));
            SoundManager.instance.PlaySFX(SoundState.SFX_WIN_3_STARS);
        }
        else
        {
            // starsAchieved must not exceed resultScreenStars or starParticles in length.
            for (int i = 0; i < starsAchieved; i++)
            {
                resultScreenStars[i].SetActive(true);
                starParticles[i].Play();
                string soundState = "SFX_STAR_ACHIEVED_" + (i + 1);
                yield return new WaitForSeconds(0.3F);
                SoundManager.instance.PlaySFX((SoundState)System.Enum.Parse(typeof(SoundState), soundState));
                if (i == 2)
                {
                    SoundManager.instance.PlaySFX(SoundState.SFX_WIN_3_STARS);
                }
            }
        }
        buttonsParent.SetActive(true);
        // The cloud-push key is queued 2 seconds after the last star, using saveDataTimeInterval.
        Invoke("SaveLevelData", saveDataTimeInterval);
    }

    /// <summary>
    /// -1 is queued at most once in listOfKeysToBePushedtoCloud.
    /// </summary>
    void SaveLevelData()
    {
        if (!Global.listOfKeysToBePushedtoCloud.Contains(-1))
        {
            Global.listOfKeysToBePushedtoCloud.Add(-1);
        }
    }

    #endregion

    #region Button Callbacks Result Screen

    public void Retry()
    {
        // Button callbacks do nothing while MenuSystem.isBackDisabled is set.
        if (MenuSystem.isBackDisabled) { return; }

        if (Global.cityID == (int)Global.City._SeasonalCity_)
        {
            Global.tacoSecondCustomerCame = false;
        }

        AdManager.instance.isAdShownOnResultScreen = false;
        isQuestConditionChecked = false;
        //----FTUE Nonlinear----//
        if (Global.isPlayerLevelUp && MenuSystem.instance.CurrentStateID == StateID.LevelResultState)
        {
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
            return;
        }

        if (MenuSystem.instance.CurrentStateID == StateID.LevelResultState && Global.levelNumber == 1 && !Global.IsFTUENonLinear_RetryFirstLevel)
        {
            Global.IsFTUENonLinear_RetryFirstLevel = true;
            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.ftue_l1_nonLinear_retry_first_level);

        }

        if (levelSuccessParticle.isPlaying)
        {
            levelSuccessParticle.transform.parent.gameObject.SetActive(false);
            levelSuccessParticle.gameObject.SetActive(false);
            levelSuccessParticle.Stop();
        }

        GetComponent<InGameState>().bgOverlay.SetActive(true);
        // The per-level counters are zeroed before the scene reload so the new run starts from 0.
        Global.noOfCustomersServedInCurrentLevel = 0;
        Global.tipEarnedInCurrentLevel = 0;
        GameManager.instance.ResetCoinLabel();

        switch (Global.cityID)
        {
            case (int)Global.City.PastaStreet:
                KitchenManager.instance.ResetProgress();
                break;
            case (int)Global.City.PizzaStreet:
                PizzaKitchenManager.instance.ResetProgress();
                break;
            case (int)Global.City.TexMex:
                MaxiconKitchenManager.instance.ResetProgress();
                break;
            case (int)Global.City.BakeryStreet:
                BakeryKitchenManager.instance.ResetProgress();
                // Only Bakery Street counts repeated attempts, and it rechecks missions right
                // away.
                Global.RepetALevelRightAfterPlayingIt++;
                MissionSystemManager.instance.CheckMissions();
                break;
            case (int)Global.City.SandwichStreet:
                SandwichKitchenManager.instance.ResetProgress();
                break;
            case (int)Global.City.OrientalStreet:
                AsianKitchenManager.instance.ResetProgress();
                break;
            case (int)Global.City.BBQStreet:
                BBQKitchenManager.instance.ResetProgress();
                break;
            case (int)Global.City.BreakfastStreet:
                BreakfastKitchenManager.instance.ResetProgress();
                break;
            case (int)Global.City.WaffleStreet:
                WaffleKitchenManager.instance.ResetProgress();
                break;
            case (int)Global.City.IceCreamStreet:
                IcecreamKitchenManager.instance.ResetProgress();
                break;
            case (int)Global.City.BubbleTea:
                BubbleTeaKitchenManager.instance.ResetProgress();
                break;
            case (int)Global.City.FishAndChips:
                FishAndChipsKitchenManager.instance.ResetProgress();
                break;
            case (int)Global.City.Alpine:
                AlpineKitchenManager.instance.ResetProgress();
                break;
            case (int)Global.City.Tapas:
                TapasKitchenManager.instance.ResetProgress();
                break;
            case (int)Global.City.SpaceStreet:
                SpaceStreetKitchenManager.instance.ResetProgress();
                break;
            case (int)Global.City.RamenStreet:
                RamenStreetKitchenManager.instance.ResetProgress();
                break;
            case (int)Global.City._SeasonalCity_:
                TacoKitchenManager.instance.ResetProgress();
                break;
        }
        if (GameManager.instance.currentCustomerDetails != null)
        {
            GameManager.instance.currentCustomerDetails.Clear();
        }
        SoundManager.instance.RemoveAllSFXFromList();
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        // isLevelFailed starts true and OnEnter only ever sets it to false, so this reset is what
        // restores the default before the next level. Without it a later failed level would still
        // show as a win.
        if (!isLevelFailed)
        {
            isLevelFailed = true;
        }
        // isSoundPlayed is static. Clearing it lets Update play the game-over sound on the next
        // result.
        isSoundPlayed = false;
        GetComponent<MenuSystem>().changeState(StateID.InGameState);
        SoundManager.instance.StopBGSound();
        SoundManager.instance.DecreaseBGVolume(1.0F);

        // A collection is forced before the city scene is loaded again.
        System.GC.Collect();

        Global.loadDelay = Time.realtimeSinceStartup;
        MenuSystem.isBackDisabled = false;
        Global.previousSceneName = "";
        // City scenes are named from a 1-based index, so cityID 0 loads "City1".
        SceneManager.LoadScene("City" + (Global.cityID + 1));
    }

    public void GotoLevelSection()
    {
        GetComponent<SettingScript>().OnClickReset();
    }

    public void ExitInGame()
    {
        // The demo level closes the clouds, then resets to level selection after 1 second through
        // GotoLevelSection. It skips the rest of the exit flow.
        if (ServerDataHandler.OpenDemoLevel)
        {
            OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.LevelResultHandOnBoarding);
            OnBoarding.instance.onBoardingPlaying = false;
            GetComponent<MenuSystem>().cloudObject.transform.parent.gameObject.SetActive(true);
            GetComponent<MenuSystem>().cloudObject.SetActive(true);
            GetComponent<MenuSystem>().cloudAnimator.SetTrigger("CloudClose");
            MenuSystem.isBackDisabled = false;
            Invoke("GotoLevelSection", 1f);
            return;
        }
        else
        {
            isQuestConditionChecked = false;
            if (MenuSystem.isBackDisabled) { return; }

            AdManager.instance.isAdShownOnResultScreen = false;
            //----FTUE Nonlinear----//
            if (Global.isPlayerLevelUp)
            {
                SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
                return;
            }
            // Open reward or rating popups consume the exit tap first. The player has to press
            // again to leave.
            if (GetComponent<LevelSelection>().challengeRewardPopup.activeSelf)
            {
                GetComponent<LevelSelection>().ClaimChallangeReward();
                return;
            }
            if (Global.cityID == (int)Global.City.PastaStreet && GetComponent<LevelSelection>().SeasonalEventRewardPopup.activeSelf)
            {
                GetComponent<LevelSelection>().ClaimSeasonalReward();
                return;
            }
            if (Global.cityID == (int)Global.City.PastaStreet && RateUspopup != null)
            {
                if (RateUspopup.activeSelf)
                {
                    RateUspopup.transform.parent.gameObject.SetActive(false);
                    RateUspopup.SetActive(false);
                    menuHUD.transform.parent.gameObject.SetActive(true);
                    menuHUD.SetActive(true);
                    return;
                }
            }
            if (levelSuccessParticle.isPlaying)
            {
                levelSuccessParticle.transform.parent.gameObject.SetActive(false);
                levelSuccessParticle.gameObject.SetActive(false);
                levelSuccessParticle.Stop();
            }
            Global.noOfCustomersServedInCurrentLevel = 0;
            Global.tipEarnedInCurrentLevel = 0;
            switch (Global.cityID)
            {
                case (int)Global.City.PastaStreet:
                    KitchenManager.instance.ResetProgress();
                    break;
                case (int)Global.City.PizzaStreet:
                    PizzaKitchenManager.instance.ResetProgress();
                    break;
                case (int)Global.City.TexMex:
                    MaxiconKitchenManager.instance.ResetProgress();
                    break;
                case (int)Global.City.BakeryStreet:
                    BakeryKitchenManager.instance.ResetProgress();
                    break;
                case (int)Global.City.SandwichStreet:
                    SandwichKitchenManager.instance.ResetProgress();
                    break;
                case (int)Global.City.OrientalStreet:
                    AsianKitchenManager.instance.ResetProgress();
                    break;
                case (int)Global.City.BBQStreet:
                    BBQKitchenManager.instance.ResetProgress();
                    break;
                case (int)Global.City.BreakfastStreet:
                    BreakfastKitchenManager.instance.ResetProgress();
                    break;
                case (int)Global.City.WaffleStreet:
                    WaffleKitchenManager.instance.ResetProgress();
                    break;
                case (int)Global.City.IceCreamStreet:
                    IcecreamKitchenManager.instance.ResetProgress();
                    break;
                case (int)Global.City.BubbleTea:
                    BubbleTeaKitchenManager.instance.ResetProgress();
                    break;
                case (int)Global.City.FishAndChips:
                    FishAndChipsKitchenManager.instance.ResetProgress();
                    break;
                case (int)Global.City.Alpine:

                    AlpineKitchenManager.instance.ResetProgress();

                    break;
                case (int)Global.City.Tapas:
                    TapasKitchenManager.instance.ResetProgress();
                    break;
                case (int)Global.City.SpaceStreet:
                    SpaceStreetKitchenManager.instance.ResetProgress();
                    break;
                case (int)Global.City.RamenStreet:
                    RamenStreetKitchenManager.instance.ResetProgress();
                    break;
                case (int)Global.City._SeasonalCity_:
                    TacoKitchenManager.instance.ResetProgress();
                    break;
            }
            if (GameManager.instance.currentCustomerDetails != null)
            {
                GameManager.instance.currentCustomerDetails.Clear();
            }
            isSoundPlayed = false;
            if (!isLevelFailed)
            {
                // Items for the next level are checked only after a win. Then the failed default
                // is restored.
                switch (Global.cityID)
                {
                    case (int)Global.City.PastaStreet:
                        KitchenManager.instance.CheckForItemUnlocking(Global.levelNumber + 1);
                        break;
                    case (int)Global.City.PizzaStreet:
                        PizzaKitchenManager.instance.CheckForItemUnlocking(Global.levelNumber + 1);
                        break;
                    case (int)Global.City.TexMex:
                        MaxiconKitchenManager.instance.CheckForItemUnlocking(Global.levelNumber + 1);
                        break;
                    case (int)Global.City.BakeryStreet:
                        BakeryKitchenManager.instance.CheckForItemUnlocking(Global.levelNumber + 1);
                        break;
                    case (int)Global.City.SandwichStreet:
                        SandwichKitchenManager.instance.CheckForItemUnlocking(Global.levelNumber + 1);
                        break;
                    case (int)Global.City.OrientalStreet:
                        AsianKitchenManager.instance.CheckForItemUnlocking(Global.levelNumber + 1);
                        break;
                    case (int)Global.City.BBQStreet:
                        BBQKitchenManager.instance.CheckForItemUnlocking(Global.levelNumber + 1);
                        break;
                    case (int)Global.City.BreakfastStreet:
                        BreakfastKitchenManager.instance.CheckForItemUnlocking(Global.levelNumber + 1);
                        break;
                    case (int)Global.City.WaffleStreet:
                        WaffleKitchenManager.instance.CheckForItemUnlocking(Global.levelNumber + 1);
                        break;
                    case (int)Global.City.IceCreamStreet:
                        IcecreamKitchenManager.instance.CheckForItemUnlocking(Global.levelNumber + 1);
                        break;
                    case (int)Global.City.BubbleTea:
                        BubbleTeaKitchenManager.instance.CheckForItemUnlocking(Global.levelNumber + 1);
                        break;
                    case (int)Global.City.FishAndChips:
                        FishAndChipsKitchenManager.instance.CheckForItemUnlocking(Global.levelNumber + 1);
                        break;
                    case (int)Global.City.Alpine:
                        AlpineKitchenManager.instance.CheckForItemUnlocking(Global.levelNumber + 1);
                        break;
                    case (int)Global.City.Tapas:
                        TapasKitchenManager.instance.CheckForItemUnlocking(Global.levelNumber + 1);
                        break;
                    case (int)Global.City.SpaceStreet:
                        SpaceStreetKitchenManager.instance.CheckForItemUnlocking(Global.levelNumber + 1);
                        break;
                    case (int)Global.City.RamenStreet:
                        RamenStreetKitchenManager.instance.CheckForItemUnlocking(Global.levelNumber + 1);
                        break;
                    case (int)Global.City._SeasonalCity_:
                        TacoKitchenManager.instance.CheckForItemUnlocking(Global.levelNumber + 1);
                        break;

                }
                isLevelFailed = true;
            }
            GameManager.instance.ResetCoinLabel();
            SoundManager.instance.RemoveAllSFXFromList();
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);


            // During Pasta Street upgrade onboarding, the upgrade menu opens only if Pizza Street
            // is past level 1 and TC covers appliance 2's upgradeCostCoins[1]. Otherwise level
            // selection opens.
            if (!Global.isUpgradeScreenOnBoardingDone && Global.cityID == (int)Global.City.PastaStreet && !ServerDataHandler.OpenDemoLevel)
            {
                if (Global.latestLevelUnlocked[(int)Global.City.PizzaStreet] > 1 && GameManager.TC >= UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[2].upgradeCostCoins[1])
                {
                    GetComponent<MenuSystem>().changeState(StateID.UpgradeMenuState);
                }
                else
                {
                    Global.previousSceneName = "City" + (Global.cityID + 1);
                    Global.loadTime = Time.realtimeSinceStartup;
                    LevelSelection.fromLevelResultState = true;
                    GetComponent<MenuSystem>().changeState(StateID.LevelSelectionState);
                }
            }
            else
            {
                bool isAllIngredientUpgraded = true;
                for (int i = 0; i < UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade.Length; i++)
                {
                    if (UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[i].upgradeLevel != UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[i].maxUpgradeLevel)
                    {
                        isAllIngredientUpgraded = false;
                        break;
                    }
                }
                bool isAllProductUpgraded = true;
                for (int i = 0; i < UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade.Length; i++)
                {
                    int productId = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[i].productID;
                    // These three case products never keep the player on the upgrade screen,
                    // whatever their level.
                    if ((productId == (int)ProductID.EnchiladaCase || productId == (int)ProductID.YellowIceCase || productId == (int)ProductID.EclairCase) ||
                        UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[i].upgradeLevel == UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[i].maxUpgradeLevel)
                        continue;
                    else
                    {
                        isAllProductUpgraded = false;
                        break;
                    }
                }
                bool isAllApplianceUpgraded = true;
                for (int i = 0; i < UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade.Length; i++)
                {
                    if (UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[i].upgradeLevel != UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[i].maxUpgradeLevel)
                    {
                        isAllApplianceUpgraded = false;
                        break;
                    }
                }
                // An auto cooker or oven that is unlocked but neither purchased nor at its timer
                // end counts as a missing appliance upgrade.
                switch (Global.cityID)
                {//check for autocooker
                    case (int)Global.City.PastaStreet:
                        GetComponent<UpgradeMenuState>().CheckForAutoCookerUnlocked();
                        if (Global.isAutoCookerUnlockedForPasta && !Global.isAutoCookerPurchased && !Global.isAutoCookerPurchasedTimerEnd)
                        {
                            isAllApplianceUpgraded = false;
                        }
                        break;
                    case (int)Global.City.TexMex:
                        GetComponent<UpgradeMenuState>().CheckForAutoCookerUnlockedTexMex();
                        if (Global.isAutoCookerUnlockedForMaxicon && !Global.isAutoCookerPurchasedForMaxicon && !Global.isAutoCookerPurchasedTimerEndTexMex)
                        {
                            isAllApplianceUpgraded = false;
                        }
                        break;
                    case (int)Global.City.OrientalStreet:
                        GetComponent<UpgradeMenuState>().CheckForAutoCookerUnlockedAsian();
                        if (Global.isAutoCookerUnlockedForAsian && !Global.isAutoCookerPurchasedForAsian && !Global.isAutoCookerPurchasedTimerEndAsian)
                        {
                            isAllApplianceUpgraded = false;
                        }
                        break;
                    case (int)Global.City.BBQStreet:
                        GetComponent<UpgradeMenuState>().CheckForAutoOvenUnlockedBBQ();
                        if (Global.isAutoOvenUnlockedForBBQ && !Global.isAutoOvenPurchasedForBBQ && !Global.isAutoOvenPurchasedTimerEndBBQ)
                        {
                            isAllApplianceUpgraded = false;

                        }
                        break;
                    case (int)Global.City.BreakfastStreet:
                        GetComponent<UpgradeMenuState>().CheckForAutoCookerUnlockedBreakFast();
                        if (Global.isAutoCookerUnlockedForBreakFast && !Global.isAutoCookerPurchasedForBreakFast && !Global.isAutoCookerPurchasedTimerEndBreakFast)
                        {
                            isAllApplianceUpgraded = false;
                        }
                        break;
                    case (int)Global.City.IceCreamStreet:
                        GetComponent<UpgradeMenuState>().CheckForAutoCookerUnlockedIceCream();
                        if (Global.isAutoCookerUnlockedForIceCream && !Global.isAutoCookerPurchasedForIceCream && !Global.isAutoCookerPurchasedTimerEndIceCream)
                        {
                            isAllApplianceUpgraded = false;
                        }
                        break;
                    case (int)Global.City.BubbleTea:
                        GetComponent<UpgradeMenuState>().CheckForAutoCookerUnlockedBubbleTea();
                        if (Global.isAutoCookerUnlockedForBubbleTea && !Global.isAutoCookerPurchasedForBubbleTea && !Global.isAutoCookerPurchasedTimerEndBubbleTea)
                        {
                            isAllApplianceUpgraded = false;
                        }
                        break;
                    case (int)Global.City.Alpine:
                        GetComponent<UpgradeMenuState>().CheckForAutoCookerUnlockedAlpine();
                        if (Global.isAutoCookerUnlockedForAlpine && !Global.isAutoCookerPurchasedForAlpine && !Global.isAutoCookerPurchasedTimerEndAlpine)
                        {
                            isAllApplianceUpgraded = false;
                        }
                        break;
                    case (int)Global.City.Tapas:
                        GetComponent<UpgradeMenuState>().CheckForAutoCookerUnlockedTapas();
                        if (Global.isAutoCookerUnlockedForTapas && !Global.isAutoCookerPurchasedForTapas && !Global.isAutoCookerPurchasedTimerEndTapas)
                        {
                            isAllApplianceUpgraded = false;
                        }
                        break;
                    case (int)Global.City.SpaceStreet:
                        GetComponent<UpgradeMenuState>().CheckForAutoCookerUnlockedSpaceStreet();
                        if (Global.isAutoCookerUnlockedForSpaceStreet && !Global.isAutoCookerPurchasedForSpaceStreet && !Global.isAutoCookerPurchasedTimerEndSpaceStreet)
                        {
                            isAllApplianceUpgraded = false;
                        }
                        break;
                    case (int)Global.City.RamenStreet:
                        GetComponent<UpgradeMenuState>().CheckForAutoOvenUnlockedRamenStreet();
                        if (Global.isAutoOvenUnlockedForRamenStreet && !Global.isAutoOvenPurchasedForRamen && !Global.isAutoOvenPurchasedTimerEndRamen)
                        {
                            isAllApplianceUpgraded = false;
                        }
                        break;
                }
                bool isAllExteriorUpgraded = true;
                for (int i = 0; i < UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade.Length; i++)
                {
                    if (UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[i].upgradeLevel != UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[i].maxUpgradeLevel)
                    {
                        isAllExteriorUpgraded = false;
                        break;
                    }
                }
                int levelStartIndex = Global.cityID * Global.totalLevelsPerCity[Global.cityID];

                int starsAchieved = 0;
                int levelsPlayed3StarCount = 0;

                for (int levelCityIndex = levelStartIndex; levelCityIndex < levelStartIndex + Global.totalLevelsPerCity[Global.cityID]; levelCityIndex++)
                {
                    switch (Global.starsAchievedPerLevel[levelCityIndex])
                    {
                        case 3:
                            levelsPlayed3StarCount++;
                            starsAchieved++;
                            break;
                        case 2:
                            starsAchieved++;
                            break;
                        case 1:
                            starsAchieved++;
                            break;
                    }
                }

                // Space Street counts as fully cleared when ten fewer levels than its slot count
                // are done. If totalLevelsPerCity were 40, 30 cleared levels would be treated as
                // 40, which triggers the all-levels path below.
                if (Global.cityID == (int)Global.City.SpaceStreet)
                {
                    if(starsAchieved == (Global.totalLevelsPerCity[Global.cityID] - 10))
                    {
                        starsAchieved = Global.totalLevelsPerCity[Global.cityID];
                    }
                    if (levelsPlayed3StarCount == (Global.totalLevelsPerCity[Global.cityID] - 10))
                    {
                        levelsPlayed3StarCount = Global.totalLevelsPerCity[Global.cityID];
                    }
                }

                bool isStateChanged = false;
                // The all-levels popup routes to city selection only for runs started from the
                // city Play button and not during an event level.
                if ((starsAchieved == Global.totalLevelsPerCity[Global.cityID] && !Global.lastLevelPopUpShowedPerCity[Global.cityID]) || (!Global.lastLevelPopUpShowedPerCityWithAll3StarComplete[Global.cityID] && levelsPlayed3StarCount == Global.totalLevelsPerCity[Global.cityID]))
                {
                    if (CitySelectionState.isPlayButtonClicked)
                    {
                        if (!SeasonalEventManager.isSeasonalEventRunning || SeasonalEventManager.IsSeasonalEventClicked != 1)
                        {
                            Global.allLevelComplete = true;
                            CitySelectionStateButton();
                            isStateChanged = true;
                        }
                    }
                }
                if (!isStateChanged && !Global.isChallengeEnabled[Global.cityID])
                {
                    if (!SeasonalEventManager.isSeasonalEventRunning || !SeasonalEventManager.EventParticipated || SeasonalEventManager.IsSeasonalEventClicked != 1)
                    {
                        // Every fifth level (5, 10, 15 …) with exterior upgrades left goes to the
                        // exterior screen. Space Street uses the general upgrade menu instead.
                        if (Global.levelNumber % countForNavigationToExteriorUpgradeScreen == 0 && !isAllExteriorUpgraded)
                        {
                            if (Global.cityID == (int)Global.City.SpaceStreet)
                            {
                                GetComponent<MenuSystem>().changeState(StateID.UpgradeMenuState);
                            }
                            else
                            {
                                GetComponent<MenuSystem>().changeState(StateID.ExteriorUpgradeState);
                            }
                        }
                        else if (isAllIngredientUpgraded && isAllProductUpgraded && isAllApplianceUpgraded)
                        {
                            if (Global.latestLevelUnlocked[Global.cityID] > Global.totalLevelsPerCity[Global.cityID])
                            {
                                CitySelectionStateButton();
                            }
                            else
                            {
                                Global.previousSceneName = "City" + (Global.cityID + 1);
                                Global.loadTime = Time.realtimeSinceStartup;
                                LevelSelection.fromLevelResultState = true;
                                GetComponent<MenuSystem>().changeState(StateID.LevelSelectionState);
                            }
                        }
                        else
                        {
                            GetComponent<MenuSystem>().changeState(StateID.UpgradeMenuState);
                        }
                        isStateChanged = true;
                    }
                }
                if (!isStateChanged)
                {
                    if (SeasonalEventManager.isSeasonalEventRunning && SeasonalEventManager.EventParticipated && SeasonalEventManager.IsSeasonalEventClicked == 1)
                    {
                        // Event level 15 and its multiples go straight to level selection, where
                        // the event reward is handled.
                        if (Global.seasonalEventLevelNo % 15 == 0)
                        {
                            Global.previousSceneName = "City" + (Global.cityID + 1);
                            Global.loadTime = Time.realtimeSinceStartup;
                            LevelSelection.fromLevelResultState = true;
                            GetComponent<MenuSystem>().changeState(StateID.LevelSelectionState);
                        }
                        else if (Global.seasonalEventLevelNo % countForNavigationToExteriorUpgradeScreen == 0 && !isAllExteriorUpgraded)
                        {
                            GetComponent<MenuSystem>().changeState(StateID.ExteriorUpgradeState);
                        }
                        else if (isAllIngredientUpgraded && isAllProductUpgraded && isAllApplianceUpgraded)
                        {
                            Global.previousSceneName = "City" + (Global.cityID + 1);
                            Global.loadTime = Time.realtimeSinceStartup;
                            LevelSelection.fromLevelResultState = true;
                            GetComponent<MenuSystem>().changeState(StateID.LevelSelectionState);
                        }
                        else
                        {
                            GetComponent<MenuSystem>().changeState(StateID.UpgradeMenuState);
                        }
                    }
                    else if (Global.challangeLevelNumber % Global.totalChallengeLevelsPerCity[Global.cityID] == 0)
                    {
                        Global.previousSceneName = "City" + (Global.cityID + 1);
                        Global.loadTime = Time.realtimeSinceStartup;
                        LevelSelection.fromLevelResultState = true;
                        GetComponent<MenuSystem>().changeState(StateID.LevelSelectionState);
                    }
                    else if (Global.challangeLevelNumber % countForNavigationToExteriorUpgradeScreen == 0 && !isAllExteriorUpgraded)
                    {
                        GetComponent<MenuSystem>().changeState(StateID.ExteriorUpgradeState);
                    }
                    else if (isAllIngredientUpgraded && isAllProductUpgraded && isAllApplianceUpgraded)
                    {
                        Global.previousSceneName = "City" + (Global.cityID + 1);
                        Global.loadTime = Time.realtimeSinceStartup;
                        LevelSelection.fromLevelResultState = true;
                        GetComponent<MenuSystem>().changeState(StateID.LevelSelectionState);
                    }
                    else
                    {
                        GetComponent<MenuSystem>().changeState(StateID.UpgradeMenuState);
                    }
                }
            }
        }
        // The rating popup shows once after level 6 is unlocked. Otherwise it shows when count
        // reaches 3 on a result with 2 or more stars, and count is reset.
        if (Global.latestLevelUnlocked[Global.cityID] >= 6 && !Global.Enable_count)
        {
            RateUspopup.transform.parent.gameObject.SetActive(true);
            RateUspopup.SetActive(true);
            Global.Enable_count = true;
            SwrveManager.GetInstance().LogEvent(AnalyticsManager.instance.GetSwrveEventName(AnalyticsManager.AnalyticsEventName.swrve_star_rating_pitch_shown), null);
        }
        else if (count >= 3 && starAchieved >= 2)
        {
            RateUspopup.transform.parent.gameObject.SetActive(true);
            RateUspopup.SetActive(true);
            SwrveManager.GetInstance().LogEvent(AnalyticsManager.instance.GetSwrveEventName(AnalyticsManager.AnalyticsEventName.swrve_star_rating_pitch_shown), null);
            count = 0;
        }

        SoundManager.instance.DecreaseBGVolume(1.0F);
    }

    public void OnClickCitySelectionButton()
    {
        // The previous scene and load time are recorded before the isBackDisabled guard, so they
        // change even when the tap is ignored.
        Global.previousSceneName = "City" + (Global.cityID + 1);
        Global.loadTime = Time.realtimeSinceStartup;
        if (MenuSystem.isBackDisabled) { return; }

        AdManager.instance.isAdShownOnResultScreen = false;
        isQuestConditionChecked = false;
        if (Global.isPlayerLevelUp)
        {
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
            return;
        }
        if (Global.levelNumber == 1 && !Global.IsFTUENonLinear_GoHomeAtLevel1End)
        {
            Global.IsFTUENonLinear_GoHomeAtLevel1End = true;
            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.ftue_L1_nonLinear_go_home_at_level1_end);

        }
        int levelStartIndex = Global.cityID * Global.totalLevelsPerCity[Global.cityID];
        int starsAchieved = 0;
        int levelsPlayed3StarCount = 0;

        for (int levelCityIndex = levelStartIndex; levelCityIndex < levelStartIndex + Global.totalLevelsPerCity[Global.cityID]; levelCityIndex++)
        {
            switch (Global.starsAchievedPerLevel[levelCityIndex])
            {
                case 3:
                    levelsPlayed3StarCount++;
                    starsAchieved++;
                    break;
                case 2:
                    starsAchieved++;
                    break;
                case 1:
                    starsAchieved++;
                    break;
            }
        }

        if ((starsAchieved == Global.totalLevelsPerCity[Global.cityID] && !Global.lastLevelPopUpShowedPerCity[Global.cityID]) || (!Global.lastLevelPopUpShowedPerCityWithAll3StarComplete[Global.cityID] && levelsPlayed3StarCount == Global.totalLevelsPerCity[Global.cityID]))
        {
            if (CitySelectionState.isPlayButtonClicked)
            {
                if (!SeasonalEventManager.isSeasonalEventRunning || SeasonalEventManager.IsSeasonalEventClicked != 1)
                {
                    Global.allLevelComplete = true;
                }
            }

        }
        if (!isLevelFailed)
        {
            switch (Global.cityID)
            {
                case (int)Global.City.PastaStreet:
                    KitchenManager.instance.CheckForItemUnlocking(Global.levelNumber + 1);
                    break;
                case (int)Global.City.PizzaStreet:
                    PizzaKitchenManager.instance.CheckForItemUnlocking(Global.levelNumber + 1);
                    break;
                case (int)Global.City.TexMex:
                    MaxiconKitchenManager.instance.CheckForItemUnlocking(Global.levelNumber + 1);
                    break;
                case (int)Global.City.BakeryStreet:
                    BakeryKitchenManager.instance.CheckForItemUnlocking(Global.levelNumber + 1);
                    break;
                case (int)Global.City.SandwichStreet:
                    SandwichKitchenManager.instance.CheckForItemUnlocking(Global.levelNumber + 1);
                    break;
                case (int)Global.City.OrientalStreet:
                    AsianKitchenManager.instance.CheckForItemUnlocking(Global.levelNumber + 1);
                    break;
                case (int)Global.City.BBQStreet:
                    BBQKitchenManager.instance.CheckForItemUnlocking(Global.levelNumber + 1);
                    break;
                case (int)Global.City.BreakfastStreet:
                    BreakfastKitchenManager.instance.CheckForItemUnlocking(Global.levelNumber + 1);
                    break;
                case (int)Global.City.WaffleStreet:
                    WaffleKitchenManager.instance.CheckForItemUnlocking(Global.levelNumber + 1);
                    break;
                case (int)Global.City.IceCreamStreet:
                    IcecreamKitchenManager.instance.CheckForItemUnlocking(Global.levelNumber + 1);
                    break;
                case (int)Global.City.BubbleTea:
                    BubbleTeaKitchenManager.instance.CheckForItemUnlocking(Global.levelNumber + 1);
                    break;
                case (int)Global.City.FishAndChips:
                    FishAndChipsKitchenManager.instance.CheckForItemUnlocking(Global.levelNumber + 1);
                    break;
                case (int)Global.City.Alpine:
                    AlpineKitchenManager.instance.CheckForItemUnlocking(Global.levelNumber + 1);
                    break;
                case (int)Global.City.Tapas:
                    TapasKitchenManager.instance.CheckForItemUnlocking(Global.levelNumber + 1);
                    break;
                case (int)Global.City.SpaceStreet:
                    SpaceStreetKitchenManager.instance.CheckForItemUnlocking(Global.levelNumber + 1);
                    break;
                case (int)Global.City.RamenStreet:
                    break;
                case (int)Global.City._SeasonalCity_:
                    break;
            }

            isLevelFailed = true;
        }
        CitySelectionStateButton();
    }

    public void CitySelectionStateButton()
    {
        Global.noOfCustomersServedInCurrentLevel = 0;
        Global.tipEarnedInCurrentLevel = 0;
        // The success particles are hidden before leaving so they do not carry into the next
        // state.
        if (levelSuccessParticle.isPlaying)
        {
            levelSuccessParticle.transform.parent.gameObject.SetActive(false);
            levelSuccessParticle.gameObject.SetActive(false);
            levelSuccessParticle.Stop();
        }
        // Clearing playSound stops Update from playing the game-over sound during the transition.
        playSound = false;
        GameManager.instance.ResetCoinLabel();
        switch (Global.cityID)
        {
            case (int)Global.City.PastaStreet:
                KitchenManager.instance.ResetProgress();
                break;
            case (int)Global.City.PizzaStreet:
                PizzaKitchenManager.instance.ResetProgress();
                break;
            case (int)Global.City.TexMex:
                MaxiconKitchenManager.instance.ResetProgress();
                break;
            case (int)Global.City.BakeryStreet:
                BakeryKitchenManager.instance.ResetProgress();
                break;
            case (int)Global.City.SandwichStreet:
                SandwichKitchenManager.instance.ResetProgress();
                break;
            case (int)Global.City.OrientalStreet:
                AsianKitchenManager.instance.ResetProgress();
                break;
            case (int)Global.City.BBQStreet:
                BBQKitchenManager.instance.ResetProgress();
                break;
            case (int)Global.City.BreakfastStreet:
                BreakfastKitchenManager.instance.ResetProgress();
                break;
            case (int)Global.City.WaffleStreet:
                WaffleKitchenManager.instance.ResetProgress();
                break;
            case (int)Global.City.IceCreamStreet:
                IcecreamKitchenManager.instance.ResetProgress();
                break;
            case (int)Global.City.BubbleTea:
                BubbleTeaKitchenManager.instance.ResetProgress();
                break;
            case (int)Global.City.FishAndChips:
                FishAndChipsKitchenManager.instance.ResetProgress();
                break;
            case (int)Global.City.Alpine:
                AlpineKitchenManager.instance.ResetProgress();
                break;
            case (int)Global.City.Tapas:
                TapasKitchenManager.instance.ResetProgress();
                break;
            case (int)Global.City.SpaceStreet:
                SpaceStreetKitchenManager.instance.ResetProgress();
                break;
            case (int)Global.City.RamenStreet:
                break;
            case (int)Global.City._SeasonalCity_:
                break;
        }

        if (GameManager.instance.currentCustomerDetails != null)
        {
            GameManager.instance.currentCustomerDetails.Clear();
        }
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        isSoundPlayed = false;
        // Leaving from the pause menu skips OnEnter, so the attempt analytics and the stars lit so
        // far are recorded here instead.
        if (MenuSystem.instance.CurrentStateID == StateID.PauseMenuState)
        {
            Global.gcSourced = GameManager.coinsCollected.ToString();
            Global.pcSourced = "0";
            Global.gcSourcedDouble = ((double)GameManager.coinsCollected);
            Global.pcSourcedDouble = 0.0;
            Global.earnedXP = Global.totalXPEarned - Global.earnedXP;
            Global.earnedStars = 0;

            if (Global.isChallangeUnlocked[Global.cityID] && Global.isChallengeEnabled[Global.cityID] && !CitySelectionState.isPlayButtonClicked)
            {
                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.challenge_level_attempt);
            }
            else if (SeasonalEventManager.isSeasonalEventRunning && SeasonalEventManager.IsSeasonalEventClicked == 1)
            {
                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.challenge_level_attempt);
            }
            else
            {
                for (int i = 0; i < GameManager.instance.goldStar.Length; i++)
                {
                    if (GameManager.instance.goldStar[i].activeSelf)
                    {
                        Global.earnedStars++;
                    }
                }
                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.level_attempt);
            }
        }

        SoundManager.instance.RemoveAllSFXFromList();
        SoundManager.instance.StopBGSound();

        Global.loadCitySelectionStateFromIngame = true;
        // Leaving through the cloud transition uses loadCitySelectionStateFromIngame to open city
        // selection.
        MenuSystem.instance.CloudStateTransition(0);
    }
    #endregion

    public override void OnExit()
    {
        DailyQuestManager.isQuestPresentInCurrentSet -= IsQuestUpdated;

        enabled = false;
        if (AdManager.instance.coinParticle != null)
        {
            AdManager.instance.coinParticle.SetActive(false);
        }

        bgOverlay.SetActive(false);
        resultScreen.transform.parent.gameObject.SetActive(false);
        resultScreen.SetActive(false);
        // Rebind returns the animator to its start pose so the next animated entry replays from
        // the beginning.
        resultScreen.GetComponent<Animator>().Rebind();
        gameplay.SetActive(false);


    }

    /// <summary>
    /// Back closes the topmost layer first. The order is onboarding, Space reward, ad popup,
    /// starter pack, notifications, event or challenge rewards, level-up, then the bonus info. Only
    /// when none are open does it exit.
    /// </summary>
    public override void OnBack()
    {
        // If onboarding is playing, just take everything (simulates a tap)
        if (OnBoarding.instance.onBoardingPlaying)
        {
            // While onboarding plays, back counts as a tap on it and nothing else happens.
            Global.isTapped = true;
            return;
        }

        if (city15RewardScreen != null && city15RewardScreen.activeSelf)
        {
            Claim30GemsReward();
        }
        else if (AdManager.instance != null && AdManager.instance.cappedTVObjects.NextAdAvailablePopup != null && AdManager.instance.cappedTVObjects.NextAdAvailablePopup.activeSelf)
        {
            AdManager.instance.DisableCapTVAdPopup();
        }
        else if (PersistentStarterPackSystem.instance != null && PersistentStarterPackSystem.instance.starterPack.activeSelf)
        {
            PersistentStarterPackSystem.instance.CloseOfferPopup();
        }
        else if (MainMenuState.instance.notificationPopUp.activeSelf)
        {
            MainMenuState.instance.DisableNotificationPopUp();
        }
        else if (MenuSystem.instance.GetComponent<LevelSelection>().SeasonalEventRewardPopup != null && MenuSystem.instance.GetComponent<LevelSelection>().SeasonalEventRewardPopup.activeSelf)
        {
            MenuSystem.instance.GetComponent<LevelSelection>().ClaimSeasonalReward();
        }
        else if (MenuSystem.instance.GetComponent<LevelSelection>().challengeRewardPopup != null && MenuSystem.instance.GetComponent<LevelSelection>().challengeRewardPopup.activeSelf)
        {
            MenuSystem.instance.GetComponent<LevelSelection>().ClaimChallangeReward();

        }
        else if (Global.isPlayerLevelUp ||
                 MainMenuState.instance.playerLevelUpScreen.activeSelf ||
                 MainMenuState.instance.newCityUnlockLevelUpScreen.activeSelf)
        {
            MenuSystem.instance.GetComponent<MainMenuState>().DisableLevelUpScreen();
        }
        else if (bonusInfoPopup.activeSelf)
        {
            OnClickBonusHelp(0);
        }
        else
        {
            ExitInGame();
        }
    }

    void Update()
    {
        // Escape is ignored while a Swrve in-app message is enabled.
        if (Input.GetKeyDown(KeyCode.Escape) && !SwrveManager.GetInstance().IsIamEnabled)
        {
            OnBack();
        }

        // The game-over sound plays once per result, and only for a failed level.
        if (resultScreen.activeInHierarchy && !isSoundPlayed && playSound)
        {
            if (isLevelFailed)
            {
                SoundManager.instance.PlaySFX(SoundState.SFX_GAMEOVER);
            }

            isSoundPlayed = true;
        }
    }

    private void CheckPitchButtonState(int stars)
    {
        int starCheck = 0;
        // resultScreen must have a direct child with this name. Otherwise Find returns null and
        // reading .gameObject throws.
        pitchOfferButton = resultScreen.transform.Find("ChineseEventOfferButton").gameObject;

        // Any star or ticket counts as a win for the streaks. The streaks are stored in
        // PlayerPrefs, so they carry over between sessions.
        if (stars > starCheck)
        {
            WinStreak = WinStreak + 1;
            LoseStreak = 0;
        }
        else
        {
            LoseStreak = LoseStreak + 1;
            WinStreak = 0;
        }

        if (MenuSystem.CheckInternetConnection())
        {
            // Five wins or two losses in a row reset both streaks. Without a connection the
            // streaks keep growing, so the next online result that has reached the threshold
            // triggers the offer at once.
            if (WinStreak >= 5 || LoseStreak >= 2)
            {
                WinStreak = 0;
                LoseStreak = 0;

                // The offer button only appears while ChineseNewYearEvent reports an offer day
                // other than -1.
                if (pitchOfferButton && ChineseNewYearEvent.instance.GetOfferDay() != -1)
                {
                    pitchOfferButton.SetActive(true);

                    pitchOfferButton.GetComponent<Button>().onClick.RemoveAllListeners();
                    pitchOfferButton.GetComponent<Button>().onClick.AddListener(() =>
                    {
                        ChineseNewYearEvent.instance.DisplayChineseOfferPopUp();
                    });
                }
            }
        }
    }

    /// <summary>
    /// 0 closes the bonus info popup, 1 opens it, and any other value only plays the tap sound.
    /// </summary>
    public void OnClickBonusHelp(int i)
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        switch (i)
        {
            case 0:
                bonusInfoPopup.SetActive(false);
                break;
            case 1:
                bonusInfoPopup.SetActive(true);
                break;
        }
    }

    bool isQuestPresent = false;
    private void IsQuestUpdated(bool isQuestUpdated)
    {
        isQuestPresent = isQuestUpdated;
    }

    bool isFireAnalytics = false;

    public static bool isSoundPlayed = false;
}
